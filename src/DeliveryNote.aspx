<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeliveryNote.aspx.cs" Inherits="Root_Dispatch"
    Theme="PersonalLaundryPrinting"  Title="Personal Laundry" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <style type="text/css">
        .auto-style1 {
            height: 97px;
        }
        .auto-style2 {
            height: 150px;
        }
    </style>
</head>
<body>
    <form id="form1" runat="server">
    
    <table width="100%" cellpadding="0" border="1">
        <tr>
            <td>
                <p align="right">DISPATCH ID:
                    <asp:Label CssClass="DispatchLabel" ID="DispatchIdLabel" runat="server"></asp:Label>
                </p>
                <p class="dispatch_list_block">
                    DELIVERY NOTE</p>
                <p align="right">Prelist Number:
                    <asp:Label CssClass="PrelistLabel" ID="PrelistLabel" runat="server" Font-Bold="true"></asp:Label>
                    </p>      
            </td>
        </tr>
        <tr>
            <td class="auto-style1">
                <p class="lineheightSmall">
                    <asp:Label CssClass="fontsize10" ID="CompanyAddressLabel" runat="server"></asp:Label>
                </p>
                <p class="lineheightSmall">
                    <asp:Label CssClass="fontsize10" ID="CompanyEmailLabel" runat="server"></asp:Label>
                </p>
                <p class="lineheightSmall">
                    <asp:Label CssClass="fontsize10" ID="CompanyVATNumberLabel" runat="server"></asp:Label>
                </p>
            </td>
            <td class="auto-style1">
                <p class="datetimelabel">
                    <asp:Label CssClass="fontsize10" ID="DateLabel" runat="server" Text="Date:"></asp:Label>
                </p>
                <p class="lineheightSmall">
                    <asp:Label CssClass="fontsize10" ID="Label1" runat="server">&nbsp;</asp:Label>
                </p>
                <p class="datetimelabel">
                    <asp:Label CssClass="fontsize10" ID="TimeLabel" runat="server" Text="Time:"></asp:Label>
                </p>
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <p class="customer_block">
                    <asp:Label CssClass="customerDetails" ID="CustomerName" runat="server" Font-Bold="True" Font-Size="Large"></asp:Label>
                    <asp:Label CssClass="customerDetails" ID="CustomerAddressLine1" runat="server"></asp:Label>
                    <asp:Label CssClass="customerDetails" ID="CustomerAddressLine2" runat="server"></asp:Label>
                    <asp:Label CssClass="customerDetails" ID="CustomerAddressCity" runat="server"></asp:Label>
                    <asp:Label CssClass="customerDetails" ID="CustomerAddressPostCode" runat="server"></asp:Label>
            </td>
        </tr>
        <tr>
            <td class="auto-style2" colspan="2">
                <table id="MainTable" width="100%" class="listings_table">
                    <tr>
                        <td colspan="50" align="right">
                            <b>LOADED ON</b>
                        </td>
                    </tr>
                    <asp:Repeater ID="SealsRepeater" runat="server">
                        <ItemTemplate>
                            <tr>
                                <td><%# Server.HtmlEncode(Convert.ToString(((Common.vwDeliveryNoteCategoriesByBagSeal2)(Container.DataItem)).BagSeal)) %></td>
                                <td><%# Server.HtmlEncode(Convert.ToString(((Common.vwDeliveryNoteCategoriesByBagSeal2)(Container.DataItem)).Categories)) %></td>
                            </tr>
                        </ItemTemplate>
                        <FooterTemplate>
                        </FooterTemplate>
                    </asp:Repeater>
                    <tr>
                        <td colspan="2" align="right">
                            <b>TOTAL BAGS:</b>
                            <asp:Label class="NumberOfBagsLabel" ID="NumberOfBagsLabel" runat="server"></asp:Label>
                        </td>
                    </tr>
                </table>
                <asp:Image CssClass="barcode" ID="BarcodeLabel" runat="server" /></td>
        </tr>
    </table>
    
    </form>
</body>
</html>
