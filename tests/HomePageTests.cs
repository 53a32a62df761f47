/*
 * Checks that an anonymous visitor gets the home page successfully, with its login text and a link
 * to Login.aspx.
 */
namespace ObraLio.Tests;

public class HomePageTests
{
    [Fact]
    public async Task HomePageAnswersWithItsLoginLink()
    {
        using var browser = new Browser();
        await browser.Get("Default.aspx");
        Assert.True(browser.Response.IsSuccessStatusCode);
        Assert.Contains("Prihlásiť sa", browser.Html);
        Assert.NotNull(browser.Document.QuerySelector("a[href='Login.aspx']"));
    }
}
