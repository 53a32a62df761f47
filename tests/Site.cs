namespace ObraLio.Tests;

/// <summary>Steps that many tests share, each taken through the pages as a user would.</summary>
public static class Site
{
    public const string Password = "Heslo.123";

    public static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>The name of the form field whose name ends with the given part (Web Forms prefixes names).</summary>
    public static string Field(Browser browser, string nameEnd) =>
        browser.Document.QuerySelectorAll("[name]").Select(e => e.GetAttribute("name")).First(n => n.EndsWith(nameEnd));

    /// <summary>Registers a new account; the browser that is handed back is signed in as it.</summary>
    public static async Task<Browser> Register(string user, string password = Password)
    {
        var browser = new Browser();
        await browser.Get("Register.aspx");
        await browser.Click(Field(browser, "StepNextButtonButton"), new Dictionary<string, string>
        {
            [Field(browser, "$UserName")] = user,
            [Field(browser, "$Password")] = password,
            [Field(browser, "$ConfirmPassword")] = password,
            [Field(browser, "$Email")] = user + "@example.test",
        });
        return browser;
    }

    public static async Task<Browser> LogIn(string user, string password = Password)
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Click("Login1$LoginButton", new Dictionary<string, string> { ["Login1$UserName"] = user, ["Login1$Password"] = password });
        return browser;
    }

    public static Task<Browser> LogInAdmin() => LogIn("admin", "Admin.123");
}
