/*
 * Head-only paged list of all code records, optionally filtered by an fInvalidDate range and by a
 * checkbox that limits rows to used codes. The range is kept in Session["start"] and
 * Session["end"] as quoted yyyy-MM-dd strings, and the checkbox state in Session["isCheck"].
 * initPage rebuilds the query and the date boxes from that state on every call, and
 * ConnectionController.pageRepeater does the paging and binding. The back button clears all three
 * keys.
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
    public partial class form : System.Web.UI.Page
    {
        /// <summary>
        /// This initial value is the unfiltered query; initPage overwrites it on each call.
        /// </summary>
        private string sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Session["uPower"] is the boxed int from login, so only a session matching LOGIN_HEAD
            // gets past this check.
            if (Session["userName"] == null || !Constants.LOGIN_HEAD.Equals(Session["uPower"]))
            {
                Response.Redirect("../../index.aspx");
            }
            else if (!IsPostBack)
            {
                // Postbacks skip this call because the search and back handlers call initPage
                // themselves.
                initPage();
            }
        }
        //搜索按钮
        protected void bt_search_Click(object sender, EventArgs e)
        {
            string start = this.tb_startY.Text + "-" + this.tb_startM.Text + "-" + this.tb_startD.Text;
            string end = this.tb_endY.Text + "-" + this.tb_endM.Text + "-" + this.tb_endD.Text;
            // checkDate runs first so a valid new range is already stored before initPage reads
            // it; on a parse error it also drops the used-only flag.
            checkDate(start, end);
            initPage();
        }

        protected void bt_back_Click(object sender, EventArgs e)
        {
            sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo";
            // Unchecking the box and nulling isCheck together keeps the UI and the stored filter
            // in step.
            this.cb_form.Checked = false;
            HttpContext.Current.Session["isCheck"] =null;
            HttpContext.Current.Session["start"] = null;
            HttpContext.Current.Session["end"] = null;
            this.tb_startY.Text = "";
            this.tb_startM.Text = "";
            this.tb_startD.Text = "";
            this.tb_endY.Text = "";
            this.tb_endM.Text = "";
            this.tb_endD.Text = "";
            initPage();
        }
        //初始化页面
        private void initPage()
        {
            try
            {             
                int page = 1;
                if (Request.Params["Page"] != null)
                {
                    if (!(Request.Params["Page"].Equals("last")))
                    {
                        // "last" becomes -1 for pageRepeater to resolve; a non-numeric value
                        // throws and lands in the catch below.
                        page = Convert.ToInt32(Request.Params["Page"]);
                    }
                    else {
                        page = -1;
                    }
                }
                if (Session["start"] != null)
                {
                    // Substring(1, LastIndexOf("'") - 1) removes the surrounding quotes: for a
                    // 12-character stored value it takes the 10 characters starting at index 1.
                    DateTime start = Convert.ToDateTime(Session["start"].ToString().Substring(1, Session["start"].ToString().LastIndexOf("'") - 1));
                    DateTime end = Convert.ToDateTime(Session["end"].ToString().Substring(1, Session["end"].ToString().LastIndexOf("'") - 1));
                    this.tb_startY.Text =start.Year.ToString();
                    this.tb_startM.Text = start.Month.ToString();
                    this.tb_startD.Text =start.Day.ToString();
                    this.tb_endY.Text = end.Year.ToString();
                    this.tb_endM.Text = end.Month.ToString();
                    this.tb_endD.Text = end.Day.ToString();
                    // The used-only flag is applied only when a date range exists; with no range
                    // the checkbox has no effect on the query.
                    if (Session["isCheck"] != null)
                    {
                        this.cb_form.Checked = true;
                        // The fState literal must match the stored text exactly, the same text
                        // that marks a code as used.
                        sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo where fState='已使用' and fInvalidDate between " + Session["start"].ToString() + " and " + Session["end"].ToString();
                    }
                    else
                    {
                        this.cb_form.Checked = false;
                        sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo where  fInvalidDate between " + Session["start"].ToString() + " and " + Session["end"].ToString();
                    }
                }
                else
                {
                    sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo";
                }
                ConnectionController.pageRepeater(repeater_formlist, page, this.lb_DataCount, this.lb_PageCount, linkFirst, linkLast, linkP, linkN, Request.Path, lb_PageNow, sqlCmd);
            }
            catch (Exception ex)
            {
                // Unlike the local list, the exception is not rethrown, so the page still renders
                // with only the alert.
                Response.Write("<script>alert('初始化数据失败!')</script>");
            }
        }
//日期检测
        private void checkDate(string start,string end)
        {
            try
            {
                DateTime StartTime = Convert.ToDateTime(start);
                DateTime EndTime = Convert.ToDateTime(end);
                // Equal dates give 0 and pass as a one-day range; a later start keeps the previous
                // Session range unchanged.
                if ((EndTime - StartTime).Days < 0)
                {
                    Response.Write("<script>alert('开始时间大于结束时间!')</script>");
                }
                else
                {
                    // The quotes added here are the ones initPage strips again and the SQL text
                    // relies on.
                    start = "'" + StartTime.ToString("yyyy-MM-dd") + "'";
                    end = "'" + EndTime.ToString("yyyy-MM-dd") + "'";
                            Session["start"] = start;
                            Session["end"] = end;            
                }
            }
            catch (Exception ex)
            {
                Session["start"] = null;
                Session["end"] = null;
                Session["isCheck"] = null;
                Response.Write("<script>alert('日期格式不正确!')</script>");
            }
        }
        //记录是否是使用过的团购码
        protected void cb_form_CheckedChanged(object sender, EventArgs e)
        {
            // On a postback that also clicks a button, ASP.NET raises change events before the
            // click event, so isCheck is updated before bt_search or bt_back reads it.
            if(!this.cb_form.Checked){
                this.cb_form.Checked = false;
                Session["isCheck"] = null;
            }else{
                this.cb_form.Checked = true;
                // Any non-null value turns the filter on; initPage checks only for null.
                Session["isCheck"] = "t";
            }
        }
    }
}
