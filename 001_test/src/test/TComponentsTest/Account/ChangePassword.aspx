<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="TComponentsTest.Account.ChangePassword" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>更改密码</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ChangePassword ID="ChangeUserPassword" runat="server" SuccessPageUrl="~/Account/ChangePasswordSuccess.aspx" ContinueDestinationPageUrl="~/Account/ChangePasswordSuccess.aspx" />
    </form>
</body>
</html>
