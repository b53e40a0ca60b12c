namespace Identifying.manager
{
    public partial class left_local
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
