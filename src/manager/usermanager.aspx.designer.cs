namespace Identifying.manager
{
    public partial class usermanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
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
