<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="TComponentsTest.Account.Register" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>注册</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:CreateUserWizard ID="RegisterUser" runat="server" LoginCreatedUser="false" OnCreatedUser="RegisterUser_CreatedUser" />
    </form>
</body>
</html>
