namespace Identifying.manager
{
    public partial class manager_local
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
