namespace Identifying.manager.formmanage
{
    public partial class search
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox tb_fCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lb_fName;
        protected global::System.Web.UI.WebControls.Label lb_fPrice;
        protected global::System.Web.UI.WebControls.Label lb_fCName;
        protected global::System.Web.UI.WebControls.Label lb_fCPhone;
        protected global::System.Web.UI.WebControls.Label lb_fAddDate;
        protected global::System.Web.UI.WebControls.Label lb_fState;
        protected global::System.Web.UI.WebControls.Label lb_fInvalidDate;
        protected global::System.Web.UI.WebControls.Label lb_fLocal;
        protected global::System.Web.UI.WebControls.Button bt_search;
        protected global::System.Web.UI.WebControls.Button bt_use;
    }
}
