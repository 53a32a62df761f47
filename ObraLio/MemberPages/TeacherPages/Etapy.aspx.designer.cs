namespace ObraLio.MemberPages.TeacherPages
{
    public partial class Etapy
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
        protected global::System.Web.UI.WebControls.Table Table1;
        protected global::System.Web.UI.WebControls.TextBox NazovTextBox1;
        protected global::System.Web.UI.WebControls.TableRow TableRow1;
        protected global::System.Web.UI.WebControls.TableCell TableCell1;
        protected global::System.Web.UI.WebControls.TableCell TableCell2;
        protected global::System.Web.UI.WebControls.Calendar Calendar1;
        protected global::System.Web.UI.WebControls.TableRow TableRow2;
        protected global::System.Web.UI.WebControls.TableCell TableCell3;
        protected global::System.Web.UI.WebControls.TableCell TableCell4;
        protected global::System.Web.UI.WebControls.TextBox PopisTextBox2;
        protected global::System.Web.UI.WebControls.TableRow TableRow3;
        protected global::System.Web.UI.WebControls.TableCell TableCell5;
        protected global::System.Web.UI.WebControls.TableCell TableCell6;
        protected global::System.Web.UI.WebControls.DropDownList PredmetDropDownList1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.LinkButton CreateLinkButton1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource2;
        protected global::System.Web.UI.WebControls.DataList DataList1;
    }
}
