/*
 * Add-or-edit form for users, open only to head-level sessions. When a uName query parameter is
 * present, the first load fetches that user, fills the fields and disables the name box; that
 * disabled state is what makes bt_ok edit instead of add. A successful edit clears the fields and
 * re-enables the box, so the next submit adds a new user even though uName is still in the URL.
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
    public partial class adduser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Session["uPower"] holds the boxed int stored at login, so Equals is true only for a
            // session whose power matches LOGIN_HEAD; a missing value also redirects.
            if (Session["userName"] == null || !Constants.LOGIN_HEAD.Equals(Session["uPower"]))
            {
                Response.Redirect("../index.aspx");
            }
            else
            {
                if (Request["uName"] != null)
                {
                    // Filling only on the first load keeps postbacks from overwriting edits the
                    // user has typed, which view state carries back.
                    if (!IsPostBack)
                    {
                        try
                        {
                            this.tb_uName.Enabled = false;
                            // The dictionary must contain the keys uName, uPass and uSName; a
                            // missing key throws, shows the alert and is rethrown.
                            System.Collections.Generic.Dictionary<string, string> userInfo = ConnectionController.searchUser(Request["uName"]);
                            fill(userInfo["uName"], userInfo["uPass"], userInfo["uSName"]);
                        }
                        catch (Exception ex)
                        {
                            Response.Write("<script>alert('错误!')</script>");
                            // Rethrowing makes the request still fail after the alert script has
                            // been written.
                            throw;
                        }
                       
                    }
                }
                else
                {
                    this.tb_uName.Enabled = true;
                }
            }
           
        }

        private void fill(string name, string pass, string sName)
        {
            this.tb_uName.Text = name;
            this.tb_uPass.Text = pass;
            this.tb_uSName.Text = sName;
        }

        protected void bt_re_Click(object sender, EventArgs e)
        {
            clear();  
        }

        protected void bt_ok_Click(object sender, EventArgs e)
        {
            // Page.IsValid reflects the three RequiredFieldValidators, so an empty field never
            // reaches the database.
            if (!Page.IsValid) return;
            // Enabled is kept in view state: it is false only after an edit load, and true after
            // an add load or a successful edit.
            if (this.tb_uName.Enabled)
            {
                addUser();
            }
            else
            {
                alterUser(this.tb_uName.Text,this.tb_uPass.Text,this.tb_uSName.Text);
            }
            
        }
        //修改用户信息
        private void alterUser(string name, string pass, string sName)
        {
            try
            {
                // alterUser reports success as a bool; on true the form goes back to add mode by
                // clearing the fields and enabling the name box.
                if (ConnectionController.alterUser(name, pass, sName))
                {
                    Response.Write("<script>alert('操作成功!')</script>");
                    this.clear();
                    this.tb_uName.Enabled = true;
                }
                else
                {
                    Response.Write("<script>alert('操作失败!')</script>");
                }    
               }
            catch (Exception ex)
            {
                Response.Write("<script>alert('错误!')</script>");
                throw;
            }    
        }
        //添加用户
        private void addUser()
        {
            try
            {
                // A true result means the name is free; a false result leads to the name-taken
                // alert, and no insert is tried.
                if (ConnectionController.checkUName(this.tb_uName.Text))
                {
                    // insertUser returns an affected-row count, so 0 is reported as a failure.
                    if (ConnectionController.insertUser(this.tb_uName.Text, this.tb_uPass.Text, this.tb_uSName.Text) > 0)
                    {
                        Response.Write("<script>alert('操作成功!')</script>");
                        this.clear();
                    }
                    else
                    {
                        Response.Write("<script>alert('操作失败!')</script>");
                    }
                }
                else
                {
                    Response.Write("<script>alert('当前用户名已被使用!')</script>");
                }
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('错误!')</script>");
                throw;
            }
        }
        //清空
        private void clear()
        {
            this.tb_uName.Text = "";
            this.tb_uPass.Text = "";
            this.tb_uSName.Text = "";
        }       
    }
}
