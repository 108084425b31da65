<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="TComponentsTest.WebForm1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>WebForm1</title>
</head>
<body>
    <form id="form1" runat="server">
        <twf:TwfGridView ID="TwfGridView1" runat="server" EnableViewState="false" OnPageSorting="TwfGridView1_PageSorting1" />
    </form>
</body>
</html>
