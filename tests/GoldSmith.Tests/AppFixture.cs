using DataAccessLayer.APPDbContext;
using GoldSmith.DataSetup;
using GoldSmith.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace GoldSmith.Tests;

/// <summary>
/// The program's own container (as Program.Main wires it) on a database of the tests' own,
/// made afresh by DbBootstrapper for each run.
/// </summary>
public sealed class AppFixture : IDisposable
{
    public ServiceProvider Provider { get; }

    public AppFixture()
    {
        var configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: false)
            .Build();

        var builder = new NpgsqlConnectionStringBuilder(DbBootstrapper.ConnectionString) { Database = Environment.GetEnvironmentVariable("GOLDSMITH_TEST_DB") ?? "goldsmith_tests" };
        using (var admin = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(builder.ConnectionString) { Database = "postgres" }.ConnectionString))
        {
            admin.Open();
            using var drop = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{builder.Database}\"", admin);
            drop.ExecuteNonQuery();
        }
        NpgsqlConnection.ClearAllPools();
        DbBootstrapper.ConnectionString = builder.ConnectionString;
        Assert.True(DbBootstrapper.EnsureDatabaseReady());

        LanguageManager.Initialize(configuration["Language:DefaultLanguage"] ?? "en");

        var services = new ServiceCollection();
        services.AddSingleton<IConfiguration>(configuration);
        services.AddDbContext<ApplicationDbContext>(options =>
                options.UseNpgsql(DbBootstrapper.ConnectionString),
            ServiceLifetime.Scoped,
            ServiceLifetime.Scoped);
        ServicesContainer.ServicesContainer.AddServices(services);
        Provider = services.BuildServiceProvider();
    }

    /// <summary>A scope of its own, as the dashboard gives each screen.</summary>
    public IServiceScope Scope() => Provider.CreateScope();

    public void Dispose() => Provider.Dispose();

    /// <summary>Runs a screen's step that shows message boxes (Mono's MessageBoxForm), closing each as a user's OK does, or with the answer given; returns their texts.</summary>
    public static List<string> AnsweringMessages(Action step, DialogResult answer = DialogResult.None)
    {
        var texts = new List<string>();
        using var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(box));
                if (answer == DialogResult.None) box.Close(); else box.DialogResult = answer;
            }
        };
        timer.Start();
        step();
        return texts;
    }
}

[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}
