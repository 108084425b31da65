<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test2.aspx.cs" Inherits="TComponentsTest.Test2" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Test2</title>
</head>
<body>
    <form id="form1" runat="server">
        <twf:TwfGridView ID="TwfGridView1" runat="server" AllowSorting="true" AutoGenerateColumns="false" OnPageSorting="TwfGridView1_PageSorting">
            <Columns>
                <asp:BoundField DataField="Id" HeaderText="Id" SortExpression="Id" />
                <asp:BoundField DataField="Name" HeaderText="Name" SortExpression="Name" />
                <asp:BoundField DataField="Age" HeaderText="Age" SortExpression="Age" />
                <asp:BoundField DataField="Sex" HeaderText="Sex" SortExpression="Sex" />
                <asp:BoundField DataField="Address" HeaderText="Address" SortExpression="Address" />
            </Columns>
        </twf:TwfGridView>
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">刷新页面</asp:LinkButton>
    </form>
</body>
</html>
