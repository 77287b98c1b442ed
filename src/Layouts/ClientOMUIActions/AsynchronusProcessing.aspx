<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AsynchronusProcessing.aspx.cs" Inherits="ClientOMUIActions.Layouts.ClientOMUIActions.AsynchronusProcessing, ClientOMUIActions" %>
<html>
<head><title>Asynchronous Processing</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdateProgress ID="updProgress" runat="server" AssociatedUpdatePanelID="updMain">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="updMain" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnAsync" runat="server" Text="Get site data" OnClick="btnAsync_Click" />
            <h3>Lists</h3><asp:Label ID="lblLists" runat="server" />
            <h3>List templates</h3><asp:Label ID="lblListTemplates" runat="server" />
            <h3>Fields</h3><asp:Label ID="lblFields" runat="server" />
            <h3>Folders</h3><asp:Label ID="lblFolders" runat="server" />
            <h3>Role definitions</h3><asp:Label ID="lblRoles" runat="server" />
            <h3>Feature ids</h3><asp:Label ID="lblFeatures" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
