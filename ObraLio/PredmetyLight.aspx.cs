/*
 * Page_Load does nothing, so any data this page shows comes from its declared controls, such as
 * its two LinqDataSource instances.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

namespace ObraLio
{
    public partial class PredmetyLight : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
