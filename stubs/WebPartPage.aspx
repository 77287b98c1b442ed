<%-- Stand-in for a SharePoint web part page: puts the UIDemo web part on the page and, since Mono's
     WebPart cannot render its own frame, renders the part's title and child controls itself. --%>
<%@ Page Language="C#" %>
<%@ Register TagPrefix="ClientOM" Namespace="ClientOMUIActions.UIDemo" Assembly="ClientOMUIActions" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        PartHolder.SetRenderMethodDelegate((writer, holder) =>
        {
            writer.Write("<h2>" + Server.HtmlEncode(Part.Title) + "</h2>");
            foreach (Control child in Part.Controls)
            {
                child.RenderControl(writer);
            }
        });
    }
</script>
<html>
<head><title>Web Part Page</title></head>
<body>
<form id="form1" runat="server">
    <asp:PlaceHolder ID="PartHolder" runat="server">
        <ClientOM:UIDemo ID="Part" runat="server" Title="UIDemo" />
    </asp:PlaceHolder>
</form>
</body>
</html>
