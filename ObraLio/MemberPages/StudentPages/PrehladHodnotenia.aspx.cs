/*
 * Shows the signed-in user's courses in a dropdown and, for the chosen course, their submitted
 * solutions and their point total for that course. On the first load, Page_Load fills the dropdown
 * and then calls the selection handler itself, so the list and total appear without a postback.
 * The handler rebuilds both queries from the dropdown's current value each time it runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ObraLio.MemberPages.StudentPages
{
    public class PrehladHodnotenia : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HyperLink HyperLink1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink8;
        protected HyperLink HyperLink6;
        protected HyperLink HyperLink7;
        protected HyperLink HyperLink9;
        protected DropDownList DropDownList2;
        protected Label Label4;
        protected DataList DataList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's selection; rebinding on postback
            // would reset it to the first course.
            if (!this.Page.IsPostBack)
            {
                DBClassDataContext db = new DBClassDataContext();
                var studentPredmety = from r in db.StudentPredmets
                                      where r.UserName == this.Page.User.Identity.Name
                                      select new
                                      {
                                          // The anonymous type's property names are Nazov and
                                          // PredmetId, which are the strings the dropdown binds to
                                          // below.
                                          r.Predmet.Nazov,
                                          r.PredmetId
                                      };
                DropDownList2.DataSource = studentPredmety;
                DropDownList2.DataTextField = "Nazov";
                DropDownList2.DataValueField = "PredmetId";
                DropDownList2.DataBind();

                // The first course is selected after DataBind, so this shows its solutions right
                // away; with no courses, SelectedValue is empty and the list stays empty.
                DropDownList2_SelectedIndexChanged(sender, e);

            }
        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            // The id is compared as a string because SelectedValue is a string; the query runs
            // only when DataList1 binds.
            var riesenia = from r in db.RiesenieDBs
                         where r.Etapa.PredmetId.ToString() == DropDownList2.SelectedValue
                         && r.UserName == this.Page.User.Identity.Name
                         select new
                         {
                             r.Etapa.Nazov,
                             r.Cas,
                             r.aspnet_User1.LastName,
                             r.aspnet_User1.FirstName,
                             r.Body,
                             r.Subor,
                             r.Neskoro,
                             r.Opravene,
                             r.Popis,
                             r.Uzamknute,
                             r.RiesenieId,
                             r.Etapa.Deadline
                         };
            // FirstOrDefault() gives 0 when the student has no enrolment row for the selected course,
            // including when the dropdown is empty because the student has no courses.
            Double ziskane = (from r in db.StudentPredmets
                              where r.UserName == this.Page.User.Identity.Name
                              && r.PredmetId.ToString() == DropDownList2.SelectedValue
                              select r.Body).FirstOrDefault();
            // The double is shown in the label using the server's culture format.
            Label4.Text = ziskane.ToString();
            DataList1.DataSource = riesenia;
            DataList1.DataBind();
        }
    }
}
