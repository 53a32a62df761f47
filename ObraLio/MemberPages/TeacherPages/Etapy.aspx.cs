/*
 * Lets a teacher create, edit and delete stages (Etapa rows) of a subject. The form creates a
 * stage with a new Guid and the picked calendar date as its deadline, while DataList1 commands
 * edit or delete a row found through its data key. Each handler writes through its own
 * DBClassDataContext and then calls DataList1.DataBind so the list shows the change, with
 * EditItemIndex -1 meaning no row is in edit mode.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Etapy : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void CreateLinkButton1_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            Etapa etapa = new Etapa();
            etapa.Nazov = NazovTextBox1.Text;
            etapa.Popis = PopisTextBox2.Text;
            // new Guid throws FormatException when the selected value is not Guid text, for
            // example when the list is empty.
            etapa.PredmetId = new Guid(PredmetDropDownList1.SelectedValue);
            etapa.EtapaId = Guid.NewGuid();
            // With no date picked, SelectedDate is DateTime.MinValue, and that becomes the
            // deadline.
            etapa.Deadline = Calendar1.SelectedDate;
            db.Etapas.InsertOnSubmit(etapa);
            db.SubmitChanges();
            DataList1.DataBind();
        }
        protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
        {
            // DataKeys is indexed by the item's position and yields that row's key as text for the
            // string comparison below.
            string etapaid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

            DBClassDataContext db = new DBClassDataContext();
            var list = from r in db.Etapas
                       where r.EtapaId.ToString() == etapaid
                       select r;
            Etapa etap = list.First();
            db.Etapas.DeleteOnSubmit(etap);
            db.SubmitChanges();
            DataList1.EditItemIndex = -1;
            DataList1.DataBind();
        }
        protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
        {
            DataList1.EditItemIndex = e.Item.ItemIndex;
            DataList1.DataBind();
        }
        protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
        {
            DataList1.EditItemIndex = -1;
            DataList1.DataBind();
        }
        protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
        {
            string etapaid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

            // These names must match the control ids in the DataList edit item, or FindControl
            // returns null and the cast result throws on .Text.
            string nazov = ((TextBox)e.Item.FindControl("TextBox1")).Text;
            string popis = ((TextBox)e.Item.FindControl("TextBox2")).Text;
            DateTime deadline = ((Calendar)e.Item.FindControl("Calendar2")).SelectedDate;
            DBClassDataContext db = new DBClassDataContext();
            var list = from r in db.Etapas
                       where r.EtapaId.ToString() == etapaid
                       select r;
            Etapa etap = list.First();
            etap.Nazov = nazov;
            etap.Popis = popis;
            etap.Deadline = deadline;

            db.SubmitChanges();

            DataList1.EditItemIndex = -1;
            DataList1.DataBind();
        }
    }
}
