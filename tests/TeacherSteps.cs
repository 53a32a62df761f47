using System.Text.RegularExpressions;

namespace ObraLio.Tests;

/// <summary>
/// Steps on the teacher pages that other tests share; each goes through the pages as a teacher
/// (or the administrator) would.
/// </summary>
public static class TeacherSteps
{
    const string Pages = "MemberPages/TeacherPages/";

    /// <summary>
    /// Creates a subject on Predmety.aspx; its leader is the given teacher, else the first one
    /// offered, else a new teacher made with MakeTeacher.
    /// </summary>
    public static async Task<string> CreateSubject(Browser browser, string name, string description = "", string leader = null)
    {
        await browser.Get(Pages + "Predmety.aspx");
        leader ??= browser.Document.QuerySelector("select[name='DropDownList2'] option")?.GetAttribute("value");
        if (leader == null)
        {
            leader = await MakeTeacher(browser);
            await browser.Get(Pages + "Predmety.aspx");
        }
        await browser.Post(new Dictionary<string, string> { ["TextBox4"] = name, ["TextBox5"] = description, ["DropDownList2"] = leader },
            "CreateLinkButton3");
        return name;
    }

    /// <summary>Registers a new user who asks for the role (Študent or Učiteľ) on Members.aspx; the browser is his.</summary>
    public static async Task<Browser> Request(string name, string role)
    {
        var user = await Site.Register(name);
        await user.Get("MemberPages/Members.aspx");
        await user.Click(role == "Študent" ? "Button1" : "Button2");
        return user;
    }

    /// <summary>A new user who asked for the role, granted by the given teacher or administrator on Studenti.aspx.</summary>
    public static async Task<Browser> NewMember(Browser teacherOrAdmin, string name, string role)
    {
        var user = await Request(name, role);
        await teacherOrAdmin.Get(Pages + "Studenti.aspx");
        await teacherOrAdmin.ClickLink("Prijať", name, role);
        return user;
    }

    /// <summary>A new teacher made with NewMember; returns his name.</summary>
    public static async Task<string> MakeTeacher(Browser teacherOrAdmin)
    {
        var name = Site.NewName("ucitel");
        (await NewMember(teacherOrAdmin, name, "Učiteľ")).Dispose();
        return name;
    }

    /// <summary>Creates a stage of a subject on Etapy.aspx with its deadline chosen in Calendar1.</summary>
    public static async Task<string> CreateStage(Browser browser, string subjectName, string stageName, DateTime deadline, string description = "")
    {
        await browser.Get(Pages + "Etapy.aspx");
        var fields = new Dictionary<string, string>
        {
            ["NazovTextBox1"] = stageName,
            ["PopisTextBox2"] = description,
            ["PredmetDropDownList1"] = browser.OptionValue("PredmetDropDownList1", subjectName),
        };
        await SelectDay(browser, "Calendar1", deadline, fields);
        await browser.Post(fields, "CreateLinkButton1");
        return stageName;
    }

    /// <summary>Publishes a news item of a subject on Novinky.aspx, for students or for teachers only.</summary>
    public static async Task PublishNews(Browser browser, string subjectName, string title, string text, bool teachersOnly = false)
    {
        await browser.Get(Pages + "Novinky.aspx");
        var fields = new Dictionary<string, string>
        {
            ["DropDownList1"] = browser.OptionValue("DropDownList1", subjectName),
            ["TextBox1"] = title,
            ["TextBox2"] = text,
            ["CheckBox1"] = teachersOnly ? "on" : null,
        };
        await browser.Post(fields, "LinkButton1");
    }

    /// <summary>Confirms a student's open enrolment in a subject on Studenti.aspx.</summary>
    public static async Task ConfirmEnrolment(Browser browser, string userName, string subjectName)
    {
        await browser.Get(Pages + "Studenti.aspx");
        await browser.ClickLink("Potvrdiť", userName, subjectName);
    }

    /// <summary>
    /// Selects a day in a Calendar as a user does: pages to its month (&lt; and &gt;), then clicks it.
    /// Only the links that the calendar rendered pass event validation.
    /// </summary>
    public static async Task SelectDay(Browser browser, string calendar, DateTime day, Dictionary<string, string> fields = null)
    {
        var wanted = ((int)(day.Date - new DateTime(2000, 1, 1)).TotalDays).ToString();
        for (var i = 0; i < 240; i++)
        {
            var args = browser.Document.QuerySelectorAll("a[href]")
                .Select(a => Regex.Match(a.GetAttribute("href"), @"__doPostBack\('" + Regex.Escape(calendar) + @"','(V?\d+)'\)"))
                .Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
            if (args.Contains(wanted))
            {
                await browser.Post(fields, calendar, wanted);
                return;
            }
            var days = args.Where(a => !a.StartsWith('V')).Select(int.Parse).ToList();
            var months = args.Where(a => a.StartsWith('V')).OrderBy(a => int.Parse(a[1..])).ToList();
            await browser.Post(fields, calendar, int.Parse(wanted) < days.Min() ? months.First() : months.Last());
        }
        throw new InvalidOperationException($"{calendar} never showed {day:d}");
    }
}
