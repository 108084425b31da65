<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="TComponentsTest.Account.ChangePasswordSuccess" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>更改密码</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>密码已成功更改。</p>
    </form>
</body>
</html>
