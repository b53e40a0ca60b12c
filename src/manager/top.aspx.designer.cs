namespace Identifying.manager
{
    public partial class top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lb_date;
        protected global::System.Web.UI.WebControls.Label lb_opera;
    }
}
