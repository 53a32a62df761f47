/*
 * Shows the students enrolled in the course picked in DropDownList1 as a sortable list. On the
 * first request Page_Load calls the same handler the dropdown fires, so both paths share one query
 * builder. The handler reads three controls: RadioButtonList1 picks the sort column, CheckBox4
 * reverses the order and CheckBox5 filters on Potvrdene. Each branch builds a LINQ query, projects
 * the same six fields and binds the result straight to ListView1.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq.Expressions;

namespace ObraLio.MemberPages.TeacherPages {
    public partial class PrehladStudentov : System.Web.UI.Page {
        #region Metody pre event (Page_load, krok1, krok2, buttony,...)

        protected void Page_Load (object sender, EventArgs e) {
            // Only the first request binds here; on postback the ListView rebuilds its rows from
            // view state until a handler rebinds it.
            if (!Page.IsPostBack) {
                DropDownList1_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch on every call. The queries are deferred, so the database
        /// is read only when DataBind enumerates them. If no option in RadioButtonList1 matches one
        /// of the three cases, for example when none is selected, nothing is bound and ListView1
        /// keeps what it showed before.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged (object sender, EventArgs e) {
            DBClassDataContext dbContext = new DBClassDataContext();
            // The Username and Body lambdas below must both be built on this one parameter
            // instance, because a lambda body can only refer to its own parameter object.
            var parameter = Expression.Parameter(typeof(StudentPredmet), "r");
            Expression<Func<StudentPredmet, object>> orderByUserName;
            Expression<Func<StudentPredmet, double>> orderByBody;

            switch ( RadioButtonList1.SelectedValue ) {
                case "Username":
                    // Finds the property named by the selected value on StudentPredmet. A string
                    // is a reference type, so it fits the object-typed lambda without a conversion
                    // node.
                    MemberExpression sortKeyUserName = Expression.Property(parameter, RadioButtonList1.SelectedValue);
                    orderByUserName = Expression.Lambda<Func<StudentPredmet, object>>
                        (sortKeyUserName, parameter);

                    if ( CheckBox4.Checked ) {
                        // Keeps rows whose PredmetId, as text, equals the dropdown's value and
                        // whose Potvrdene is not equal to CheckBox5.Checked, so a checked box
                        // drops every row with Potvrdene true.
                        var sortedPredmety = dbContext.StudentPredmets
                            .Where(r => r.PredmetId.ToString() == DropDownList1.SelectedValue && r.Potvrdene != CheckBox5.Checked)
                            .OrderByDescending(orderByUserName)
                            .Select(r => new
                            { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Body, r.PredmetStudentId, r.ZasielanieEmail });
                        // DataSourceID must be cleared before DataSource is assigned, because a
                        // ListView with both set throws when it binds. This detaches any data
                        // source named by ID.
                        ListView1.DataSourceID = null;
                        ListView1.DataSource = sortedPredmety;
                        ListView1.DataBind();
                    }
                    else {
                        var sortedPredmety = dbContext.StudentPredmets
                            .Where(r => r.PredmetId.ToString() == DropDownList1.SelectedValue && r.Potvrdene != CheckBox5.Checked)
                            .OrderBy(orderByUserName)
                            .Select(r => new
                                { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Body, r.PredmetStudentId, r.ZasielanieEmail });
                        ListView1.DataSourceID = null;
                        ListView1.DataSource = sortedPredmety;
                        ListView1.DataBind();
                    }
                    break;
                case "LastName":
                    // LastName lives on the related aspnet_User row, so it is sorted with a typed
                    // lambda through that navigation property rather than with a property looked
                    // up by name.
                    if ( CheckBox4.Checked ) {
                        var sortedPredmety = dbContext.StudentPredmets
                            .Where(r => r.PredmetId.ToString() == DropDownList1.SelectedValue && r.Potvrdene != CheckBox5.Checked)
                            .OrderByDescending(r => r.aspnet_User.LastName)
                            .Select(r => new
                                { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Body, r.PredmetStudentId, r.ZasielanieEmail });
                        ListView1.DataSourceID = null;
                        ListView1.DataSource = sortedPredmety;
                        ListView1.DataBind();
                    }
                    else {
                        var sortedPredmety = dbContext.StudentPredmets
                            .Where(r => r.PredmetId.ToString() == DropDownList1.SelectedValue && r.Potvrdene != CheckBox5.Checked)
                            .OrderBy(r => r.aspnet_User.LastName)
                            .Select(r => new
                                { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Body, r.PredmetStudentId, r.ZasielanieEmail });
                        ListView1.DataSourceID = null;
                        ListView1.DataSource = sortedPredmety;
                        ListView1.DataBind();
                    }
                    break;
                case "Body":
                    MemberExpression sortKeyBody = Expression.Property(parameter, RadioButtonList1.SelectedValue);
                    // Expression.Lambda needs Body's type to be exactly double. A value type is
                    // not reference-assignable to object, which is why Body gets its own
                    // double-typed key instead of reusing the object form.
                    orderByBody = Expression.Lambda<Func<StudentPredmet, double>>
                            (sortKeyBody, parameter);

                    // When checked, the highest Body comes first, for example 9.5 before 7.0.
                    if ( CheckBox4.Checked ) {
                        var sortedPredmety = dbContext.StudentPredmets
                            .Where(r => r.PredmetId.ToString() == DropDownList1.SelectedValue && r.Potvrdene != CheckBox5.Checked)
                            .OrderByDescending(orderByBody)
                            .Select(r => new
                                { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Body, r.PredmetStudentId, r.ZasielanieEmail });
                        ListView1.DataSourceID = null;
                        ListView1.DataSource = sortedPredmety;
                        ListView1.DataBind();
                    }
                    else {
                        var sortedPredmety = dbContext.StudentPredmets
                            .Where(r => r.PredmetId.ToString() == DropDownList1.SelectedValue && r.Potvrdene != CheckBox5.Checked)
                            .OrderBy(orderByBody)
                            .Select(r => new
                                { r.UserName, r.aspnet_User.FirstName, r.aspnet_User.LastName, r.Body, r.PredmetStudentId, r.ZasielanieEmail });
                        ListView1.DataSourceID = null;
                        ListView1.DataSource = sortedPredmety;
                        ListView1.DataBind();
                    }
                    break;
            }
        }
        #endregion Metody pre event (Page_load, krok1, krok2, buttony,...)
    }
}
