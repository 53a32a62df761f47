/*
 * Fills ListView1 with news rows whose LenUcitelom equals CheckBox1, also filtered by the subject
 * picked in DropDownList1 when CheckBox2 is checked. Page_Load calls the same handler, so the list
 * is rebound on every request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Teachers : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on postbacks too, so the list always matches the controls' current states.
            CheckBox1_CheckedChanged(sender, e);
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if(CheckBox2.Checked)
            {
                DBClassDataContext db = new DBClassDataContext();
                // new Guid throws FormatException when SelectedValue is not a Guid string, such as
                // an empty selection.
                var novinky = db.Novinkas.Where(r => r.LenUcitelom == CheckBox1.Checked && r.PredmetId == new Guid(DropDownList1.SelectedValue)).Select(r => new { r.Cas, r.Id, r.LenUcitelom, r.Nadpis, r.Text, r.PredmetId, r.Predmet.Nazov });

                // DataSourceID must be cleared, because binding with both it and DataSource set
                // throws.
                ListView1.DataSourceID = null;
                ListView1.DataSource = novinky;
                ListView1.DataBind();
            }
            else
            {
                DBClassDataContext db = new DBClassDataContext();
                var novinky = db.Novinkas.Where(r => r.LenUcitelom == CheckBox1.Checked).Select(r => new { r.Cas, r.Id, r.LenUcitelom, r.Nadpis, r.Text, r.PredmetId, r.Predmet.Nazov });

                ListView1.DataSourceID = null;
                ListView1.DataSource = novinky;
                ListView1.DataBind();
            }
        }
    }
}
