/*
 * A teacher page for finding students and reviewing the solutions they submitted in a subject. On
 * the first request the subject drop-down is bound, and the selection handlers are then called one
 * after another, which fills the student drop-down, the solution list and the points label. Two
 * link buttons search users into ListView1, one by user name and one by last name. A "down"
 * command in ListView2 streams a stored solution file back as a download. Each handler opens its
 * own DBClassDataContext.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class DetailyStudent : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps postbacks from rebinding the list, which
            // would reset the user's subject choice.
            if (!Page.IsPostBack)
            {
                DBClassDataContext db = new DBClassDataContext();
                var subject = from r in db.Predmets
                              select new { r.Nazov, r.PredmetId };

                // DataSourceID is cleared so the control binds to the in-code query; DataBind
                // throws when both DataSourceID and DataSource are set.
                DropDownList1.DataSourceID = null;
                DropDownList1.DataSource = subject;
                DropDownList1.DataTextField = "Nazov";
                DropDownList1.DataValueField = "PredmetId";
                DropDownList1.DataBind();

                // DataBind does not raise SelectedIndexChanged, so the handler is called directly
                // to load the students of the first subject.
                DropDownList1_SelectedIndexChanged(sender, e);


            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            // Contains becomes a SQL LIKE match, so an empty text box lists every user.
            var pouziv = from r in db.aspnet_Users
                         where r.UserName.Contains(TextBox1.Text)
                         select new { r.UserName, r.FirstName, r.LastName };

            ListView1.DataSourceID = null;
            ListView1.DataSource = pouziv;
            ListView1.DataBind();
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {

            DBClassDataContext db = new DBClassDataContext();
            var pouziv = from r in db.aspnet_Users
                         where r.LastName.Contains(TextBox2.Text)
                         select new { r.UserName ,r.FirstName,r.LastName };

            ListView1.DataSourceID = null;
            ListView1.DataSource = pouziv;
            ListView1.DataBind();


        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();

            //database+DropDown1->dropdown2
            var studenti = from r in db.StudentPredmets
                        where r.PredmetId.ToString() == DropDownList1.SelectedValue
                        select new { r.UserName ,r.PredmetId};

            DropDownList2.DataSource = studenti;
            DropDownList2.DataTextField = "UserName";
            DropDownList2.DataValueField = "UserName";
            DropDownList2.DataBind();

            // Calling this directly refreshes the solutions and points for whichever student is
            // now selected.
            DropDownList2_SelectedIndexChanged(sender, e);
        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();

            // The Etapa navigation both filters by subject and supplies the stage name and
            // deadline. The flat anonymous rows are what the ListView template binds to.
            var riesenia = (from r in db.RiesenieDBs
                           where r.UserName == DropDownList2.SelectedValue && r.Etapa.PredmetId.ToString() == DropDownList1.SelectedValue
                           select new { r.Etapa.Nazov, r.Cas, r.Opravil, r.aspnet_User1.LastName, r.aspnet_User1.FirstName, r.Body, r.Subor, r.Neskoro, r.Opravene, r.Popis, r.Uzamknute, r.RiesenieId, r.Etapa.Deadline});
            
            ListView2.DataSourceID = null;
            ListView2.DataSource = riesenia;
                ListView2.DataBind();


            var body=from r in db.StudentPredmets
                               where r.PredmetId.ToString()==DropDownList1.SelectedValue && r.UserName==DropDownList2.SelectedValue
                                    select  r.Body;
            // Count and First run as two separate queries. If no enrolment row exists, the points
            // label shows 0.
            if (body.Count() > 0)
            {
                Label4.Text = body.First().ToString();
            }
            else
            {
                Label4.Text = "0";
            }

        }
        protected void ListView2_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName =="down")
            {
                string riesenieid = e.CommandArgument.ToString();

                DBClassDataContext db = new DBClassDataContext();
                // The command argument is matched to RiesenieId as text. First throws if no
                // solution matches.
                var rieseniedb = db.RiesenieDBs.First(r => r.RiesenieId.ToString() == riesenieid);



                // Cesta is a virtual path, and MapPath turns it into a physical file path.
                string filePath = MapPath(rieseniedb.Cesta);
                
                string menoSuboru = rieseniedb.Subor;
                string contentType = rieseniedb.ContentType;

                //Stiahneme ho zo servera
                Response.AppendHeader("content-disposition",
                   "attachment; filename*=UTF-8''" + Uri.EscapeDataString(menoSuboru));
                

                Response.ContentType = contentType;
                Response.WriteFile(filePath);
                // Ending the response stops the page's own markup from being appended after the
                // file bytes. It does this by throwing ThreadAbortException.
                Response.End();
            }

        }
    }

     
}
