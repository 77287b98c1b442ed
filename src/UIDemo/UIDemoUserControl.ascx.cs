/*
 * Code-behind for the user control that UIDemo loads; its load handler is empty, so any content
 * comes from markup.
 */
namespace ClientOMUIActions.UIDemo
{
    using System;
    using Microsoft.SharePoint;
    using System.Web.UI;
    using Microsoft.SharePoint.WebControls;
    using System.Web.UI.WebControls;

    public partial class UIDemoUserControl : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
