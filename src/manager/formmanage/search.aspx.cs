/*
 * Looks up one code record and lets the user mark it as used. The first click of bt_search loads
 * the record into the labels, locks the code box and relabels the button; the next click resets
 * everything. The locked box is the mode flag. bt_use is disabled on every load and enabled only
 * when the shown record is still unused.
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
    public partial class search : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the login is checked, so head and local users both reach this page.
            if (Session["userName"] == null)
            {
                Response.Redirect("../../index.aspx");
            }
            else
            {
                // Page_Load runs before click handlers, so on each postback the button starts
                // disabled and initForm may re-enable it in the same request.
                this.bt_use.Enabled = false;
            } 
        }

        protected void bt_search_Click(object sender, EventArgs e)
        {
            // tb_fCode.Enabled is kept in view state; it is false only while a found record is on
            // display.
            if (this.tb_fCode.Enabled)
            {
                initForm();
            }
            else {
                // Back mode restores the search label, unlocks the box and blanks every label;
                // bt_use stays disabled from Page_Load.
                this.bt_search.Text = "查询";
                this.tb_fCode.Enabled = true;
                this.tb_fCode.Text="";
                this.lb_fName.Text = "";
                this.lb_fPrice.Text = "";
                this.lb_fCName.Text = "";
                this.lb_fCPhone.Text = "";
                this.lb_fAddDate.Text = "";
                this.lb_fInvalidDate.Text = "";
                this.lb_fState.Text = "";
                this.lb_fLocal.Text="";
            }
        }
 //将团购码状态改为已使用   
        protected void bt_use_Click(object sender, EventArgs e)
        {
            try
            {
                // The session sName goes along with the code; useCode returns a bool for whether
                // the state changed.
                if (ConnectionController.useCode(this.tb_fCode.Text,Session["sName"].ToString()))
                {
                    Response.Write("<script>alert('更改状态为已使用!')</script>");
                    // Reloading the record shows the new state in the labels and decides again
                    // whether bt_use is enabled.
                    initForm();
                }
                else
                {
                    Response.Write("<script>alert('修改状态失败!')</script>");
                }
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('错误!')</script>");
                throw;
            }
        }
        //初始化form
        private void initForm()
        {
            try
            {
                // search returns null when no record has this code, which leads to the not-found
                // alert with the box still editable.
                System.Collections.Generic.Dictionary<string, string> info = ConnectionController.search(this.tb_fCode.Text);
                if (info!=null)
                {
                    this.lb_fName.Text = info["fName"];
                    this.lb_fPrice.Text = info["fPrice"];
                    this.lb_fCName.Text = info["fCName"];
                    this.lb_fCPhone.Text = info["fCPhone"];
                    this.lb_fAddDate.Text = info["fAddDate"];
                    this.lb_fInvalidDate.Text = info["fInvalidDate"];
                    this.lb_fState.Text = info["fState"];
                    this.lb_fLocal.Text = info["fLocal"];
                    // The state text must match the unused value exactly; any other state leaves
                    // bt_use disabled.
                    if (info["fState"].Equals("未使用"))
                    {
                        this.bt_use.Enabled = true;
                    }
                    this.tb_fCode.Enabled = false;
                    this.bt_search.Text = "返回";
                }
                else
                {
                    Response.Write("<script>alert('没找到此团购码的团购信息!')</script>");
                }
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('错误!')</script>");
                throw;
            }
        }
    }
}
