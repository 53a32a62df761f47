/*
 * Tests grading, student details and the student overview against one shared data set that
 * GradingSetup builds once per test class through IClassFixture. InitializeAsync works as admin
 * through TeacherSteps and StudentSteps, and it uses the static ShowStage and Grade helpers below,
 * so those helpers must stay usable before any test runs. The tests depend on that starting state:
 * Beta already holds 4 points on the open stage, and Alfa's two solutions are still ungraded. The
 * random Id in every name keeps each run's subject, stages and users apart from those left by
 * earlier runs.
 */
using System.Text.RegularExpressions;

namespace ObraLio.Tests;

/// <summary>
/// A subject with a stage open until next year and one already past, and two confirmed students:
/// Alfa (user name "z…", so user-name order and last-name order differ) hands in both stages, Beta
/// hands in the open one and gets 4 points for it.
/// </summary>
public sealed class GradingSetup : IAsyncLifetime
{
    /// <summary>
    /// These are the first 8 hex digits of a new Guid, so searches such as "eta" + Id in the
    /// details test can match only this run's Beta.
    /// </summary>
    public readonly string Id = Guid.NewGuid().ToString("N")[..8];
    public string Subject => "Gr" + Id;
    public string Open => "Otv" + Id;
    public string Past => "Pre" + Id;
    /// <summary>
    /// User-name order puts "abeta…" before "zalfa…", while the last names "Alfa…" and "Beta…" put
    /// Alfa first; the overview test relies on this difference.
    /// </summary>
    public string Alfa => "zalfa" + Id;
    public string Beta => "abeta" + Id;
    /// <summary>
    /// 300 bytes of i * 7 cut to a byte, which is binary rather than text; downloads are compared
    /// with it byte for byte.
    /// </summary>
    public readonly byte[] File = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();

    public async Task InitializeAsync()
    {
        using var admin = await Site.LogInAdmin();
        await TeacherSteps.CreateSubject(admin, Subject);
        await TeacherSteps.CreateStage(admin, Subject, Open, DateTime.Today.AddYears(1));
        await TeacherSteps.CreateStage(admin, Subject, Past, DateTime.Today.AddDays(-2));
        using var alfa = await NewStudent(admin, Alfa, "Alfa" + Id);
        using var beta = await NewStudent(admin, Beta, "Beta" + Id);
        await StudentSteps.HandIn(alfa, Subject, Open, "alfa otv", "alfa.bin", File);
        await StudentSteps.HandIn(alfa, Subject, Past, "alfa pre", "alfa2.bin", File);
        await StudentSteps.HandIn(beta, Subject, Open, "beta otv", "beta.bin", File);
        // Grade clicks a link in the listing, so the listing must be loaded first; the ungraded,
        // not-late list of the open stage holds Beta's solution.
        await GradingTests.ShowStage(admin, Subject, Open, graded: false, late: false);
        await GradingTests.Grade(admin, Beta, "4", locked: false);
    }

    /// <summary>Registers a student with a last name, has the role granted, applies and is confirmed.</summary>
    async Task<Browser> NewStudent(Browser admin, string user, string lastName)
    {
        var student = await TeacherSteps.NewMember(admin, user, "Študent");
        await student.Get("MemberPages/Members.aspx");
        // The last name is saved through the profile form, because the overview's last-name order
        // reads it from there.
        await student.Click("zmenUdaje", new Dictionary<string, string> { ["PriezviskoText"] = lastName });
        await StudentSteps.Apply(student, Subject);
        await TeacherSteps.ConfirmEnrolment(admin, user, Subject);
        return student;
    }

    /// <summary>
    /// Nothing is removed; the data stays in the database, and Id keeps the next run from colliding
    /// with it.
    /// </summary>
    public Task DisposeAsync() => Task.CompletedTask;
}

public class GradingTests(GradingSetup s) : IClassFixture<GradingSetup>
{
    const string Pages = "MemberPages/TeacherPages/";

    /// <summary>Hodnotenie.aspx listing the solutions of a subject's stage that are (not) graded and (not) late.</summary>
    internal static async Task ShowStage(Browser b, string subject, string stage, bool graded, bool late)
    {
        await b.Get(Pages + "Hodnotenie.aspx");
        await b.Choose("DropDownList1", subject);
        await b.Choose("DropDownList2", stage);
        // A null value removes the checkbox field, as an unchecked box sends nothing; naming
        // CheckBox6 as the event target fires the postback that reloads the list with both
        // filters.
        await b.Post(new() { ["CheckBox5"] = graded ? "on" : null, ["CheckBox6"] = late ? "on" : null }, "CheckBox6");
    }

    /// <summary>Saves points (and the lock) in the open edit item of Hodnotenie.aspx.</summary>
    static Task Save(Browser b, string points, bool locked)
    {
        // The full name of the open item's points box is the prefix for that item's lock box and
        // save link, which are found by swapping its last part.
        var box = Site.Field(b, "$TextBox1");
        return b.Post(new() { [box] = points, [box.Replace("TextBox1", "CheckBox1")] = locked ? "on" : null }, box.Replace("TextBox1", "LinkButton4"));
    }

    internal static async Task Grade(Browser b, string user, string points, bool locked)
    {
        // Passing the user name narrows the click to the list item that holds that student.
        await b.ClickLink("Hodnotiť", user);
        await Save(b, points, locked);
    }

