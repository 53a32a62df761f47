namespace ObraLio.Tests;

/// <summary>A student's steps on the student pages, taken as a user would.</summary>
public static class StudentSteps
{
    /// <summary>Applies for the subject on Predmety.aspx; the browser stays on the page with its message.</summary>
    public static async Task Apply(Browser student, string subjectName)
    {
        await student.Get("MemberPages/StudentPages/Predmety.aspx");
        await student.Choose("DropDownList1", subjectName);
        await student.Post(eventTarget: "LinkButton1");
    }

    /// <summary>Hands in a solution of the stage on Riesenie.aspx (no file when fileName is null);
    /// the browser stays on the page with its message.</summary>
    public static async Task HandIn(Browser student, string subjectName, string stageName, string description, string fileName, byte[] bytes)
    {
        await student.Get("MemberPages/StudentPages/Riesenie.aspx");
        await student.Choose("DropDownList1", subjectName);
        await student.Choose("DropDownList2", stageName);
        var button = student.Document.QuerySelector("input[name='Button1']")
            ?? throw new InvalidOperationException($"no stage {stageName} to hand in");
        var fields = new Dictionary<string, string> { ["TextBox1"] = description, ["Button1"] = button.GetAttribute("value") };
        await student.Post(fields, file: fileName == null ? null : ("FileUpload1", fileName, bytes));
    }
}
