/*
 * Lets any signed-in user change their own password. The validators first check the three fields,
 * then checkPass confirms the old password for the session user, and only then does editPass write
 * the new one. The fields are cleared only when the change succeeds.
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
    public partial class editpass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the login is checked, not the power level, so head and local users both reach
            // this page.
            if (Session["userName"] == null)
            {
                Response.Redirect("../index.aspx");
            }
        }

        protected void bt_re_Click(object sender, EventArgs e)
        {
            clear();
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void clear()
        {
            this.tb_newpass.Text = "";
            this.tb_oldpass.Text = "";
            this.tb_repass.Text = "";
        }
        //确定修改
        protected void bt_ok_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid) return;
            try
            {
                // Page_Load redirects when userName is null, so ToString here runs only for a
                // logged-in session.
                if (ConnectionController.checkPass(Session["userName"].ToString(), this.tb_oldpass.Text))
                {
                    // editPass returns a bool; on false the typed values stay so the user can
                    // retry.
                    if (ConnectionController.editPass(Session["userName"].ToString(), this.tb_newpass.Text)){
                        Response.Write("<script>alert('修改成功!')</script>");
                        this.clear();
                    }
                    else
                    {
                        Response.Write("<script>alert('修改失败!')</script>");
                    }
               }
                else
                {
                    Response.Write("<script>alert('旧密码于原密码不相同!')</script>");
                }
            
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('错误!')</script>");
                // The alert is written first, then the exception propagates so the request still
                // fails.
                throw;
            }
        }
    }
}
