<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PredmetyLight.aspx.cs" Inherits="ObraLio.PredmetyLight" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - prehľad predmetov</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink></p>
        <h2>Prehľad predmetov</h2>
        <p>Predmet: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource1" DataTextField="Nazov" DataValueField="PredmetId" AutoPostBack="true" /></p>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        <table>
            <tr>
                <td valign="top">
                    <asp:Label ID="NazovLabel1" runat="server" Text="Názov:" /><br />
                    <asp:Label ID="PopisLabel2" runat="server" Text="Popis:" /><br />
                    <asp:Label ID="VeduciLabel3" runat="server" Text="Vedúci:" /><br />
                    <asp:Label ID="EmailLabel1" runat="server" Text="E-mail:" />
                </td>
                <td valign="top">
                    <%-- Mono's LinqDataSource ignores Where; a change of the parameter still makes DataList1
                         bind again, and only the chosen subject's item is shown. --%>
                    <asp:DataList ID="DataList1" runat="server" DataSourceID="LinqDataSource2" DataKeyField="PredmetId" RepeatLayout="Flow" RepeatDirection="Horizontal">
                        <ItemTemplate>
                            <asp:PlaceHolder runat="server" Visible='<%# Eval("PredmetId").ToString() == DropDownList1.SelectedValue %>'>
                                <%# Eval("Nazov") %><br />
                                <%# Eval("Popis") %><br />
                                <%# Eval("VeduciName") %><br />
                                <%# Eval("aspnet_User.aspnet_Membership.Email") %>
                            </asp:PlaceHolder>
                        </ItemTemplate>
                    </asp:DataList>
                </td>
            </tr>
        </table>
        <asp:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" Where="PredmetId == @PredmetId">
            <WhereParameters>
                <asp:ControlParameter Name="PredmetId" ControlID="DropDownList1" PropertyName="SelectedValue" DbType="Guid" />
            </WhereParameters>
        </asp:LinqDataSource>
    </form>
</body>
</html>
