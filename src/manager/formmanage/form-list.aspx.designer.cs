namespace Identifying.manager.formmanage
{
    public partial class form
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox tb_startY;
        protected global::System.Web.UI.WebControls.TextBox tb_startM;
        protected global::System.Web.UI.WebControls.TextBox tb_startD;
        protected global::System.Web.UI.WebControls.TextBox tb_endY;
        protected global::System.Web.UI.WebControls.TextBox tb_endM;
        protected global::System.Web.UI.WebControls.TextBox tb_endD;
        protected global::System.Web.UI.WebControls.CheckBox cb_form;
        protected global::System.Web.UI.WebControls.Button bt_search;
        protected global::System.Web.UI.WebControls.Button bt_back;
        protected global::System.Web.UI.WebControls.Repeater repeater_formlist;
        protected global::System.Web.UI.WebControls.Label lb_DataCount;
        protected global::System.Web.UI.WebControls.Label lb_PageNow;
        protected global::System.Web.UI.WebControls.Label lb_PageCount;
        protected global::System.Web.UI.WebControls.HyperLink linkFirst;
        protected global::System.Web.UI.WebControls.HyperLink linkP;
        protected global::System.Web.UI.WebControls.HyperLink linkN;
        protected global::System.Web.UI.WebControls.HyperLink linkLast;
    }
}
