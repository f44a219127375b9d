<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Root_Login" MasterPageFile="~/PersonalMaster.master" Theme="PersonalLaundry" Title="Personal Laundry" %>

<asp:Content ID="LoginContent" ContentPlaceHolderID="body" runat="server">
    <p>
        <asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" Text="Name:"></asp:Label>
        <asp:TextBox ID="UserName" runat="server"></asp:TextBox></p>
    <p>
        <asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" Text="Password:"></asp:Label>
        <asp:TextBox ID="Password" runat="server" TextMode="Password"></asp:TextBox></p>
    <p>
        <asp:Button ID="LoginButton" runat="server" Text="Sign in" OnClick="LoginButton_Click" /></p>
    <p>
        <asp:Label ID="Message" runat="server" CssClass="message"></asp:Label></p>
</asp:Content>
