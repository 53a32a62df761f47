/*
 * Lets a teacher post, edit and delete news items for a subject, each with a time stamp and a
 * teacher-only flag. Every handler opens its own data context, saves at once with SubmitChanges,
 * and then rebinds DataList1 so the list shows the database state. Edit mode is tracked through
 * EditItemIndex, where -1 means no row is being edited.
 */
using System;

using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Novinky : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            Novinka n = new Novinka();
            n.Cas = DateTime.Now;
            // new Guid throws FormatException if the selected value is not a GUID string, so the
            // subject dropdown must use GUID keys as its values.
            n.PredmetId = new Guid(DropDownList1.SelectedValue);
            n.Id = Guid.NewGuid();
            n.Nadpis = TextBox1.Text;
            n.Text = TextBox2.Text;
            n.LenUcitelom = CheckBox1.Checked;
            db.Novinkas.InsertOnSubmit(n);
            db.SubmitChanges();
            // Rebinding after the submit makes the new item appear in this same postback.
            DataList1.DataBind();
            CheckBox1.Checked = false;

        }

        protected void DataList1_DeleteCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            // DataKeys holds the row's Id, which is matched as a string against Id.ToString().
            // First throws if no row matches.
            string novinkaid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

            DBClassDataContext db = new DBClassDataContext();
            var novinka = db.Novinkas.Where(r => r.Id.ToString() == novinkaid).First();
            db.Novinkas.DeleteOnSubmit(novinka);
            db.SubmitChanges();

            DataList1.EditItemIndex = -1;
            DataList1.DataBind();
        }

        protected void DataList1_EditCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            DataList1.EditItemIndex = e.Item.ItemIndex;

            DataList1.DataBind();
        }

        protected void DataList1_CancelCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            DataList1.EditItemIndex = -1;
            DataList1.DataBind();
        }


        protected void DataList1_UpdateCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            string novinkaid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

            string nadpis = ((TextBox)e.Item.FindControl("TextBox3")).Text;

            string text = ((TextBox)e.Item.FindControl("TextBox4")).Text;

            bool lenUcitelom = ((CheckBox)e.Item.FindControl("CheckBox3")).Checked;

            
            DBClassDataContext db = new DBClassDataContext();
            Novinka n = db.Novinkas.Where(r => r.Id.ToString() == novinkaid).First();
            n.Nadpis = nadpis;
            n.Text = text;
            // Editing also refreshes Cas, so an edited item moves back to the top of lists sorted
            // by time, such as the student news page.
            n.Cas = DateTime.Now;
            n.LenUcitelom = lenUcitelom;
            db.SubmitChanges();

            DataList1.EditItemIndex = -1;
            DataList1.DataBind();

        }
    }
}
