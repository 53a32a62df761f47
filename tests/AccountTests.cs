/*
 * Runs account flows against the live site through Browser and Site: registering and landing
 * signed in, signing out and back in, refusing a wrong password, and recovering a password from
 * the mail it sends.
 */
namespace ObraLio.Tests;

public class AccountTests
{
    [Fact]
    public async Task NewAccountRegistersAndLandsSignedIn()
    {
        var user = Site.NewName("reg");
        using var browser = await Site.Register(user);
        await browser.Get("Default.aspx");
        Assert.Contains(user, browser.Html);
        Assert.Contains("Odhlásiť sa", browser.Html);
    }

    [Fact]
    public async Task LogsOutAndInAgainAndAWrongPasswordIsRefused()
    {
        var user = Site.NewName("log");
        using var browser = await Site.Register(user);
        await browser.Get("Default.aspx");
        await browser.ClickLink("Odhlásiť sa");
        Assert.Contains("Nie ste prihlásený", browser.Html);

        using var wrong = await Site.LogIn(user, "zle-heslo");
        Assert.Contains("Prihlásenie sa nepodarilo", wrong.Html);

        using var right = await Site.LogIn(user);
        await right.Get("MemberPages/Members.aspx");
        Assert.EndsWith("/MemberPages/Members.aspx", right.Response.RequestMessage.RequestUri.AbsolutePath);
    }

    [Fact]
    public async Task PasswordRecoveryMailsANewPasswordThatLogsIn()
    {
        var user = Site.NewName("rec");
        (await Site.Register(user)).Dispose();
        // Records the mail files that exist before the request, so that only the new file is
        // searched below; Single then fails the test unless exactly one new mail names this user's
        // address.
        var mails = Directory.Exists("/tmp/obralio/mail") ? Directory.GetFiles("/tmp/obralio/mail").ToHashSet() : new HashSet<string>();

        using var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Click("PasswordRecovery1$ctl00$SubmitButton", new Dictionary<string, string> { ["PasswordRecovery1$ctl00$UserName"] = user });
        Assert.Contains("Nové heslo bolo odoslané", browser.Html);

        var mail = Directory.GetFiles("/tmp/obralio/mail").Where(f => !mails.Contains(f))
            .Select(File.ReadAllText).Single(text => text.Contains(user + "@example.test"));
        // The new password is the first run of non-space characters after a "Password:" or
        // "Heslo:" label; with no match, Groups[1] is empty and the login that follows fails.
        var password = System.Text.RegularExpressions.Regex.Match(mail, @"(?:Password|Heslo):\s*(\S+)").Groups[1].Value;
        using var signedIn = await Site.LogIn(user, password);
        Assert.Contains("Odhlásiť sa", signedIn.Html);
    }
}
