namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    
    
    public partial class UsingLINQQuery
    {
        
        protected global::System.Web.UI.UpdateProgress updProgress;
        
        
        protected global::System.Web.UI.UpdatePanel updMain;
        
        
        protected global::System.Web.UI.WebControls.Button btnLINQQuery;
        
        
        protected global::System.Web.UI.WebControls.Label lblLists;
    }
}
