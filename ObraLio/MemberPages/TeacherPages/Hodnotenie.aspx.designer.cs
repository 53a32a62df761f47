namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Hodnotenie
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink7;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink4;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink5;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink6;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink8;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink9;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink10;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl etapaDiv;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;

        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource2;

        protected global::System.Web.UI.WebControls.Label Label8;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox4;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox5;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox6;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl riesenieDiv;

        protected global::System.Web.UI.WebControls.DataList DataList1;
    }
}
