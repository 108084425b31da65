<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test3.aspx.cs" Inherits="TComponentsTest.Test3" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Test3</title>
</head>
<body>
    <form id="form1" runat="server">
        <twf:TwfGridView ID="TwfGridView1" runat="server" AllowSorting="true" AutoGenerateColumns="false" OnPageSorting="TwfGridView1_PageSorting" OnRowCreated="TwfGridView1_RowCreated">
            <Columns>
                <asp:BoundField DataField="Id" HeaderText="Id" SortExpression="Id" />
                <asp:TemplateField HeaderText="Name" SortExpression="Name">
                    <ItemTemplate><asp:TextBox ID="txtName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Age" SortExpression="Age">
                    <ItemTemplate><asp:TextBox ID="txtAge" runat="server" Text='<%# Eval("Age") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Sex">
                    <ItemTemplate>
                        <asp:RadioButtonList ID="radSex" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem>男</asp:ListItem>
                            <asp:ListItem>女</asp:ListItem>
                        </asp:RadioButtonList>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="Button1" runat="server" Text="显示" OnClick="Button1_Click" />
                        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">显示</asp:LinkButton>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </twf:TwfGridView>
    </form>
</body>
</html>
