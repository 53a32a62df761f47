/*
 * A class fixture builds, once for all these tests, a subject led by a teacher who has set a last
 * name, with two stages due a year ahead and one due two days ago. Each test then makes its own
 * student through the administrator, drives the student pages as that student, and checks the text
 * they show. Text and Item fold whitespace so that assertions can compare whole strings.
 */
using System.Text.RegularExpressions;

namespace ObraLio.Tests;

/// <summary>A teacher with a last name leads a subject with two open stages and one already past.</summary>
public sealed class StudentPagesSetup : IAsyncLifetime
{
    /// <summary>
    /// Eight hex characters of a new GUID; every name the fixture makes ends with them, so tests
    /// find their rows by text and don't collide with names left by other runs on the same site.
    /// </summary>
    public readonly string Id = Guid.NewGuid().ToString("N")[..8];
    public string Subject => "Sp" + Id;
    public string Open => "Otv" + Id;
    public string Graded => "Hod" + Id;
    public string Past => "Pre" + Id;
    /// <summary>
    /// Null until InitializeAsync has made the teacher.
    /// </summary>
    public string Teacher { get; private set; }
    public string TeacherLast => "Ucitel" + Id;

    /// <summary>
    /// The teacher must exist before CreateSubject names him leader, and his last name must be set
    /// before students open the subject, since VeduciLabel3 shows it.
    /// </summary>
    public async Task InitializeAsync()
    {
        using var admin = await Site.LogInAdmin();
        Teacher = await TeacherSteps.MakeTeacher(admin);
        // The teacher's browser is closed after the last name is saved; the administrator's stays
        // open to create the subject and stages.
        using (var teacher = await Site.LogIn(Teacher))
        {
            await teacher.Get("MemberPages/Members.aspx");
            await teacher.Click("zmenUdaje", new Dictionary<string, string> { ["PriezviskoText"] = TeacherLast });
        }
        await TeacherSteps.CreateSubject(admin, Subject, "Popis " + Id, Teacher);
        // Open carries a description that Riesenie.aspx shows in Label4; Graded is kept for the
        // points test; Past lies two days back, so solutions to it count as late.
        await TeacherSteps.CreateStage(admin, Subject, Open, DateTime.Today.AddYears(1), "Zadanie " + Id);
        await TeacherSteps.CreateStage(admin, Subject, Graded, DateTime.Today.AddYears(1));
        await TeacherSteps.CreateStage(admin, Subject, Past, DateTime.Today.AddDays(-2));
    }

    /// <summary>
    /// Nothing is removed; the subject and stages stay on the site.
    /// </summary>
    public Task DisposeAsync() => Task.CompletedTask;
}

public class StudentPagesTests(StudentPagesSetup s) : IClassFixture<StudentPagesSetup>
{
    const string Pages = "MemberPages/StudentPages/";

    /// <summary>
    /// A missing element gives "" rather than null, so an assertion fails on the compared text
    /// instead of throwing.
    /// </summary>
    static string Text(Browser b, string id) => Regex.Replace(b.Document.GetElementById(id)?.TextContent ?? "", @"\s+", " ").Trim();

    /// <summary>The item of DataList1 (a table cell) that holds the text, whitespace folded.</summary>
    static string Item(Browser b, string text) =>
        Regex.Replace(b.Document.QuerySelectorAll("#DataList1 td").SingleOrDefault(e => e.TextContent.Contains(text))?.TextContent ?? "", @"\s+", " ");

    [Fact]
    public async Task NewsShowsOwnSubjectsItemsNewestFirstButNotTeacherOnlyOnes()
    {
        using var admin = await Site.LogInAdmin();
        // A second subject the student never applies to, so its news must stay hidden.
        var other = await TeacherSteps.CreateSubject(admin, "Ine" + s.Id);
        await TeacherSteps.PublishNews(admin, s.Subject, "Prva" + s.Id, "text 1");
        await TeacherSteps.PublishNews(admin, s.Subject, "Ucitelska" + s.Id, "text 2", teachersOnly: true);
        await TeacherSteps.PublishNews(admin, other, "Cudzia" + s.Id, "text 3");
        await TeacherSteps.PublishNews(admin, s.Subject, "Druha" + s.Id, "text 4");
        // The student only applies and is not confirmed, so the news is shown after applying
        // alone.
        using var student = await TeacherSteps.NewMember(admin, Site.NewName("nov"), "Študent");
        await StudentSteps.Apply(student, s.Subject);

        await student.Get(Pages + "Students.aspx");
        var first = student.Html.IndexOf("Prva" + s.Id);
        // Druha is published after Prva, so newest first means its index is lower. The > 0 check
        // keeps a missing Druha (index -1) from passing.
        Assert.True(first > student.Html.IndexOf("Druha" + s.Id) && student.Html.IndexOf("Druha" + s.Id) > 0, "newest first");
        Assert.DoesNotContain("Ucitelska" + s.Id, student.Html);
        Assert.DoesNotContain("Cudzia" + s.Id, student.Html);
    }

