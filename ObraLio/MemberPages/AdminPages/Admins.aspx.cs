/*
 * Lists users by role in five drop-down lists and lets an administrator grant the administrator
 * role, remove the teacher, student or administrator role, or delete a user together with their
 * records. Each click handler makes its one change inside a try block with an empty catch, then
 * calls load_data so that every list is rebound to the new state. The lists are bound only on the
 * first request; on postbacks they keep their view state until a handler rebinds them. The account
 * named "admin" is kept out of the demotion and deletion lists, and it receives records that the
 * deleted user owned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace ObraLio.MemberPages.AdminPages
{
    public partial class Admins : System.Web.UI.Page
    {
        /// <summary>
        /// Rebinds all five lists from current membership and role data; both the first load and
        /// every action handler call it.
        /// </summary>
        protected void load_data()
        {
            DBClassDataContext db = new DBClassDataContext();

            // Selects every user name from aspnet_Users and then asks the role provider about each
            // one, so there is one role check per user.
            var nonadmin = from r in db.aspnet_Users select r.UserName;
            List<string> s = new List<string>();
            foreach (string m in nonadmin)
            {
                if (!Roles.IsUserInRole(m, "Administrátor"))
                {
                    s.Add(m);
                }
            }

            DropDownList1.DataSource = s;
            DropDownList1.DataBind();

            string[] admini = Roles.GetUsersInRole("Administrátor");

            // Filtering out "admin" means that account can never be chosen for removal from the
            // administrator role.
            var adm = from r in admini where r != "admin" select r;

            DropDownList3.DataSource = adm;
            DropDownList3.DataBind();

            string[] ucitelia = Roles.GetUsersInRole("Učiteľ");
            DropDownList2.DataSource = ucitelia;
            DropDownList2.DataBind();

            MembershipUserCollection uziv = Membership.GetAllUsers();
            uziv.Remove("admin");
            DropDownList4.DataSource = uziv;
            DropDownList4.DataBind();

            string[] studenti = Roles.GetUsersInRole("Študent");
            DropDownList5.DataSource = studenti;
            DropDownList5.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs before the click handlers, so rebinding on a postback would reset
            // each selection to the first item and the handler would act on the wrong user.
            if (!Page.IsPostBack)
            {
                load_data();
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // The empty catch hides failures such as an empty selection or a user already in
                // the role, and the lists are refreshed either way.
                Roles.AddUserToRole(DropDownList1.SelectedValue, "Administrátor");
            }
            catch { }
            load_data();
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            try
            {
                Roles.RemoveUserFromRole(DropDownList2.SelectedValue, "Učiteľ");
            }
            catch { }
            load_data();
        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            try
            {
                Roles.RemoveUserFromRole(DropDownList3.SelectedValue, "Administrátor");
            }
            catch { }
            load_data();
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            string meno = DropDownList4.SelectedValue;
            // If any step throws, including SubmitChanges, the catch skips Membership.DeleteUser,
            // so the account stays whenever its records could not be cleaned up.
            try
            {
                DBClassDataContext db = new DBClassDataContext();

                // Remove all "riešenia" that were taken with user to be deleted
                // Update instances of other users' "riešenia" which were verified by user to be deleted
                var riesenia = from r in db.RiesenieDBs where r.UserName == meno select r;
                // Deletes are only queued here and reach the database with the later
                // SubmitChanges, together with the updates below.
                db.RiesenieDBs.DeleteAllOnSubmit(riesenia);

                var changedVerification = from r in db.RiesenieDBs where r.Opravil == meno select r;
                foreach (RiesenieDB u in changedVerification)
                {
                    // Solutions verified by the deleted user are reassigned to "admin" rather than
                    // cleared, so they still have a verifier name.
                    u.Opravil = "admin";
                }

                // Remove all "žiadosti" of user to be deleted
                var ziadosti = from r in db.Ziadostis where r.UserName == meno select r;
                db.Ziadostis.DeleteAllOnSubmit(ziadosti);

                // Remove all subject registrations of user to be deleted
                var subjects = from r in db.StudentPredmets where r.UserName == meno select r;
                db.StudentPredmets.DeleteAllOnSubmit(subjects);

                // Update teachers of all subjects which were taught by user to be deleted
                var subject_teacher = from r in db.Predmets where r.VeduciName == meno select r;
                foreach(Predmet p in subject_teacher)
                {
                    // Subjects led by the deleted user get "admin" as their leader, so none is
                    // left pointing at a missing account.
                    p.VeduciName = "admin";
                }

                // Finalize changes
                db.SubmitChanges();

                // Delete user itself
                Membership.DeleteUser(meno, true);
            }
            catch { }
            load_data();
        }

        protected void LinkButton5_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same swallow-and-refresh pattern as the other role handlers.
                Roles.RemoveUserFromRole(DropDownList5.SelectedValue, "Študent");
            }
            catch { }
            load_data();
        }
    }
}
