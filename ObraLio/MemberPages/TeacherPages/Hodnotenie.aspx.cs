/*
 * Lists solution records for one stage of a chosen subject, lets the user grade, lock or delete
 * each one, and streams a solution's stored file as a download. On the first request the subject
 * list's change handler fills the stage list, then the stage handler calls load_data, which
 * filters, sorts and binds the solutions to DataList1. Every DataList command changes
 * EditItemIndex or the database and then calls load_data again so the list is rebound with the new
 * state. Each handler opens its own DBClassDataContext, so no entity state is shared between
 * handlers or requests. Saving new points also recomputes the student's total for the whole
 * subject.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Hodnotenie : System.Web.UI.Page
    {
        /// <summary>
        /// Rebuilds DataList1 from the current filter controls: DropDownList2 picks the stage,
        /// CheckBox5 and CheckBox6 filter on the Opravene and Neskoro flags, RadioButtonList1 picks
        /// the sort key and CheckBox4 picks descending order. It reads the current EditItemIndex,
        /// so callers set that index before calling it.
        /// </summary>
        protected void load_data()
        {
            DBClassDataContext databaza = new DBClassDataContext();

            // One shared parameter "r" is used to build the sort lambdas whose property name comes
            // from RadioButtonList1 at run time.
            var parameter = Expression.Parameter(typeof(RiesenieDB), "r");
            string noresult = "Daným kritériám nevyhovujú žiadne riešenia.";
            string deadlineText = "Deadline etapy: ";
            string blank = " ";
            // The deadline labels and the result area are cleared first, so a sort value that
            // matches no case leaves them hidden and blank.
            riesenieDiv.Visible = false;
            Label7.Text = blank;
            Label5.Text = blank;

            // Three separately typed key expressions are needed: Expression.Lambda accepts an
            // object return type only for a reference-type property, so the DateTime and double
            // keys each get a lambda of their own exact type.
            Expression<Func<RiesenieDB, object>> orderBy;
            Expression<Func<RiesenieDB, DateTime>> orderByCas;
            Expression<Func<RiesenieDB, double>> orderByBody;

            // The radio button values are the sort property names themselves, or a dotted path for
            // the joined name columns. Each case repeats the same filter and projection and
            // differs only in the sort key and direction.
            switch (RadioButtonList1.SelectedValue)
            {
                case "Username":
                case "Opravil":
                    // Expression.Property looks up the property named by the selected value, e.g.
                    // "Opravil" gives r => r.Opravil. The object-typed lambda only builds if that
                    // property has a reference type.
                    orderBy = Expression.Lambda<Func<RiesenieDB, object>>(Expression.Property(parameter, RadioButtonList1.SelectedValue), parameter);
                    if (CheckBox4.Checked)
                    {
                        
                            // The stage is matched by comparing EtapaId as a string with the
                            // dropdown value. Opravene and Neskoro must equal the checkbox states
                            // exactly, so an unchecked box returns only rows where the flag is
                            // false, never all rows. The projection flattens the first user
                            // association into FirstName and LastName and the second into OpFirst
                            // and OpLast.
                            var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderByDescending(orderBy).
                            Select(r => new {r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis , r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta});
                        
                        // Count() runs the query once to decide which branch to take. Every row
                        // belongs to the same stage, so the first row's Deadline stands for all of
                        // them.
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            // The empty result is still bound so the list drops the rows it showed
                            // for the previous filter.
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    else
                    {
                        // Ascending version of the query above. The projection is kept identical
                        // in every branch so the list always binds the same field set.
                        var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderBy(orderBy).
                            Select(r => new { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis, r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    break;
                // A dotted path such as aspnet_User.LastName cannot be resolved by a single
                // Expression.Property call, so this key is written as a fixed lambda.
                case "aspnet_User.LastName":
                    if (CheckBox4.Checked)
                    {
                        
                            var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderByDescending(r => r.aspnet_User.LastName).
                            Select(r => new {r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis , r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    else
                    {
                        var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderBy(r => r.aspnet_User.LastName).
                            Select(r => new { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis, r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    break;
                // Same as the previous case, but sorted on the last name from the second user
                // association, the one projected as OpLast.
                case "aspnet_User1.LastName":
                    if (CheckBox4.Checked)
                    {
                        
                            var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderByDescending(r => r.aspnet_User1.LastName).
                            Select(r => new {r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis , r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    else
                    {
                        var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderBy(r => r.aspnet_User1.LastName).
                            Select(r => new { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis, r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    break;
                case "Cas":
                    // Cas is sorted through a DateTime-typed lambda, because an object-typed one
                    // would fail for this value-type property.
                    orderByCas = Expression.Lambda<Func<RiesenieDB, DateTime>>(Expression.Property(parameter, RadioButtonList1.SelectedValue), parameter);
                    if (CheckBox4.Checked)
                    {
                        
                            var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderByDescending(orderByCas).
                            Select(r => new {r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis , r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    else
                    {
                        var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderBy(orderByCas).
                            Select(r => new { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis, r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    break;
                case "Body":
                    orderByBody = Expression.Lambda<Func<RiesenieDB, double>>(Expression.Property(parameter, RadioButtonList1.SelectedValue), parameter);
                    if (CheckBox4.Checked)
                    {
                        
                            var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderByDescending(orderByBody).
                            Select(r => new {r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis , r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    else
                    {
                        var query = databaza.RiesenieDBs.
                            Where(r => r.EtapaId.ToString() == this.DropDownList2.SelectedValue && r.Opravene == this.CheckBox5.Checked && r.Neskoro == this.CheckBox6.Checked).OrderBy(orderByBody).
                            Select(r => new { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Cas, r.Popis, r.Uzamknute, r.Opravene, r.Body, r.Opravil, OpFirst = r.aspnet_User1.FirstName, OpLast = r.aspnet_User1.LastName, r.RiesenieId, r.Subor, r.Etapa.Deadline, r.Cesta });
                        if (query.Count() > 0)
                        {
                            riesenieDiv.Visible = true;
                            Label7.Text = deadlineText;
                            Label5.Text = query.First().Deadline.ToString();
                            Label8.Text = blank;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                        else
                        {
                            Label8.Text = noresult;
                            DataList1.DataSource = query;
                            DataList1.DataBind();
                        }
                    }
                    break;
                // An unknown sort value leaves the list unbound, and the labels stay as cleared
                // above.
                default:
                    break;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the lists. On postbacks the dropdowns and the list keep
            // their state, and the control event handlers rebind as needed.
            if (!this.Page.IsPostBack)
            {
                DropDownList1_SelectedIndexChanged(sender, e);
            }
        }
        /// <summary>
        /// Setting EditItemIndex alone does not switch the row to its edit template; the list has
        /// to be rebound, which load_data does.
        /// </summary>
        protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
        {
            this.DataList1.EditItemIndex = e.Item.ItemIndex;
            load_data();
        }

        protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
        {
            // -1 means no item is in edit mode, so every row goes back to its normal template on
            // the rebind.
            this.DataList1.EditItemIndex = -1;
            load_data();
        }

        protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
        {
            DBClassDataContext databaza = new DBClassDataContext();
            // DataKeys is indexed by the row's position in the list and holds that row's key,
            // which is compared with RiesenieId as a string. First() throws if the record is no
            // longer there.
            string riesenieid = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            var riesenie = databaza.RiesenieDBs.Where(r => r.RiesenieId.ToString() == riesenieid).First();

            databaza.RiesenieDBs.DeleteOnSubmit(riesenie);
            databaza.SubmitChanges();

            // Edit mode is cleared before rebinding, because the deleted row's index could now
            // point at a different record.
            this.DataList1.EditItemIndex = -1;
            load_data();

        }

        protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
        {
            // The validator lives inside the edited item's template, so it is found in that item
            // and run by hand before anything is saved. Invalid input leaves the row in edit mode
            // with nothing saved.
            CompareValidator validator = (CompareValidator)e.Item.FindControl("CompareValidator1");
            validator.Validate();
            if (validator.IsValid)
            {

                string riesenieid = DataList1.DataKeys[e.Item.ItemIndex].ToString();

                // The student's user name is read from the row's label, not from the database, and
                // is later used to find that student's totals.
                string userName = ((Label)e.Item.FindControl("UserNameLabel")).Text;
                string newpoints = ((TextBox)e.Item.FindControl("TextBox1")).Text;
                bool lock1 = ((CheckBox)e.Item.FindControl("CheckBox1")).Checked;

                DBClassDataContext databaza = new DBClassDataContext();

                var riesenie = databaza.RiesenieDBs.Where(r => r.RiesenieId.ToString() == riesenieid).First();
                riesenie.Body = Convert.ToDouble(newpoints);
                riesenie.Uzamknute = lock1;
                // The current signed-in user is recorded as the grader, and the record is marked
                // graded whatever its flag was before.
                riesenie.Opravil = User.Identity.Name;
                riesenie.Opravene = true;

                // The grade is saved before the total is recomputed, so the query below reads the
                // new value.
                databaza.SubmitChanges();

                // The total spans every stage of the subject selected in DropDownList1, not just
                // the current stage, and ignores the graded and late flags.
                var riesenia = databaza.RiesenieDBs.Where(r => r.UserName == userName && r.Etapa.PredmetId.ToString() == this.DropDownList1.SelectedValue);

                double body = 0;
                // Adds up every matching row, e.g. stage points of 4.5, 3 and 0 give a total of
                // 7.5. With no rows the total stays 0.
                foreach (RiesenieDB item in riesenia)
                {
                    body = body + item.Body;
                }

                // First() throws if the student has no enrollment row for this subject, and in
                // that case the new total is not saved.
                var studentPredmet = databaza.StudentPredmets.Where(r => r.UserName == userName && r.PredmetId.ToString() == this.DropDownList1.SelectedValue).First();

                studentPredmet.Body = body;

                // The second save writes only the subject total; the solution record was already
                // saved above.
                databaza.SubmitChanges();

                this.DataList1.EditItemIndex = -1;

                load_data();
            }
        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.load_data();
        }

        /// <summary>
        /// Loads the stages of the selected subject into DropDownList2 and then, through the stage
        /// handler, the solutions of the first stage.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DBClassDataContext databaza = new DBClassDataContext();

            var query = from r in databaza.Etapas 
                        where r.PredmetId.ToString() == this.DropDownList1.SelectedValue
                        select r;
            // The deadline text is cleared here because the else branch below never calls
            // load_data, which would otherwise reset it.
            Label5.Text = " ";
            if (query.Count() > 0)
            {
                Label6.Text = "Vyberte si etapu:";

                DropDownList2.Visible = true;

                // Each stage shows its Nazov and carries its EtapaId as the value, which load_data
                // later compares with the solution's EtapaId.
                DropDownList2.DataSource = query;
                DropDownList2.DataTextField = "Nazov";
                DropDownList2.DataValueField = "EtapaId";
                DropDownList2.DataBind();

                etapaDiv.Visible = true;

                // After DataBind the first stage is selected, so calling the stage handler
                // directly shows that stage's solutions without waiting for a user choice.
                this.DropDownList2_SelectedIndexChanged(sender, e);
            }
            else
            {
                // With no stages, the stage selector and its area are hidden, but the solution
                // list is not rebound here.
                Label6.Text = "Zatiaľ neexistujú etapy pre tento predmet";
                DropDownList2.Visible = false;
                etapaDiv.Visible = false;
            }

            
        }



        /// <summary>
        /// The DataList raises this event for every item command, so the check on the "down" name
        /// keeps it from acting on edit, update, delete or cancel.
        /// </summary>
        protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "down")
            {
                // The command argument carries the RiesenieId of the clicked row, and it is
                // matched as a string like the other lookups.
                string id = e.CommandArgument.ToString();

                DBClassDataContext databaza = new DBClassDataContext();
                RiesenieDB file = databaza.RiesenieDBs.Where(r => r.RiesenieId.ToString() == id).First();

                // Cesta is treated as an application-relative virtual path and mapped to a
                // physical file on the server.
                string filepath = MapPath(file.Cesta);
                string filename = file.Subor;
                string type = file.ContentType;

                // The filename* form with a UTF-8 percent-encoded value lets names with non-ASCII
                // characters reach the browser intact, and "attachment" asks the browser to save
                // the file rather than display it.
                Response.AppendHeader("content-disposition", "attachment; filename*=UTF-8''" + Uri.EscapeDataString(filename));
                Response.ContentType = type;
                Response.WriteFile(filepath);
                // Response.End stops the page at this point, so no page markup is added after the
                // file bytes.
                Response.End();
            }
        }
    }
}