    [Fact]
    public async Task ApplyShowsTheSubjectThenAppliesOnceAndRefusesTheSecondTime()
    {
        using var admin = await Site.LogInAdmin();
        using var student = await TeacherSteps.NewMember(admin, Site.NewName("pri"), "Študent");
        await student.Get(Pages + "Predmety.aspx");
        // Choosing the subject posts back and fills the three labels checked next.
        await student.Choose("DropDownList1", s.Subject);
        Assert.Equal(s.Subject, Text(student, "NazovLabel1"));
        Assert.Equal("Popis " + s.Id, Text(student, "PopisLabel2"));
        Assert.Equal(s.TeacherLast, Text(student, "VeduciLabel3"));

        // The first application posts from the page already showing the subject, with CheckBox1
        // ticked; the second goes through Apply again and gets the refusal.
        await student.Post(new Dictionary<string, string> { ["CheckBox1"] = "on" }, "LinkButton1");
        Assert.Equal("Úspešne ste sa prihlásili na daný predmet", Text(student, "UpozornenieLabel1"));
        await StudentSteps.Apply(student, s.Subject);
        Assert.Equal("Už ste prihlásený na daný predmet, alebo máte podanú prihlášku.", Text(student, "UpozornenieLabel1"));
    }

    [Fact]
    public async Task HandsInAFileReplacesItAndIsMarkedLateAfterTheDeadline()
    {
        using var admin = await Site.LogInAdmin();
        var user = Site.NewName("rie");
        using var student = await TeacherSteps.NewMember(admin, user, "Študent");
        await StudentSteps.Apply(student, s.Subject);
        await TeacherSteps.ConfirmEnrolment(admin, user, s.Subject);
        await student.Get(Pages + "Riesenie.aspx");
        await student.Choose("DropDownList1", s.Subject);
        await student.Choose("DropDownList2", s.Open);
        Assert.Equal("Zadanie " + s.Id, Text(student, "Label4"));
        // Only the year is checked, so the test doesn't depend on how the server formats the date.
        Assert.Contains(DateTime.Today.AddYears(1).Year.ToString(), Text(student, "Label3"));

        // A page handed in is kept under the site without its extension, so the server never runs it.
        var stored = Path.Combine(AppContext.BaseDirectory, "../../../../ObraLio/MemberPages/TeacherPages/Riesenia", user);
        // The folder under Riesenia is named after the user, so it holds only this student's
        // files.
        await StudentSteps.HandIn(student, s.Subject, s.Open, "prve", "Default.aspx", "prvy subor"u8.ToArray());
        Assert.Equal("Úspešne ste odoslali riešenie.", Text(student, "Label5"));
        Assert.Equal("", Path.GetExtension(Assert.Single(Directory.GetFiles(stored))));
        await StudentSteps.HandIn(student, s.Subject, s.Open, "druhe", "b.txt", "druhy subor"u8.ToArray());
        Assert.Equal("Úspešne ste znovu odoslali riešenie.", Text(student, "Label5"));
        // The second hand-in to the same stage replaces the first, so there is still one file,
        // again without an extension.
        Assert.Equal("", Path.GetExtension(Assert.Single(Directory.GetFiles(stored))));
        // Handed in to the stage whose deadline has passed.
        await StudentSteps.HandIn(student, s.Subject, s.Past, "neskore", "c.txt", "treti"u8.ToArray());

        await student.Get(Pages + "PrehladHodnotenia.aspx");
        await student.Choose("DropDownList2", s.Subject);
        Assert.Contains("(neskoro)", Item(student, s.Past));
        Assert.DoesNotContain("(neskoro)", Item(student, s.Open));
        // The row of the open stage shows the description of the latest hand-in.
        Assert.Contains("druhe", Item(student, s.Open));
    }

    [Fact]
    public async Task PointsPageOpensBeforeApplyingThenShowsEachSolutionsPointsGraderAndStateAndTheTotal()
    {
        using var admin = await Site.LogInAdmin();
        var user = Site.NewName("bod");
        using var student = await TeacherSteps.NewMember(admin, user, "Študent");
        // The page must open without error before the student has applied, with a total of 0.
        await student.Get(Pages + "PrehladHodnotenia.aspx");
        TeacherPagesTests.Ok(student);
        Assert.Equal("0", Text(student, "Label4"));
        await StudentSteps.Apply(student, s.Subject);
        await TeacherSteps.ConfirmEnrolment(admin, user, s.Subject);
        await StudentSteps.HandIn(student, s.Subject, s.Graded, "na body", "e.txt", "e"u8.ToArray());
        using (var teacher = await Site.LogIn(s.Teacher))
        {
            // The teacher opens the stage and gives this student's solution 7 points; his browser
            // is closed afterwards.
            await GradingTests.ShowStage(teacher, s.Subject, s.Graded, graded: false, late: false);
            await GradingTests.Grade(teacher, user, "7", locked: false);
        }

        await student.Get(Pages + "PrehladHodnotenia.aspx");
        await student.Choose("DropDownList2", s.Subject);
        Assert.Contains("Body: 7, opravil: " + s.TeacherLast, Item(student, s.Graded));
        Assert.Contains("Stav: opravené", Item(student, s.Graded));
        // The total is 7 because the graded solution is the only one this student has with points.
        Assert.Equal("7", Text(student, "Label4"));
    }
}
