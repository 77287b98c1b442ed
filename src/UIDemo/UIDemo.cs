/*
 * A web part with no UI of its own; it shows a user control loaded from the control templates
 * folder.
 */
namespace ClientOMUIActions.UIDemo
{
    using System.ComponentModel;
    using System.Security.Permissions;
    using System.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Utilities;

    [ToolboxItemAttribute(false)]
    public class UIDemo : WebPart
    {
        private const string _ascxPath = @"~/_CONTROLTEMPLATES/ClientOMUIActions/ClientOMWebPart/UIDemoUserControl.ascx";

        protected override void CreateChildControls()
        {
            // LoadControl loads the .ascx at this path, and adding it to Controls makes it the web
            // part's whole content.
            Control control = Page.LoadControl(_ascxPath);
            Controls.Add(control);
        }
    }
}
