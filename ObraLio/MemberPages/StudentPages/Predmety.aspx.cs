/*
 * Lets the current user browse subjects and apply for one. On first load the drop-down is bound to
 * every Predmet row and the selected subject's details are shown. A selection change reruns the
 * same join for the new subject. Applying inserts an unconfirmed StudentPredmet row only when the
 * user has none for that subject, and reports the outcome in UpozornenieLabel1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

namespace ObraLio.MemberPages.StudentPages
{
    public partial class Predmety : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request lets the drop-down keep its items and the user's
            // selection across postbacks; rebinding each time would reset the selection.
            if (!Page.IsPostBack)
            {
                DBClassDataContext db = new DBClassDataContext();
                DropDownList1.DataSource = from r in db.Predmets select r;
                DropDownList1.DataTextField = "Nazov";
                DropDownList1.DataValueField = "PredmetId";
                DropDownList1.DataBind();
                // The inner join returns a row only when VeduciName matches an aspnet_Users
                // UserName, and First throws InvalidOperationException when no row comes back.
                var query = from r in db.Predmets 
                            join r2 in db.aspnet_Users 
                            on r.VeduciName equals r2.UserName 
                            where r.PredmetId == new Guid(DropDownList1.SelectedValue) 
                            select new 
                            { r.Nazov, r.Popis, r2.LastName };
                var predmet = query.First();
                NazovLabel1.Text = predmet.Nazov;
                PopisLabel2.Text = predmet.Popis;
                VeduciLabel3.Text = predmet.LastName;
                //mailing option checkbox
                CheckBox1.Checked = false;
                UpozornenieLabel1.Text = " ";
            }
        }
        /// <summary>
        /// Runs the first-load query again for the newly selected subject, and resets the checkbox
        /// and message so they do not carry over from the previous subject.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //db querry about subject exchange from dropdown list
            {
                DBClassDataContext db = new DBClassDataContext();
                var query = from r in db.Predmets
                            join r2 in db.aspnet_Users 
                            on r.VeduciName equals r2.UserName 
                            where r.PredmetId == new Guid(DropDownList1.SelectedValue)
                            select new 
                            { r.Nazov, r.Popis, r2.LastName };
                var predmet = query.First();
                NazovLabel1.Text = predmet.Nazov;
                PopisLabel2.Text = predmet.Popis;
                VeduciLabel3.Text = predmet.LastName;
            }
            //mailing option checkbox
            CheckBox1.Checked = false;
            UpozornenieLabel1.Text = " ";
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            // Counts rows whether confirmed or not, so a repeated click for the same user and
            // subject adds no second application.
            int stud_predm_ind = (from r in db.StudentPredmets
                                  where r.UserName == User.Identity.Name
                                  && r.PredmetId==new Guid(DropDownList1.SelectedValue)
                                  select r).Count();
            if (stud_predm_ind == 0)
            {
                StudentPredmet tmp = new StudentPredmet();
                // New applications start unconfirmed with Body 0, and ZasielanieEmail stores
                // whether the checkbox was ticked when applying.
                tmp.Potvrdene = false;
                tmp.PredmetStudentId = System.Guid.NewGuid();
                tmp.PredmetId = new Guid(DropDownList1.SelectedValue);
                tmp.UserName = User.Identity.Name;
                tmp.ZasielanieEmail = CheckBox1.Checked;
                tmp.Body = 0;
                //aplicate changes in db exchange and inform user about success
                db.StudentPredmets.InsertOnSubmit(tmp);
                // Nothing is written until SubmitChanges, and if it throws, the success message is
                // not set.
                db.SubmitChanges();
                UpozornenieLabel1.Text = "Úspešne ste sa prihlásili na daný predmet";

            }
            else
            {
                UpozornenieLabel1.Text="Už ste prihlásený na daný predmet, alebo máte podanú prihlášku.";
            }
        }
    }
}
