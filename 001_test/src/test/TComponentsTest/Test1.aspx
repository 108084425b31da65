<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test1.aspx.cs" Inherits="TComponentsTest.Test1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Test1</title>
</head>
<body>
    <form id="form1" runat="server">
        <twf:TwfGridView ID="TwfGridView1" runat="server" AllowSorting="true" OnPageSorting="TwfGridView1_PageSorting" />
        <asp:Button ID="Button1" runat="server" Text="刷新页面" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="创建 dbtest" OnClick="Button2_Click" />
    </form>
</body>
</html>
