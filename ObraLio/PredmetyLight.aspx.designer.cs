namespace ObraLio
{
    public partial class PredmetyLight
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.Label NazovLabel1;
        protected global::System.Web.UI.WebControls.Label PopisLabel2;
        protected global::System.Web.UI.WebControls.Label VeduciLabel3;
        protected global::System.Web.UI.WebControls.Label EmailLabel1;
        protected global::System.Web.UI.WebControls.DataList DataList1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource2;
    }
}
