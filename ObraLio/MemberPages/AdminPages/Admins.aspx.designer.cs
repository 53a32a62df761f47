namespace ObraLio.MemberPages.AdminPages
{
    public partial class Admins
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList5;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton5;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList4;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;
    }
}
