<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WebUserControl1.ascx.cs" Inherits="TComponentsTest.WebUserControl1" %>
<twf:TwfGridView ID="TwfGridView1" runat="server" AjaxViewState="true" OnPageSorting="TwfGridView1_PageSorting1" />
<asp:Button ID="Button1" runat="server" Text="刷新页面" OnClick="Button1_Click" />
