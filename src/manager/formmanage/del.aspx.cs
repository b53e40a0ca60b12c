/*
 * Action page with no visible content of its own. For a head session whose token matches the token
 * query parameter, it deletes either a code record (fCode) or a user (uName). It then writes a
 * script that alerts and sends the browser back to the matching list page. When both parameters
 * are given, fCode wins; when neither is given, nothing is deleted.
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
namespace Identifying.manager.formmanage
{
    public partial class del : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Links to this page must carry the token issued at head login; string != compares
            // values, so a token from another session redirects to the login page.
            if (Session["userName"] == null || !Constants.LOGIN_HEAD.Equals(Session["uPower"]) || (string)Session["token"] != Request.QueryString["token"])
            {
                Response.Redirect("../../index.aspx");
            }
            else
            {
                // Request.Params includes the query string and form fields, so either can supply
                // fCode or uName.
                if (Request.Params["fCode"] != null)
                {
                    try
                    {
                        // delForm returns an affected-row count; 0 means no row matched the code.
                        if (ConnectionController.delForm(Request.Params["fCode"]) > 0)
                        {
                            Response.Write("<Script Language=JavaScript>alert('删除成功！');location.href='form-list.aspx';</Script>");
                        }
                        else
                        {
                            Response.Write("<Script Language=JavaScript>alert('删除失败！');location.href='form-list.aspx';</Script>");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are swallowed here, unlike on the form pages, so the script
                        // always navigates back to the list.
                        Response.Write("<Script Language=JavaScript>alert('错误！');location.href='form-list.aspx';</Script>");
                    }
                    
                }
                else if (Request.Params["uName"] != null)
                {
                    try
                    {
                        if (ConnectionController.delUser(Request.Params["uName"]) > 0)
                        {
                            // The path goes up one folder because this page lives in formmanage
                            // while usermanager.aspx sits in manager.
                            Response.Write("<Script Language=JavaScript>alert('删除成功！');location.href='../usermanager.aspx';</Script>");
                        }
                        else
                        {
                            Response.Write("<Script Language=JavaScript>alert('删除失败！');location.href='../usermanager.aspx';</Script>");
                        }
                    }
                    catch (Exception ex)
                    {
                        Response.Write("<Script Language=JavaScript>alert('错误！');location.href='../usermanager.aspx';</Script>");
                    }
                }
            }
        }
    }
}
