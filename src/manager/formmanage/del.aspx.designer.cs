namespace Identifying.manager.formmanage
{
    public partial class del
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
