/*
 * Head-only paged list of the userInfo rows whose uPower is 1, bound through
 * ConnectionController.pageRepeater. Unlike the form lists, it rebuilds the list on every request,
 * postbacks included.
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
    public partial class usermanager : System.Web.UI.Page
    {
        /// <summary>
        /// The query is fixed: this page has no filter, and only the page number changes between
        /// requests.
        /// </summary>
        private string sqlCmd = "select uName,uPass,uPower,uSName from userInfo where uPower=1";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["userName"] == null || !Constants.LOGIN_HEAD.Equals(Session["uPower"]))
            {
                Response.Redirect("../index.aspx");
            }
            else
            {
                // Because initPage runs on postbacks too, the repeater is rebound on each request.
                initPage();
            }
        }
//初始化页面
        private void initPage()
        {
            try
            {

                int page = 1;
                if (Request.Params["Page"] != null)
                {
                    // "last" becomes -1 for pageRepeater to resolve; a non-numeric Page value
                    // throws in ToInt32 and reaches the catch.
                    if (!(Request.Params["Page"].Equals("last")))
                    {
                        page = Convert.ToInt32(Request.Params["Page"]);
                    }
                    else
                    {
                        page = -1;
                    }
                }
                ConnectionController.pageRepeater(repeater_formlist, page, this.lb_DataCount, this.lb_PageCount, linkFirst, linkLast, linkP, linkN, Request.Path, lb_PageNow, sqlCmd);
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so the page still renders with the alert and an
                // unbound list.
                Response.Write("<script>alert('初始化数据失败!')</script>");
            }
        }
    }
}
