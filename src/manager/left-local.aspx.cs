/*
 * Local-side menu frame whose code-behind only returns a visitor without a Session user name to
 * the login page one folder up.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
using Identifying.tools;
namespace Identifying.manager
{
    public partial class left_local : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the login is checked, so a head-level session can also load this page.
            if (Session["userName"] == null)
            {
                Response.Redirect("../index.aspx");
            }
        }
    }
}
