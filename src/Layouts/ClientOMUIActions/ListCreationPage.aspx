<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ListCreationPage.aspx.cs" Inherits="ClientOMUIActions.Layouts.ClientOMUIActions.ListCreationPage, ClientOMUIActions" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<html>
<head><title>List Creation</title></head>
<body>
<form id="form1" runat="server">
    <SharePoint:FormDigest ID="FormDigest1" runat="server" />
    <p>
        <SharePoint:EncodedLiteral ID="EncodedLiteral111" runat="server" Text="Name" />
        <SharePoint:EncodedLiteral ID="EncodedLiteral777" runat="server" Text="Type a name for the new list:" />
        <SharePoint:InputFormTextBox ID="TxtListName1" runat="server" />
        <asp:PlaceHolder ID="Placeholder111" runat="server" />
    </p>
    <p>
        <SharePoint:EncodedLiteral ID="EncodedLiteral1" runat="server" Text="Description" />
        <SharePoint:EncodedLiteral ID="EncodedLiteral7" runat="server" Text="Type a description of the new list:" />
        <SharePoint:InputFormTextBox ID="TxtListName" runat="server" />
        <asp:PlaceHolder ID="Placeholder1" runat="server" />
    </p>
</form>
</body>
</html>
