namespace Identifying
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm loginForm;
        protected global::System.Web.UI.WebControls.TextBox tb_UserName;
        protected global::System.Web.UI.WebControls.TextBox tb_PassWord;
        protected global::System.Web.UI.WebControls.Button btn_ok;
        protected global::System.Web.UI.WebControls.Button bt_del;
    }
}
