namespace ObraLio
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LoginStatus LoginStatus1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;

        protected global::System.Web.UI.WebControls.LoginView LoginView1;
    }
}
