/*
 * Lets a signed-in student pick an enrolled subject, view its stages and submit or resubmit a
 * solution for one stage. Choices cascade: the subject list fills the stage list, and refilling
 * the stage list calls the stage handler so the detail labels follow. Button1_Click keeps one
 * RiesenieDB row per user and stage, marks it late against the deadline, refuses locked rows, and
 * stores an upload under a per-user folder named by the row id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ObraLio.MemberPages.StudentPages
{
    public partial class Riesenie : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the student's chosen subject across
            // postbacks, since rebinding would reset the list.
            if (!Page.IsPostBack)
            {
                DBClassDataContext db = new DBClassDataContext();
                // The join keeps only subjects that have a StudentPredmet row for the current
                // login name.
                var predmety = from r in db.Predmets
                              join r2 in db.StudentPredmets on r.PredmetId equals r2.PredmetId
                              where r2.UserName == User.Identity.Name
                              select r;
                DropDownList1.DataSource = predmety;
                DropDownList1.DataTextField = "Nazov";
                DropDownList1.DataValueField = "PredmetId";
                DropDownList1.DataBind();

                Label5.Text = " ";
            }

        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            var etapy = from r in db.Etapas
                        where r.PredmetId.ToString() == this.DropDownList1.SelectedValue
                        select r;
            Label5.Text = " ";
            // Count runs the query once and DataBind below runs it again; with no stages, the
            // stage list and the detail panel are hidden instead.
            if (etapy.Count() > 0)
            {
                Label1.Text = "Vyberte si etapu:";
                DropDownList2.Visible = true;
                DropDownList2.DataSource = etapy;
                DropDownList2.DataTextField = "Nazov";
                DropDownList2.DataValueField = "EtapaId";
                DropDownList2.DataBind();
                // Calling the stage handler directly fills the detail labels for the stage
                // selected after rebinding, without waiting for the user to pick one.
                DropDownList2_SelectedIndexChanged(sender, e);
                etapaDiv.Visible = true;   
            }
            else
            {
                Label1.Text = "Zatiaľ neexistujú etapy pre tento predmet";
                DropDownList2.Visible = false;
                etapaDiv.Visible = false;
            }
        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            etapaDiv.Visible = true;
            DBClassDataContext db = new DBClassDataContext();
            var etapa = (from r in db.Etapas
                       where r.EtapaId.ToString() == this.DropDownList2.SelectedValue
                       select r).First();
            Label2.Text = etapa.Nazov;
            Label3.Text = etapa.Deadline.ToString();
            Label4.Text = etapa.Popis;
            Label5.Text = " ";
        }
        /// <summary>
        /// Chooses between a first submission and a resubmission by looking for an existing row for
        /// this user and the stage id taken from DropDownList2 as Guid text.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            DBClassDataContext db = new DBClassDataContext();
            String etapaId = DropDownList2.SelectedValue;
            var rieseniaDB = from r in db.RiesenieDBs
                            where r.UserName == User.Identity.Name && r.EtapaId.ToString() == etapaId
                            select r;
            Boolean novy = rieseniaDB.Count() == 0;
            // MapPath(".") is the StudentPages folder, so for user student1 this resolves to
            // ...\MemberPages\TeacherPages\Riesenia\student1, the folder the virtual path stored
            // in Cesta points to.
            String rieseniePath = MapPath(".") + "\\.." + "\\TeacherPages\\Riesenia" + "\\" + User.Identity.Name;
            
            var deadline = (from r in db.Etapas
                          where r.EtapaId.ToString() == etapaId
                          select r.Deadline).First();



            if (novy)
            {

                RiesenieDB r = new RiesenieDB();
                Guid id = Guid.NewGuid();
                r.RiesenieId = id;
                r.UserName = User.Identity.Name;
                r.EtapaId = new System.Guid(etapaId);
                r.Cas = DateTime.Now;
                // Late means strictly after the deadline; a Calendar date carries a midnight time,
                // so a submission at 10:00 on the deadline day counts as late.
                if (r.Cas > deadline)
                {
                    r.Neskoro = true;
                }
                else
                {
                    r.Neskoro = false;
                }
                r.Popis = TextBox1.Text;
                r.Uzamknute = false;
                r.Opravene = false;
                r.Body = 0;
                // Any error while creating the folder is ignored; SaveAs below then fails if the
                // folder is still missing.
                try
                {
                    if (!System.IO.Directory.Exists(rieseniePath))
                    {
                        System.IO.Directory.CreateDirectory(rieseniePath);
                    }
                }
                catch (Exception) { }
                

                // Without an upload the row is saved with only the text, and Subor, ContentType
                // and Cesta stay unset.
                if (FileUpload1.HasFile)
                {
                    
                    r.Subor = FileUpload1.FileName;
                    r.ContentType = FileUpload1.PostedFile.ContentType;
                    // The file is saved under the row's Guid rather than its uploaded name; Subor
                    // and ContentType keep what is needed to serve it back.
                    string savePath = (rieseniePath + "\\" + id.ToString());
                    FileUpload1.SaveAs(savePath);
                    r.Cesta = "~/MemberPages/TeacherPages/Riesenia/" + User.Identity.Name + "/" + id;

                }
                db.RiesenieDBs.InsertOnSubmit(r);
                db.SubmitChanges();
                Label5.Text = "Úspešne ste odoslali riešenie.";
                
            }
            else if (rieseniaDB.First().Uzamknute) {
                Label5.Text = "Už nemôžete odovzdávať ďalšie riešenia. Vaše riešenie niekto uzamkol.";
            }
            else
            {
                // Resubmitting updates the existing row in place, so its Guid, and with it the
                // file name, stay the same.
                RiesenieDB r = rieseniaDB.First();
                Guid id = r.RiesenieId;
                r.Cas = DateTime.Now;
                r.Popis = TextBox1.Text;
                // Resubmission clears the lock and graded flags but leaves Body as it was.
                r.Uzamknute = false;
                r.Opravene = false;
                if (r.Cas > deadline)
                {
                    r.Neskoro = true;
                }
                else
                {
                    r.Neskoro = false;
                }
                try
                {
                    if (!System.IO.Directory.Exists(rieseniePath))
                    {
                        System.IO.Directory.CreateDirectory(rieseniePath);
                    }
                }
                catch (Exception) { }
                

                if (FileUpload1.HasFile)
                {
                    // The old file is removed first; File.Delete does not throw when that file
                    // does not exist.
                    System.IO.File.Delete(rieseniePath + "\\" + id.ToString());
                    r.Subor = FileUpload1.FileName;
                    r.ContentType = FileUpload1.PostedFile.ContentType;
                    string savePath = (rieseniePath + "\\" + id.ToString());
                    FileUpload1.SaveAs(savePath);
                    r.Cesta = "~/MemberPages/TeacherPages/Riesenia/" + User.Identity.Name + "/" + id;

                }
                db.SubmitChanges();
                Label5.Text = "Úspešne ste znovu odoslali riešenie.";
            }
            
            
            
        }
        /// <summary>
        /// On the first request this fills the stage list for the subject bound in Page_Load; as a
        /// control Load handler it runs after the page's own Load.
        /// </summary>
        protected void DropDownList2_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                DropDownList1_SelectedIndexChanged(sender, e);
            }
        }
        protected void Label2_Load(object sender, EventArgs e)
        {

        }
    }
}
