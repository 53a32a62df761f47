/*
 * Shows the signed-in student the news items from every subject they are enrolled in, newest
 * first. Items flagged for teachers only are left out.
 */
using System;

using System.Linq;
using System.Web;

namespace ObraLio.MemberPages.StudentPages
{
    public partial class Students : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            var list = from r1 in db.Novinkas
                         join r2 in db.StudentPredmets
                         on r1.PredmetId equals r2.PredmetId
                         where r2.UserName == User.Identity.Name && r1.LenUcitelom == false
                         orderby r1.Cas descending
                         select new { r1.Cas, r1.Nadpis, r1.Text, Predmet = r1.Predmet.Nazov };
            // DataSourceID must be cleared before DataSource is assigned, because ASP.NET throws
            // when both are set on a data-bound control.
            ListView1.DataSourceID = null;
            ListView1.DataSource = list;
            ListView1.DataBind();
        }
    }
}
