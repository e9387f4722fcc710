/*
 * Tests the OTP screen end to end against a separate SMS gateway process. Each test instance
 * starts that process on a free loopback port and builds the screen with its SMS service aimed at
 * that port. A test sends a code, reads that code back from the process's log file and checks what
 * verification stores on the user. The constructor waits for the process's listening line before
 * any send can run, and Dispose kills the process and deletes its log. Sends run on a pool thread,
 * and the user is read back through a new scope.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using DataAccessLayer.Models;
using GoldSmith.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;
using ServiceAccessLayer.Services;

namespace GoldSmith.Tests;

[Collection("app")]
public sealed class OtpTests : IDisposable
{
    private readonly AppFixture _app;
    private readonly Process _gateway;
    /// <summary>
    /// A GUID in the file name gives each test instance its own log, so LastCodeSentTo never picks
    /// up codes that another test sent.
    /// </summary>
    private readonly string _log = Path.Combine(Path.GetTempPath(), "msg91-" + Guid.NewGuid().ToString("N") + ".log");
    private readonly int _port;

    /// <summary>Starts the SMS gateway stand-in on a free port, logging to a file of this test's own.</summary>
    public OtpTests(AppFixture app)
    {
        _app = app;
        // Binding to port 0 lets the operating system choose a free port. The listener is stopped
        // at once so the gateway process can bind that port itself.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        _port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _gateway = Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "Msg91Stub.exe"), $"{_port} \"{_log}\"")
        { UseShellExecute = false, RedirectStandardOutput = true });
        // ReadLine blocks until the process writes its first line, so no code is sent before it
        // reports that it is listening.
        Assert.Contains("listening", _gateway.StandardOutput.ReadLine());
    }

    public void Dispose()
    {
        // The process is stopped first and its log deleted after, so no file is left in the temp
        // folder.
        _gateway.Kill();
        _gateway.Dispose();
        File.Delete(_log);
    }

    /// <summary>The screen as the container builds it, but with the SMS service pointed at the stand-in.</summary>
    private OtpForm Screen(IServiceScope scope, out Users user)
    {
        var users = scope.ServiceProvider.GetRequiredService<IUsersService>();
        // The GUID keeps each registered username distinct across tests and runs.
        user = new Users { FirstName = "Otp", Username = "otp" + Guid.NewGuid().ToString("N"), Password = "x", Role = "Admin" };
        users.Register(user);
        // Points the session at the newly registered user, whose record the tests later reload by
        // id to see what verification stored.
        AppSession.UserId = user.Id;
        var settings = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["Msg91:BaseAddress"] = $"http://127.0.0.1:{_port}/api/v5/" })
            .Build();
        // Only the base address is configured; the screen gets the real users service from the
        // test's scope.
        return new OtpForm(new Msg91Service(settings), users);
    }

    /// <summary>Sends off the screen's thread: under Mono a screen made here makes this thread's awaits wait for a message loop.</summary>
    private static (bool IsSuccess, string MessageId) Send(OtpForm screen, string number) =>
        Task.Run(() => screen.SendCodeAsync(number)).GetAwaiter().GetResult();

    private string LastCodeSentTo(string number) =>
        Regex.Matches(File.ReadAllText(_log), "to " + Regex.Escape(number) + @": OTP=(\d{6})").Cast<Match>().Last().Groups[1].Value;

    private Users Reload(int id)
    {
        using var scope = _app.Scope();
        return scope.ServiceProvider.GetRequiredService<IUsersService>().GetById(id);
    }

    [Fact]
    public void CodeSentBySmsVerifiesTheNumber()
    {
        using var scope = _app.Scope();
        using var screen = Screen(scope, out var user);

        var sent = Send(screen, "+919876543210");
        Assert.True(sent.IsSuccess, sent.MessageId);
        string code = LastCodeSentTo("+919876543210");
        // VerifyCode returns null on success and a non-null value on refusal. The slip is the code
        // plus one, wrapped to six digits, so 999999 becomes 000000 and 012345 becomes 012346.
        Assert.NotNull(screen.VerifyCode(((int.Parse(code) + 1) % 1000000).ToString("D6")));   // a slip, then the code retyped
        Assert.Null(screen.VerifyCode(code));

        // Reloaded through a new scope so the asserts check the stored record rather than the
        // object this scope registered.
        var saved = Reload(user.Id);
        Assert.True(saved.IsMobileVerified);
        Assert.Equal("+919876543210", saved.PhoneNumber);
        Assert.NotNull(saved.MobileVerifiedOn);
    }

    [Fact]
    public void WrongCodeOrRefusedSendLeavesTheNumberUnverified()
    {
        using var scope = _app.Scope();
        using var screen = Screen(scope, out var user);

        Assert.NotNull(screen.VerifyCode("123456"));                 // nothing sent yet

        var refused = Send(screen, "");                 // the gateway refuses a message with no number
        Assert.False(refused.IsSuccess);
        Assert.NotNull(screen.VerifyCode("123456"));

        Assert.True(Send(screen, "+919812345678").IsSuccess);
        string code = LastCodeSentTo("+919812345678");
        // The same wrap as above keeps the wrong code six digits and always different from the
        // sent one.
        string wrong = ((int.Parse(code) + 1) % 1000000).ToString("D6");
        Assert.NotNull(screen.VerifyCode(wrong));
        // An empty entry is refused as well.
        Assert.NotNull(screen.VerifyCode(""));
        Assert.NotNull(screen.VerifyCode(wrong));
        Assert.NotNull(screen.VerifyCode(wrong));
        Assert.NotNull(screen.VerifyCode(code));   // the third wrong code ended the code sent

        // After every refusal the user's record still shows the number unverified.
        Assert.False(Reload(user.Id).IsMobileVerified);
    }
}
