namespace ClientOMUIActions.Layouts.ClientOMUIActions
{


    public partial class AsynchronusProcessing
    {

        protected global::System.Web.UI.UpdateProgress updProgress;


        protected global::System.Web.UI.UpdatePanel updMain;


        protected global::System.Web.UI.WebControls.Button btnAsync;


        protected global::System.Web.UI.WebControls.Label lblLists;


        protected global::System.Web.UI.WebControls.Label lblListTemplates;


        protected global::System.Web.UI.WebControls.Label lblFields;


        protected global::System.Web.UI.WebControls.Label lblFolders;


        protected global::System.Web.UI.WebControls.Label lblRoles;


        protected global::System.Web.UI.WebControls.Label lblFeatures;
    }
}
