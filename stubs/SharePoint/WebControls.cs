// Stand-in for SharePoint's server controls (Microsoft.SharePoint.dll): plain ASP.NET controls
// under the names that the pages declare, so the pages run on ASP.NET without SharePoint.
namespace Microsoft.SharePoint.WebControls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>Base of the application pages under _layouts: an ASP.NET page.</summary>
    public class LayoutsPageBase : Page
    {
    }

    public class SPGridView : GridView
    {
    }

    public class InputFormTextBox : TextBox
    {
    }

    /// <summary>Renders its Text HTML-encoded.</summary>
    public class EncodedLiteral : Literal
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode(Text));
        }
    }

    /// <summary>Renders the hidden request digest field with a new token and its time.</summary>
    public class FormDigest : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, "__REQUESTDIGEST");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Guid.NewGuid().ToString("N") + "," + DateTime.UtcNow.ToString("R"));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}

namespace Microsoft.SharePoint.Utilities
{
    using System.Web;

    public static class SPHttpUtility
    {
        public static string HtmlEncode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }
    }
}
