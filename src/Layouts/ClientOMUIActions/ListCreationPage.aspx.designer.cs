namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    
    
    public partial class ListCreationPage
    {
        
        protected global::Microsoft.SharePoint.WebControls.FormDigest FormDigest1;
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral111;
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral777;
        
        protected global::Microsoft.SharePoint.WebControls.InputFormTextBox TxtListName1;
        
        protected global::System.Web.UI.WebControls.PlaceHolder Placeholder111;
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral1;
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral7;
        
        protected global::Microsoft.SharePoint.WebControls.InputFormTextBox TxtListName;
        
        protected global::System.Web.UI.WebControls.PlaceHolder Placeholder1;
    }
}
