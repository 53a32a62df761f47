/*
 * These tests drive the teacher pages and the public subject list through the administrator or a
 * new teacher. Each test makes its own subjects, stages, news and users with random names, so no
 * test relies on what another created. Fields builds the form values, Check posts a checkbox as
 * its own event target, Ok fails with the page's HTML when the response is an error, and List
 * reads the text of DataList1.
 */
namespace ObraLio.Tests;

/// <summary>The teacher pages (subjects, stages, news, requests and enrolments) and the public subject list.</summary>
public class TeacherPagesTests
{
    const string Pages = "MemberPages/TeacherPages/";

    /// <summary>
    /// ToDictionary throws if the same field name is given twice.
    /// </summary>
    static Dictionary<string, string> Fields(params (string Key, string Value)[] pairs) => pairs.ToDictionary(p => p.Key, p => p.Value);

    /// <summary>
    /// A null value stands for an unticked box; the box itself is the event target, as with a
    /// checkbox that posts back.
    /// </summary>
    static Task Check(Browser browser, string box, bool on) =>
        browser.Post(Fields((box, on ? "on" : null)), box);

    /// <summary>The page's HTML, once it is known not to be an error page.</summary>
    internal static string Ok(Browser browser)
    {
        // The HTML is the failure message, so an error page is shown in the test output.
        Assert.True(browser.Response.IsSuccessStatusCode, browser.Html);
        return browser.Html;
    }

    static string List(Browser browser)
    {
        Ok(browser);
        // Gives "" when DataList1 is not rendered, so DoesNotContain also passes on an empty list.
        return browser.Document.QuerySelector("#DataList1")?.TextContent ?? "";
    }

    [Fact]
    public async Task TeacherCreatesEditsAndDeletesASubjectWithItsNews()
    {
        using var admin = await Site.LogInAdmin();
        var teacherName = await TeacherSteps.MakeTeacher(admin);
        using var teacher = await Site.LogIn(teacherName);
        var name = Site.NewName("Pr");
        // The teacher creates the subject himself and names himself as leader.
        await TeacherSteps.CreateSubject(teacher, name, "popis " + name, teacherName);
        Assert.Contains($"{name}</b> (vedúci: {teacherName})", teacher.Html);

        await teacher.ClickLink("Upraviť", name);
        // In the edit item, field names carry a prefix, so they are matched by their ending; the
        // current leader must be preselected.
        Assert.Equal(teacherName, teacher.Document.QuerySelector("select[name$='$DropDownList1'] option[selected]")?.GetAttribute("value"));
        // The edited name and description are posted first; clicking Uložiť then saves them.
        await teacher.Post(Fields((Site.Field(teacher, "$TextBox1"), name + "x"), (Site.Field(teacher, "$TextBox2"), "nový popis")));
        await teacher.ClickLink("Uložiť");
        Assert.Contains($"{name}x</b> (vedúci: {teacherName})", teacher.Html);
        Assert.Contains("nový popis", teacher.Html);

        await TeacherSteps.PublishNews(teacher, name + "x", "novinka " + name, "text");
        await teacher.Get(Pages + "Predmety.aspx");
        await teacher.ClickLink("Zmazať", name + "x");
        // Checking name also covers the renamed subject, which starts with it.
        Assert.DoesNotContain(name, List(teacher));
        await teacher.Get(Pages + "Teachers.aspx");
        // The news item of the deleted subject is gone from the teachers' news page as well.
        Assert.DoesNotContain("novinka " + name, Ok(teacher));
    }

