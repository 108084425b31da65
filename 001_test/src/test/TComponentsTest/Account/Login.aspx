<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="TComponentsTest.Account.Login" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Login ID="LoginUser" runat="server" />
        <p>没有帐户? <asp:HyperLink ID="RegisterHyperLink" runat="server">注册</asp:HyperLink></p>
    </form>
</body>
</html>
