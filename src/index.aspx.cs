/*
 * Login page: it checks that both text boxes are filled, asks ConnectionController.login for a
 * power code, and for the head or local code stores the user name, sName and power in Session
 * before redirecting to the matching manager page. A request carrying flag=exit clears the Session
 * keys that the manager pages read, and that is how logging out works. Only the head branch issues
 * a Session token, which del.aspx later compares with its own query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Identifying.tools;

namespace Identifying
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Request["flag"] looks in the query string, form, cookies and server variables; any
            // value other than exactly "exit" leaves the session as it is.
            string flag = Request["flag"];
            if (flag != null && flag.Equals("exit"))
            {
                Session["userName"] = null;
                Session["start"] = null;
                Session["end"] = null;
                Session["isCheck"] = null;
                Session["sName"] = null;
                Session["uPower"] = null;
                Session["token"] = null;
            }
        }
        //清空
        protected void bt_del_Click(object sender, EventArgs e)
        {
            this.tb_UserName.Text = "";
            this.tb_PassWord.Text = "";
        }
        //登录
        protected void btn_ok_Click(object sender, EventArgs e)
        {
            // The empty-field checks return before any database call, and the alert script is
            // written into the response ahead of the page markup.
            if (this.tb_UserName.Text == "")
            {
                Response.Write("<script>alert('请输入用户名!')</script>");
                this.tb_UserName.Focus();
                return;
            }
            if (this.tb_PassWord.Text == "")
            {
                Response.Write("<script>alert('请输入密码!')</script>");
                this.tb_PassWord.Focus();
                return;
            }
            try
            {
                // Any power code other than the two constants counts as a failed login, and an
                // exception from the call is reported as a connection error.
                int power = ConnectionController.login(this.tb_UserName.Text, this.tb_PassWord.Text);
                if (power == Constants.LOGIN_HEAD)
                {
                    Session["userName"] = this.tb_UserName.Text;
                    Session["sName"] = ConnectionController.getSName(this.tb_UserName.Text);
                    Session["uPower"] = power;
                    // The "N" format gives 32 hex digits with no hyphens, so the token can go
                    // straight into a query string.
                    Session["token"] = Guid.NewGuid().ToString("N");
                    Response.Redirect("manager/manager-head.aspx");
                }
                else if (power == Constants.LOGIN_LOCAL)
                {
                    Session["userName"] = this.tb_UserName.Text;
                    Session["sName"] = ConnectionController.getSName(this.tb_UserName.Text);
                    Session["uPower"] = power;
                    Response.Redirect("manager/manager-local.aspx");
                }
                else
                {
                    Response.Write("<script>alert('登录失败!')</script>");
                }
            }
            catch (Exception)
            {
                Response.Write("<script>alert('网络链接异常!')</script>");
            }
        }
    }
}
