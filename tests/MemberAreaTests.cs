/*
 * Exercises the member pages of the live site through Browser and Site: the profile, password
 * change, role request, granting and taking away the administrator role, and deleting an account.
 * Each test registers its own user with Site.NewName, so the tests share no state.
 */
namespace ObraLio.Tests;

public class MemberAreaTests
{
    const string Members = "MemberPages/Members.aspx";
    const string Admins = "MemberPages/AdminPages/Admins.aspx";

    /// <summary>
    /// Gives null when no input has that name, so the tests use it to check whether a button is
    /// present.
    /// </summary>
    static string Value(Browser browser, string name) => browser.Document.QuerySelector($"input[name='{name}']")?.GetAttribute("value");

    /// <summary>
    /// Redirects are followed, so the final request path shows whether the page opened or the user
    /// was sent elsewhere.
    /// </summary>
    static bool Opens(Browser browser, string path) => browser.Response.RequestMessage.RequestUri.AbsolutePath.EndsWith(path);

    [Fact]
    public async Task SavedProfileComesBackOnAFreshLoad()
    {
        var user = Site.NewName("prof");
        using var browser = await Site.Register(user);
        await browser.Get(Members);
        await browser.Click("zmenUdaje", new Dictionary<string, string>
        {
            ["MenoText"] = "Ján", ["PriezviskoText"] = "Kováč", ["EmailText"] = user + "@skola.test", ["OdborText"] = "3.B",
        });
        // A fresh GET shows that the values come from storage and not from the posted form.
        await browser.Get(Members);
        Assert.Equal(new[] { "Ján", "Kováč", user + "@skola.test", "3.B" },
            new[] { "MenoText", "PriezviskoText", "EmailText", "OdborText" }.Select(n => Value(browser, n)));

        // Cancelling after editing the first name brings back the saved "Ján".
        await browser.Click("zrusZmeny", new Dictionary<string, string> { ["MenoText"] = "Iné" });
        Assert.Equal("Ján", Value(browser, "MenoText"));
    }

    [Fact]
    public async Task NewPasswordLogsInAndTheOldOneNoLonger()
    {
        var user = Site.NewName("pwd");
        using var browser = await Site.Register(user);
        await browser.Get(Members);
        // Site.Field supplies the full generated names of the change-password control's fields and
        // button.
        await browser.Click(Site.Field(browser, "$ChangePasswordPushButton"), new Dictionary<string, string>
        {
            [Site.Field(browser, "$CurrentPassword")] = Site.Password,
            [Site.Field(browser, "$NewPassword")] = "Nove.heslo1",
            [Site.Field(browser, "$ConfirmNewPassword")] = "Nove.heslo1",
        });
        Assert.Contains("Heslo bolo zmenené", browser.Html);
        // The page must show the custom confirmation and not the default English one.
        Assert.DoesNotContain("Change Password Complete", browser.Html);

        using var old = await Site.LogIn(user);
        Assert.Contains("Prihlásenie sa nepodarilo", old.Html);
        using var changed = await Site.LogIn(user, "Nove.heslo1");
        Assert.Contains("Odhlásiť sa", changed.Html);
    }

    [Fact]
    public async Task RoleRequestButtonIsGoneOnceAsked()
    {
        using var browser = await Site.Register(Site.NewName("req"));
        await browser.Get(Members);
        Assert.NotNull(Value(browser, "Button1"));
        await browser.Click("Button1");
        // After the request, Button1 is gone and Button2 is shown on a fresh load.
        await browser.Get(Members);
        Assert.Null(Value(browser, "Button1"));
        Assert.NotNull(Value(browser, "Button2"));
    }

    [Fact]
    public async Task AUserMadeAdministratorOpensAdminsUntilTheRoleIsTakenAway()
    {
        var user = Site.NewName("adm");
        using var browser = await Site.Register(user);
        await browser.Get(Admins);
        // Before the role is granted, the request does not end on Admins.aspx.
        Assert.False(Opens(browser, Admins));

        using var admin = await Site.LogInAdmin();
        await admin.Get(Admins);
        // DropDownList1 with LinkButton1 grants the role; DropDownList3 with LinkButton3 below
        // takes it away, and the user then drops out of that list.
        await admin.Post(new Dictionary<string, string> { ["DropDownList1"] = user }, "LinkButton1");
        await browser.Get(Admins);
        Assert.True(Opens(browser, Admins));
        await browser.Get(Members);
        Assert.NotNull(browser.Document.QuerySelector("#HyperLink4"));

        await admin.Post(new Dictionary<string, string> { ["DropDownList3"] = user }, "LinkButton3");
        Assert.DoesNotContain($">{user}<", admin.Document.QuerySelector("select[name='DropDownList3']").OuterHtml);
        await browser.Get(Admins);
        Assert.False(Opens(browser, Admins));
    }

    [Fact]
    public async Task ADeletedAccountCannotLogInAndItsSubjectPassesToAdmin()
    {
        using var admin = await Site.LogInAdmin();
        var teacher = await TeacherSteps.MakeTeacher(admin);
        var subject = await TeacherSteps.CreateSubject(admin, Site.NewName("Zmaz"), "predmet", teacher);

        await admin.Get(Admins);
        // DropDownList4 with LinkButton4 deletes the account, after which its name is gone from
        // the page.
        await admin.Post(new Dictionary<string, string> { ["DropDownList4"] = teacher }, "LinkButton4");
        Assert.DoesNotContain($">{teacher}<", admin.Html);

        using var gone = await Site.LogIn(teacher);
        Assert.Contains("Prihlásenie sa nepodarilo", gone.Html);
        await admin.Get("MemberPages/TeacherPages/Predmety.aspx");
        // The last row naming the subject must show admin as its owner and no longer name the
        // deleted teacher.
        var row = admin.Document.QuerySelectorAll("tr").Last(r => r.TextContent.Contains(subject));
        Assert.Contains("admin", row.TextContent);
        Assert.DoesNotContain(teacher, row.TextContent);
    }
}
