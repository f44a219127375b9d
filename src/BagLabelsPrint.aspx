<%@ Page Language="C#" Debug="true" CodeBehind="BagLabelsPrint.aspx.cs" Inherits="Root_BagLabelsPrint" Theme="PersonalLaundry" Title="Personal Laundry" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <style>
      @page { size: 4.4in 1.3in; margin: 0px; padding: 0px; }
      html { margin: 0px; padding: 0px; }
      body { margin: 0px; padding: 0px; }     
    </style>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr>
            <td>
                <p>
                    <asp:Label ID="NameLabel0" runat="server" 
                        Font-Size="30pt" Text="Pickup" Font-Bold="False"></asp:Label></p>
                <p>
                    <asp:Label ID="DateLabel" runat="server" Font-Size="20pt" 
                        Text="DateLabel"></asp:Label></p>
                <p>
                    <asp:Label ID="NameLabel" runat="server" Font-Size="15pt" 
                        Text="NameLabel"></asp:Label></p>
                <p>
                    <asp:Label ID="BagLabel" runat="server" Font-Size="20pt" 
                        Text="BagLabel"></asp:Label></p>
                <p>
                    <asp:Image ID="BarcodeLabel" runat="server" /></p>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