    [Fact]
    public async Task DetailsFindTheStudentByLastNameAndShowHisSolutionPointsAndFile()
    {
        using var admin = await Site.LogInAdmin();
        await admin.Get(Pages + "DetailyStudent.aspx");
        await admin.Post(new() { ["TextBox2"] = "eta" + s.Id }, "LinkButton2");
        // Skips the header row and takes the first cell of each row; Assert.Single requires the
        // partial last name to find exactly one student.
        var found = admin.Document.QuerySelector("table").QuerySelectorAll("tr").Skip(1).Select(r => r.QuerySelector("td").TextContent);
        Assert.Equal(s.Beta, Assert.Single(found));

        await admin.Choose("DropDownList1", s.Subject);
        await admin.Choose("DropDownList2", s.Beta);
        // These are the 4 points that the setup gave Beta.
        Assert.Equal("4", admin.Document.GetElementById("Label4").TextContent);
        var row = admin.Document.QuerySelectorAll("tr").Single(r => r.TextContent.Contains(s.Open)).TextContent;
        Assert.Contains("beta otv", row);

        await admin.ClickLink("beta.bin", s.Open);
        Assert.Equal(s.File, await admin.Response.Content.ReadAsByteArrayAsync());
    }

    [Fact]
    public async Task OverviewListsConfirmedStudentsInTheChosenOrderAndFlipsIt()
    {
        using var admin = await Site.LogInAdmin();
        await admin.Get(Pages + "PrehladStudentov.aspx");
        await admin.Choose("DropDownList1", s.Subject);
        string[] Order() => admin.Document.QuerySelectorAll("table tr").Skip(1).Select(r => r.QuerySelector("td").TextContent).ToArray();
        // Default order is by user name: "abeta…" before "zalfa…".
        Assert.Equal(new[] { s.Beta, s.Alfa }, Order());

        await admin.Post(new() { ["RadioButtonList1"] = "LastName" }, "RadioButtonList1");
        // By last name Alfa comes first; CheckBox4 then reverses the order.
        Assert.Equal(new[] { s.Alfa, s.Beta }, Order());
        await admin.Post(new() { ["CheckBox4"] = "on" }, "CheckBox4");
        Assert.Equal(new[] { s.Beta, s.Alfa }, Order());
        await admin.Post(new() { ["CheckBox5"] = "on" }, "CheckBox5");
        Assert.Empty(Order());
    }

    [Fact]
    public async Task GradingStoresLockedPointsSumsTheTotalRefusesTextDownloadsAndDeletes()
    {
        using var admin = await Site.LogInAdmin();
        // Gives Alfa's DataList cell text with its whitespace collapsed, or "" when Alfa is not
        // listed under the current filters.
        string Item() => Regex.Replace(admin.Document.QuerySelectorAll("#DataList1 td").SingleOrDefault(e => e.TextContent.Contains(s.Alfa))?.TextContent ?? "", @"\s+", " ");

        await ShowStage(admin, s.Subject, s.Open, graded: false, late: false);
        // Non-numeric points are refused with a message and kept in the box, so Save below posts
        // again from the same open edit item.
        await Grade(admin, s.Alfa, "sedem", locked: true);
        Assert.Contains("Body musia byť číslo.", admin.Html);
        Assert.Equal("sedem", admin.Document.QuerySelector("input[name$='TextBox1']").GetAttribute("value"));
        await Save(admin, "7", locked: true);
        // Once graded, Alfa leaves the ungraded list; turning on the graded filter brings the item
        // back with its points, lock and grader.
        Assert.Equal("", Item());
        await admin.Post(new() { ["CheckBox5"] = "on" }, "CheckBox5");
        Assert.Contains("Body: 7, opravené: áno, uzamknuté: áno, opravil: admin", Item());

        await ShowStage(admin, s.Subject, s.Past, graded: false, late: false);
        // The past stage's deadline ended two days ago, so Alfa's solution shows only once the
        // late filter is on.
        Assert.Equal("", Item());
        await admin.Post(new() { ["CheckBox6"] = "on" }, "CheckBox6");
        await Grade(admin, s.Alfa, "3", locked: false);
        await ShowStage(admin, s.Subject, s.Past, graded: true, late: true);
        Assert.Contains("Body: 3, opravené: áno, uzamknuté: nie", Item());

        await admin.Get(Pages + "PrehladStudentov.aspx");
        await admin.Choose("DropDownList1", s.Subject);
        // The fourth column is the total, 7 + 3 = 10.
        Assert.Equal("10", admin.Document.QuerySelectorAll("tr").Single(r => r.TextContent.Contains(s.Alfa)).Children[3].TextContent);
        using var alfa = await Site.LogIn(s.Alfa);
        // A new hand-in on the locked open stage, with no file, must be refused with the lock
        // message.
        await StudentSteps.HandIn(alfa, s.Subject, s.Open, "znova", null, null);
        Assert.Contains("uzamkol", alfa.Html);

        await ShowStage(admin, s.Subject, s.Past, graded: true, late: true);
        await admin.ClickLink("alfa2.bin", s.Alfa);
        Assert.Equal(s.File, await admin.Response.Content.ReadAsByteArrayAsync());
        // The listing is loaded again because the download replaced the browser's Document with
        // the file, which has no form to post.
        await ShowStage(admin, s.Subject, s.Past, graded: true, late: true);
        await admin.ClickLink("Zmazať", s.Alfa);
        Assert.Equal("", Item());
        Assert.Contains("Daným kritériám nevyhovujú žiadne riešenia.", admin.Html);
    }
}
