<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UsingLINQQuery.aspx.cs" Inherits="ClientOMUIActions.Layouts.ClientOMUIActions.UsingLINQQuery, ClientOMUIActions" %>
<html>
<head><title>Using LINQ Query</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdateProgress ID="updProgress" runat="server" AssociatedUpdatePanelID="updMain">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="updMain" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnLINQQuery" runat="server" Text="Run LINQ query" OnClick="btnLINQQuery_Click" />
            <h3>Lists</h3><asp:Label ID="lblLists" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
