<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test.aspx.cs" Inherits="TComponentsTest.Test" %>
<%@ Register Src="~/WebUserControl1.ascx" TagPrefix="uc" TagName="WebUserControl1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Test</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:WebUserControl1 ID="WebUserControl11" runat="server" />
    </form>
</body>
</html>
