/*
 * Checks sign-in with the seeded user. Each refusal returns null with an error key that separates
 * a wrong password from an unknown or blank username. A good sign-in returns the user and fills
 * the shared AppSession with its id and role.
 */
using GoldSmith.Core;
using GoldSmith.DataSetup;
using Microsoft.Extensions.DependencyInjection;

namespace GoldSmith.Tests;

[Collection("app")]
public class LoginTests
{
    private readonly AppFixture _app;

    public LoginTests(AppFixture app) => _app = app;

    [Fact]
    public void SeededUserSignsInAndAWrongEntryIsRefused()
    {
        using var scope = _app.Scope();
        using var login = scope.ServiceProvider.GetRequiredService<LoginForm>();

        Assert.Null(login.SignIn(DbBootstrapper.SeedUsername, "wrong", out var wrongPassword));
        Assert.Equal("Validation_InvalidPassword", wrongPassword);
        Assert.Null(login.SignIn("nobody", DbBootstrapper.SeedPassword, out var unknownUser));
        Assert.Equal("Validation_InvalidUsername", unknownUser);
        // A blank username is reported the same way as an unknown user.
        Assert.Null(login.SignIn(" ", "", out var empty));
        Assert.Equal("Validation_InvalidUsername", empty);

        var user = login.SignIn(DbBootstrapper.SeedUsername, DbBootstrapper.SeedPassword, out var error);
        Assert.NotNull(user);
        Assert.Null(error);
        Assert.Equal(user!.Id, AppSession.UserId);
        Assert.Equal("SuperAdmin", AppSession.UserRole);
    }
}