    [Fact]
    public async Task StagesFollowTheChosenSubjectAndAreEditedAndDeleted()
    {
        using var admin = await Site.LogInAdmin();
        var (subject, other, stage) = (Site.NewName("Pr"), Site.NewName("Pr"), Site.NewName("Et"));
        var (due, moved) = (DateTime.Today.AddDays(20), DateTime.Today.AddDays(45));
        await TeacherSteps.CreateSubject(admin, subject);
        await TeacherSteps.CreateSubject(admin, other);
        await TeacherSteps.CreateStage(admin, subject, stage, due, "zadanie");

        // Choosing the other subject must hide the stage.
        await admin.Choose("DropDownList1", other);
        Assert.DoesNotContain(stage, List(admin));
        await admin.Choose("DropDownList1", subject);
        // The deadline shows as day, month and year without leading zeros.
        Assert.Contains($"{stage}</b>, termín: {due:d. M. yyyy}", admin.Html);

        await admin.ClickLink("Upraviť", stage);
        var nameBox = Site.Field(admin, "$TextBox1");
        // The edit item's calendar has the name box's prefix with Calendar2 in place of TextBox1.
        // The new name goes with each calendar postback so it is still in the box when Uložiť is
        // clicked.
        await TeacherSteps.SelectDay(admin, nameBox.Replace("TextBox1", "Calendar2"), moved, Fields((nameBox, stage + "x")));
        await admin.ClickLink("Uložiť");
        Assert.Contains($"{stage}x</b>, termín: {moved:d. M. yyyy}", admin.Html);

        await admin.ClickLink("Zmazať", stage + "x");
        Assert.DoesNotContain(stage, List(admin));
    }

    [Fact]
    public async Task NewsIsPublishedEditedAndDeleted()
    {
        using var admin = await Site.LogInAdmin();
        var (subject, title) = (await TeacherSteps.CreateSubject(admin, Site.NewName("Pr")), Site.NewName("N"));
        await TeacherSteps.PublishNews(admin, subject, title, "text " + title);
        Assert.Contains($"{title}</b> ({subject}, ", admin.Html);

        await admin.ClickLink("Upraviť", title);
        // The new title and the teachers-only tick are posted in one request whose event target is
        // the Uložiť link.
        await admin.Post(Fields((Site.Field(admin, "$TextBox3"), title + "x"), (Site.Field(admin, "$CheckBox3"), "on")), admin.LinkTarget("Uložiť"));
        // Rows come in document order, so for nested tables Last picks the innermost row holding
        // the item.
        var row = admin.Document.QuerySelectorAll("tr").Last(r => r.TextContent.Contains(title + "x")).TextContent;
        Assert.Contains("len pre učiteľov", row);
        Assert.Contains("text " + title, row);

        await admin.ClickLink("Zmazať", title + "x");
        Assert.DoesNotContain(title, List(admin));
    }

    [Fact]
    public async Task AGrantedRequestGivesTheRoleAndARejectedOneIsListedAsRejected()
    {
        using var admin = await Site.LogInAdmin();
        var (granted, rejected) = (Site.NewName("u"), Site.NewName("u"));
        (await TeacherSteps.Request(granted, "Učiteľ")).Dispose();
        (await TeacherSteps.Request(rejected, "Študent")).Dispose();
        await admin.Get(Pages + "Studenti.aspx");
        await admin.ClickLink("Prijať", granted);
        await admin.ClickLink("Zamietnuť", rejected);
        // Neither user stays in the default list; CheckBox1 then shows the rejected request but
        // not the granted one.
        Assert.DoesNotContain(granted, Ok(admin));
        Assert.DoesNotContain(rejected, admin.Html);
        await Check(admin, "CheckBox1", true);
        Assert.Contains(rejected, admin.Html);
        Assert.DoesNotContain(granted, admin.Html);

        using var teacher = await Site.LogIn(granted);
        await teacher.Get(Pages + "Teachers.aspx");
        // The teacher page opens for the granted user, checked by the final address after any
        // redirect.
        Assert.EndsWith("/Teachers.aspx", teacher.Response.RequestMessage.RequestUri.AbsolutePath);
        using var student = await Site.LogIn(rejected);
        await student.Get("MemberPages/StudentPages/Students.aspx");
        // The rejected user is sent to Login.aspx instead.
        Assert.EndsWith("/Login.aspx", student.Response.RequestMessage.RequestUri.AbsolutePath);
    }

