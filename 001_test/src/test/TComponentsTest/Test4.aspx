<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test4.aspx.cs" Inherits="TComponentsTest.Test4" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Test4</title>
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
        <twf:TwfGridView ID="TwfGridView2" runat="server" AllowSorting="true" AutoGenerateColumns="false" OnPageSorting="TwfGridView2_PageSorting">
            <Columns>
                <asp:BoundField DataField="Id" HeaderText="Id" SortExpression="Id" />
                <asp:BoundField DataField="Name" HeaderText="Name" SortExpression="Name" />
                <asp:BoundField DataField="Age" HeaderText="Age" SortExpression="Age" />
                <asp:BoundField DataField="Sex" HeaderText="Sex" SortExpression="Sex" />
                <asp:BoundField DataField="Address" HeaderText="Address" SortExpression="Address" />
            </Columns>
        </twf:TwfGridView>
        <twf:TwfGridView ID="TwfGridView3" runat="server" AllowSorting="true" OnPageSorting="TwfGridView3_PageSorting" />
        <asp:Button ID="Button1" runat="server" Text="刷新页面" OnClick="Button1_Click" />
    </form>
</body>
</html>
