/*
 * Manages subjects. A DataList shows them with inline edit, update and delete, and a form creates
 * a new subject from a name, a description and a dropdown choice. Each handler uses a fresh data
 * context, saves at once, and then rebinds DataList1. Setting EditItemIndex to -1 leaves no row in
 * edit mode.
 */
using System;

using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Predmety : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void DataList1_EditCommand1(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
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
            string predmetid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

            string nazov = ((TextBox)e.Item.FindControl("TextBox1")).Text;

            string popis = ((TextBox)e.Item.FindControl("TextBox2")).Text;
      
            // These controls are found by ID inside the edited row, so the IDs must match the edit
            // template. A missing ID gives a null cast, and reading it then throws
            // NullReferenceException.
            string veduci = ((DropDownList)e.Item.FindControl("DropDownList1")).SelectedValue;

            
            DBClassDataContext db = new DBClassDataContext();
            Predmet p = db.Predmets.Where(r => r.PredmetId.ToString() == predmetid).First();
            p.Nazov = nazov;
            p.Popis = popis;
            p.VeduciName = veduci;
            db.SubmitChanges();

            DataList1.EditItemIndex = -1;
            DataList1.DataBind();

        }

        protected void DataList1_DeleteCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            string predmetid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

            DBClassDataContext db = new DBClassDataContext();
            // The query runs only when First is called, and First throws if the key no longer
            // matches any subject.
            var predmet = db.Predmets.Where(r => r.PredmetId.ToString() == predmetid);
            Predmet p = predmet.First();
            db.Predmets.DeleteOnSubmit(p);
            db.SubmitChanges();

            DataList1.EditItemIndex = -1;
            DataList1.DataBind();
        }

        protected void CreateLinkButton3_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            Predmet p = new Predmet();
            p.Nazov = TextBox4.Text;
            p.Popis = TextBox5.Text;
            // On a DropDownList, Text returns the selected value, so this stores the same string
            // that SelectedValue would.
            p.VeduciName = DropDownList2.Text;
            p.PredmetId = Guid.NewGuid();
       
            db.Predmets.InsertOnSubmit(p);
            db.SubmitChanges();
            DataList1.DataBind();

        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only copies the chosen value into Label1 for display. The create handler reads the
            // dropdown directly.
            Label1.Text = DropDownList2.SelectedValue;
        }
    }
}
