namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    
    
    public partial class UsingCAMLQuery
    {
        
        protected global::System.Web.UI.UpdateProgress updProgress;
        
        protected global::System.Web.UI.UpdatePanel updMain;
        
        protected global::System.Web.UI.WebControls.Button btnCAMLQuery;
        
        protected global::Microsoft.SharePoint.WebControls.SPGridView spGrdMain;
    }
}
