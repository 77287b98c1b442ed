/*
 * Code-behind for a layouts page with an empty load handler; its controls are declared in the
 * designer file.
 */
namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    using System;
    using System.Web.UI.WebControls;
    using Microsoft.SharePoint.WebControls;

    public partial class ListCreationPage : LayoutsPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