    [Fact]
    public async Task EnrolmentsAreConfirmedFilteredBySubjectAndRemovedWithSolutions()
    {
        using var admin = await Site.LogInAdmin();
        var (subject, other) = (await TeacherSteps.CreateSubject(admin, Site.NewName("Pr")), await TeacherSteps.CreateSubject(admin, Site.NewName("Pr")));
        var stage = await TeacherSteps.CreateStage(admin, subject, Site.NewName("Et"), DateTime.Today.AddDays(7));
        var (kept, removed) = (Site.NewName("u"), Site.NewName("u"));
        // kept only applies. removed also hands in a solution without a file, so there is a
        // solution to remove with him.
        using (var s = await TeacherSteps.NewMember(admin, kept, "Študent")) await StudentSteps.Apply(s, subject);
        using (var s = await TeacherSteps.NewMember(admin, removed, "Študent"))
        {
            await StudentSteps.Apply(s, subject);
            await StudentSteps.HandIn(s, subject, stage, "riešenie", null, null);
        }

        await TeacherSteps.ConfirmEnrolment(admin, kept, subject);
        // The link is taken from the row holding both the user and the subject.
        await admin.ClickLink("Odstrániť aj s riešeniami", removed, subject);
        Assert.DoesNotContain(removed, Ok(admin));
        // With CheckBox2 ticked, the confirmed student is listed and the removed one is still
        // absent.
        await Check(admin, "CheckBox2", true);
        Assert.Contains(kept, admin.Html);
        Assert.DoesNotContain(removed, admin.Html);

        // kept's enrolment is in subject, so filtering by other hides him.
        await admin.Post(Fields(("CheckBox2", "on"), ("CheckBox3", "on"), ("DropDownList1", admin.OptionValue("DropDownList1", other))), "DropDownList1");
        Assert.DoesNotContain(kept, admin.Html);
    }

    [Fact]
    public async Task TeachersNewsFiltersByTeachersOnlyAndBySubject()
    {
        using var admin = await Site.LogInAdmin();
        var (a, b, n) = (await TeacherSteps.CreateSubject(admin, Site.NewName("Pr")), await TeacherSteps.CreateSubject(admin, Site.NewName("Pr")), Site.NewName("N"));
        await TeacherSteps.PublishNews(admin, a, n + "a", "pre študentov");
        await TeacherSteps.PublishNews(admin, a, n + "u", "pre učiteľov", teachersOnly: true);
        await TeacherSteps.PublishNews(admin, b, n + "b", "pre študentov");

        await admin.Get(Pages + "Teachers.aspx");
        Assert.Contains(n + "a", admin.Html);
        Assert.Contains(n + "b", admin.Html);
        // The teachers-only item is hidden until CheckBox1 is ticked; ticked, it hides the items
        // meant for students.
        Assert.DoesNotContain(n + "u", admin.Html);
        await Check(admin, "CheckBox1", true);
        Assert.Contains(n + "u", admin.Html);
        Assert.DoesNotContain(n + "a", admin.Html);
        // CheckBox1 is unticked and CheckBox2 ticked with subject a chosen, so only a's items for
        // students remain.
        await admin.Post(Fields(("CheckBox1", null), ("CheckBox2", "on"), ("DropDownList1", admin.OptionValue("DropDownList1", a))), "CheckBox2");
        Assert.Contains(n + "a", admin.Html);
        Assert.DoesNotContain(n + "b", admin.Html);
    }

    [Fact]
    public async Task AVisitorSeesTheChosenSubjectWithItsLeadersEmail()
    {
        using var admin = await Site.LogInAdmin();
        var leader = await TeacherSteps.MakeTeacher(admin);
        var (a, b) = (Site.NewName("Pr"), Site.NewName("Pr"));
        await TeacherSteps.CreateSubject(admin, a, "popis " + a, leader);
        await TeacherSteps.CreateSubject(admin, b, "popis " + b, leader);

        // A browser that never signs in.
        using var visitor = new Browser();
        await visitor.Get("PredmetyLight.aspx");
        await visitor.Choose("DropDownList1", a);
        var shown = visitor.Document.QuerySelector("#DataList1").TextContent;
        Assert.Contains("popis " + a, shown);
        Assert.Contains(leader + "@example.test", shown);
        Assert.DoesNotContain("popis " + b, shown);
    }
}
