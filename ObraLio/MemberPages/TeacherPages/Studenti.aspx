<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Studenti.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.Studenti" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - žiadosti a prihlášky</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/MemberPages/Members.aspx">Členská sekcia</asp:HyperLink>
            <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Teachers.aspx">Novinky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Predmety.aspx">Predmety</asp:HyperLink>
            <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Etapy.aspx">Etapy</asp:HyperLink>
            <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Novinky.aspx">Správa noviniek</asp:HyperLink>
            <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Studenti.aspx">Žiadosti a prihlášky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="~/MemberPages/TeacherPages/DetailyStudent.aspx">Detaily študenta</asp:HyperLink>
            <asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="~/MemberPages/TeacherPages/PrehladStudentov.aspx">Prehľad študentov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink10" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Hodnotenie.aspx">Hodnotenie</asp:HyperLink>
        </p>
        <h2>Žiadosti o rolu</h2>
        <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Zobraziť zamietnuté žiadosti" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /></p>
        <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
            <HeaderTemplate><table><tr><th>Meno</th><th>Priezvisko</th><th>Trieda</th><th>Používateľ</th><th>Rola</th><th></th></tr></HeaderTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("Meno") %></td><td><%# Eval("Priezvisko") %></td><td><%# Eval("Trieda") %></td>
                    <td><%# Eval("UserName") %></td><td><%# Eval("Rola") %></td>
                    <td>
                        <asp:LinkButton runat="server" CommandName="prijat" CommandArgument='<%# Eval("ZiadostiId") %>'>Prijať</asp:LinkButton>
                        <asp:LinkButton runat="server" CommandName="odmietnut" CommandArgument='<%# Eval("ZiadostiId") %>'>Zamietnuť</asp:LinkButton>
                    </td>
                </tr>
            </ItemTemplate>
            <FooterTemplate></table></FooterTemplate>
        </asp:Repeater>
        <h2>Prihlášky na predmety</h2>
        <p>
            <asp:CheckBox ID="CheckBox2" runat="server" Text="Zobraziť potvrdené prihlášky" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
            <asp:CheckBox ID="CheckBox3" runat="server" Text="Len predmet:" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
            <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource1" DataTextField="Nazov" DataValueField="PredmetId" AutoPostBack="true" OnSelectedIndexChanged="CheckBox2_CheckedChanged" />
            <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        </p>
        <asp:Repeater ID="Repeater2" runat="server" OnItemCommand="Repeater2_ItemCommand">
            <HeaderTemplate><table><tr><th>Predmet</th><th>Meno</th><th>Priezvisko</th><th>Používateľ</th><th></th></tr></HeaderTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("Predmet") %></td><td><%# Eval("Meno") %></td><td><%# Eval("Priezvisko") %></td><td><%# Eval("UserName") %></td>
                    <td>
                        <asp:LinkButton runat="server" CommandName="prijat" CommandArgument='<%# Eval("PredmetStudentId") %>'>Potvrdiť</asp:LinkButton>
                        <asp:LinkButton runat="server" CommandName="zmazat" CommandArgument='<%# Eval("PredmetStudentId") %>'>Odstrániť aj s riešeniami</asp:LinkButton>
                    </td>
                </tr>
            </ItemTemplate>
            <FooterTemplate></table></FooterTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
