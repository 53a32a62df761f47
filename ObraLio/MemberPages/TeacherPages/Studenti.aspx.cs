/*
 * Runs a teacher page with two lists: role requests and student course enrollments. Checkboxes
 * filter each list. The CheckBox handlers do the data binding and are also called directly: on
 * first load, and after every repeater command, so the list that was changed is refreshed. Each
 * method creates its own DBClassDataContext, so no entities are shared between calls. Accepting a
 * request grants its role and deletes it, while rejecting only flags it. Enrollments are either
 * confirmed or removed together with the student's solutions for that course.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using System.Data.OleDb;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Studenti : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Binds both repeaters on the first request, using the checkboxes' initial states.
                CheckBox1_CheckedChanged(sender, e);
                CheckBox2_CheckedChanged(sender, e);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {

            base.Render(writer);
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            string ziadostiid = e.CommandArgument.ToString();
            // Matches on the id's string form; First throws if no request has that id.
            Ziadosti ziadost = db.Ziadostis.First(r => r.Ziadostid.ToString() == ziadostiid);
            if (e.CommandName == "prijat")
            {

                try
                {
                    // Any exception from the role provider is swallowed, so the request is still
                    // deleted even when the role was not granted.
                    Roles.AddUserToRole(ziadost.UserName, ziadost.Rola);
                }
                catch (Exception)
                {
                }
                db.Ziadostis.DeleteOnSubmit(ziadost);
                db.SubmitChanges();
            }
            else if (e.CommandName == "odmietnut")
            {
                // A rejected request stays in the table and is listed only while CheckBox1 is
                // checked.
                ziadost.Zamietnuty = true;
                db.SubmitChanges();
            }
            CheckBox1_CheckedChanged(source, e);
        }

        protected void Repeater2_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            string studentpredmetid = e.CommandArgument.ToString();
            StudentPredmet data = db.StudentPredmets.First(r => r.PredmetStudentId.ToString() == studentpredmetid);
            if (e.CommandName == "prijat")
            {
                data.Potvrdene = true;

                db.SubmitChanges();
            }
            else if (e.CommandName == "zmazat")
            {
                // Finds the student's solutions through each stage's course, not through the
                // enrollment row, so all stages of that course are covered.
                var dataOfStudent = db.RiesenieDBs.Where(r => r.UserName == data.UserName && r.Etapa.PredmetId == data.PredmetId);
                db.RiesenieDBs.DeleteAllOnSubmit(dataOfStudent);
                db.SubmitChanges();
                db.StudentPredmets.DeleteOnSubmit(data);
                db.SubmitChanges();

            }
            CheckBox2_CheckedChanged(source, e);
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checked lists rejected requests, unchecked lists open ones; the inner join drops
            // requests whose user has no aspnet_Users row.
            bool zamietnuty = CheckBox1.Checked;
            DBClassDataContext db = new DBClassDataContext();
            var ziadosti = from a in db.Ziadostis
                    join b in db.aspnet_Users on a.UserName equals b.UserName
                    where a.Zamietnuty == zamietnuty
                    select new { Meno = b.FirstName, Priezvisko = b.LastName, Trieda = b.ShortcutOfClass, Rola = a.Rola, UserName = b.UserName, ZiadostiId = a.Ziadostid };
            Repeater1.DataSource = ziadosti;
            Repeater1.DataBind();

        }

        protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Checked lists confirmed enrollments, unchecked lists those awaiting confirmation.
            bool potvrdeny = CheckBox2.Checked;
            DBClassDataContext db = new DBClassDataContext();

            // CheckBox3 limits the list to the course chosen in DropDownList1; its value must
            // parse as a Guid, or the query fails when DataBind runs it.
            if (CheckBox3.Checked)
            {
                var data = from r in db.StudentPredmets
                           join r3 in db.aspnet_Users on r.UserName equals r3.UserName
                           where r.Potvrdene == potvrdeny && r.PredmetId == new Guid(DropDownList1.SelectedValue)
                           select new { PredmetStudentId = r.PredmetStudentId, Predmet = r.Predmet.Nazov, Meno = r3.FirstName, Priezvisko = r3.LastName, UserName = r3.UserName };
                Repeater2.DataSource = data;
            }
            else
            {
                var data = from r in db.StudentPredmets
                           join r3 in db.aspnet_Users on r.UserName equals r3.UserName
                           where r.Potvrdene == potvrdeny
                           select new { PredmetStudentId = r.PredmetStudentId, Predmet = r.Predmet.Nazov, Meno = r3.FirstName, Priezvisko = r3.LastName, UserName = r3.UserName };
                Repeater2.DataSource = data;
            }
            Repeater2.DataBind();

        }
    }
}
