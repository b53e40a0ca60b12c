/*
 * Head-only form that creates a new code record. The five RequiredFieldValidators gate the submit,
 * checkCode confirms the code is not already stored, and insertForm writes the row and returns the
 * affected-row count. Cancel and a successful insert both empty all five boxes.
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
    public partial class add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["userName"] == null || !Constants.LOGIN_HEAD.Equals(Session["uPower"]))
            {
                Response.Redirect("../../index.aspx");
            }
        }
        //取消按钮
        protected void bt_re_Click(object sender, EventArgs e)
        {
            clear();
        }
        //确认添加
        protected void bt_ok_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid) return;
            try
            {
                // A true result means the code is available; otherwise the code-already-used alert
                // is shown and nothing is inserted.
                if (ConnectionController.checkCode(this.tb_fCode.Text))
                {
                    // Price and phone are passed as raw text; any conversion or format check is
                    // left to insertForm.
                    if (ConnectionController.insertForm(this.tb_fCode.Text, this.tb_fName.Text, this.tb_fPrice.Text, this.tb_fCName.Text, this.tb_fCPhone.Text) > 0)
                    {
                        Response.Write("<script>alert('添加成功!')</script>");
                        this.clear();
                    }
                    else
                    {
                        Response.Write("<script>alert('添加失败!')</script>");
                    }
                }
                else
                {
                    Response.Write("<script>alert('当前验证码已被使用!')</script>");
                }
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('添加失败!')</script>");
                // A failure shows the same alert as a zero-row insert, then the exception is
                // rethrown.
                throw;
            }
        }
        //清空
        private void clear()
        {
            this.tb_fCName.Text="";
            this.tb_fCode.Text="";
            this.tb_fCPhone.Text = "";
            this.tb_fName.Text = "";
            this.tb_fPrice.Text = "";
        }
    }
}
