/*
 * Member profile page that decides which links and role-request buttons the signed-in user sees,
 * from their roles and their earlier rows in Ziadostis. On the first load it copies the user's
 * names, class shortcut and email into text boxes, and the save handler writes those boxes back to
 * aspnet_Users and aspnet_Memberships. Each request button adds a row to the same requests table,
 * which the load-time checks then find. Cancel reloads the page to discard edits.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace ObraLio.MemberPages
{
    public partial class Members : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, so link and button visibility is worked out
        /// again each time; the one context made here serves every query below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();

            if (Roles.IsUserInRole("Administrátor"))
            {
                HyperLink2.Visible = true;
                HyperLink3.Visible = true;
                HyperLink4.Visible = true;

            }

            if (Roles.IsUserInRole("Študent"))
            {
                HyperLink2.Visible = true;
            }
            else
            {
                // Counts all of this user's Študent requests whatever their Zamietnuty value, so
                // even one earlier request, rejected or not, keeps Button1 from being shown; only
                // a count of 0 shows it.
                var uzPoziadal = db.Ziadostis
                                   .Where(r => r.UserName == this.User.Identity.Name && r.Rola == "Študent")
                                   .Select(r => r.Zamietnuty)
                                   .Count();
                if (uzPoziadal == 0) Button1.Visible = true;

            }

            if (Roles.IsUserInRole("Učiteľ"))
            {
                HyperLink3.Visible = true;
            }
            else
            {
                var uzPoziadal = db.Ziadostis
                                   .Where(r => r.UserName == this.User.Identity.Name && r.Rola == "Učiteľ")
                                   .Select(r => r.Zamietnuty)
                                   .Count();
                if (uzPoziadal == 0) Button2.Visible = true;

            }
            // Filling the boxes only on the first load keeps the user's typed values across the
            // postback that zmenUdaje_Click reads.
            if (!Page.IsPostBack)
            {
                // First throws if the user has no aspnet_Users row that joins to a membership row.
                var u = db.aspnet_Users.Join(db.aspnet_Memberships,
                                             r => r.UserId,
                                             r2 => r2.UserId,
                                             (r, r2) => new { r, r2 })
                                       .Where(r => r.r.UserName == this.User.Identity.Name)
                                       .Select(r => new { r.r.FirstName, r.r.LastName, r.r.ShortcutOfClass, r.r2.Email })
                                       .First();


                MenoText.Text = u.FirstName;
                PriezviskoText.Text = u.LastName;
                EmailText.Text = u.Email;
                OdborText.Text = u.ShortcutOfClass;
            }
        }


        protected void Button1_Click(object sender, EventArgs e)
        {   
            DBDataSetTableAdapters.ZiadostiTableAdapter adp = new DBDataSetTableAdapters.ZiadostiTableAdapter();
            // The button is hidden at once so this response offers no second request; later loads
            // find the new row and do not show it.
            adp.Insert(Guid.NewGuid(),User.Identity.Name,"Študent",false);
            Button1.Visible = false;
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            DBDataSetTableAdapters.ZiadostiTableAdapter adp = new DBDataSetTableAdapters.ZiadostiTableAdapter();
            adp.Insert(Guid.NewGuid(), User.Identity.Name, "Učiteľ", false);
            Button2.Visible = false;
        }

        protected void zmenUdaje_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();

            var u = db.aspnet_Users.Where(r => r.UserName == this.User.Identity.Name).First();
            u.FirstName = MenoText.Text;
            u.LastName = PriezviskoText.Text;
            u.ShortcutOfClass = OdborText.Text;
            db.SubmitChanges();
            // The profile fields are already committed here, so a failure in this lookup or in the
            // second submit leaves the names saved but the email unchanged.
            var membership = db.aspnet_Users.Join(db.aspnet_Memberships,
                                            r => r.UserId,
                                            r2 => r2.UserId,
                                            (r, r2) => new { r, r2 })
                                    .Where(r => r.r.UserName == this.User.Identity.Name)
                                    .Select(r => r.r2)
                                    .First();

            membership.Email = EmailText.Text;
            db.SubmitChanges();
        }
        protected void zrusZmeny_Click(object sender, EventArgs e)
        {
            // The redirect starts a fresh request that is not a postback, so Page_Load reloads the
            // stored values and drops unsaved edits.
            Response.Redirect("./Members.aspx");
        }
    }
}
