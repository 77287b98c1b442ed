<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DocumentLibraryCreationPage.aspx.cs" Inherits="ClientOMUIActions.Layouts.ClientOMUIActions.DocumentLibraryCreationPage, ClientOMUIActions" %>
<html>
<head><title>Document Library Creation</title></head>
<body>
<form id="form1" runat="server">
    <h1>Document Library Creation</h1>
</form>
</body>
</html>
