namespace ObraLio.MemberPages
{
    public partial class Members
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink4;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Button Button2;

        protected global::System.Web.UI.WebControls.Table Table1;

        protected global::System.Web.UI.WebControls.TableRow TableRow1;

        protected global::System.Web.UI.WebControls.TableCell TableCell1;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox MenoText;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox PriezviskoText;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox EmailText;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.TextBox OdborText;

        protected global::System.Web.UI.WebControls.Button zmenUdaje;

        protected global::System.Web.UI.WebControls.Button zrusZmeny;

        protected global::System.Web.UI.WebControls.ChangePassword ChangePassword1;
    }
}
