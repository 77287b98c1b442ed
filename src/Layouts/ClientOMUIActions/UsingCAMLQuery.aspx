<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UsingCAMLQuery.aspx.cs" Inherits="ClientOMUIActions.Layouts.ClientOMUIActions.UsingCAMLQuery, ClientOMUIActions" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<html>
<head><title>Using CAML Query</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdateProgress ID="updProgress" runat="server" AssociatedUpdatePanelID="updMain">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="updMain" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnCAMLQuery" runat="server" Text="Run CAML query" OnClick="btnCAMLQuery_Click" />
            <SharePoint:SPGridView ID="spGrdMain" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
