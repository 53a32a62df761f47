<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrehladStudentov.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.PrehladStudentov" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - prehľad študentov</title>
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
        <h2>Prehľad študentov predmetu</h2>
        <p>
            Predmet: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource2" DataTextField="Nazov" DataValueField="PredmetId"
                AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
                <asp:ListItem Value="">-- vyberte predmet --</asp:ListItem>
            </asp:DropDownList>
            <asp:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        </p>
        <p>
            Zoradiť podľa:
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true"
                OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
                <asp:ListItem Value="Username" Selected="True">používateľského mena</asp:ListItem>
                <asp:ListItem Value="LastName">priezviska</asp:ListItem>
                <asp:ListItem Value="Body">bodov</asp:ListItem>
            </asp:RadioButtonList>
            <asp:CheckBox ID="CheckBox4" runat="server" Text="zostupne" AutoPostBack="true" OnCheckedChanged="DropDownList1_SelectedIndexChanged" />
            <asp:CheckBox ID="CheckBox5" runat="server" Text="nepotvrdení študenti" AutoPostBack="true" OnCheckedChanged="DropDownList1_SelectedIndexChanged" />
        </p>
        <asp:ListView ID="ListView1" runat="server" DataSourceID="LinqDataSource1">
            <LayoutTemplate>
                <table border="1">
                    <tr><th>Používateľ</th><th>Meno</th><th>Priezvisko</th><th>Body</th><th>Zasielanie e-mailov</th></tr>
                    <tr id="itemPlaceholder" runat="server" />
                </table>
            </LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("UserName") %></td>
                    <td><%# Eval("FirstName") %></td>
                    <td><%# Eval("LastName") %></td>
                    <td><%# Eval("Body") %></td>
                    <td><%# (bool)Eval("ZasielanieEmail") ? "áno" : "nie" %></td>
                </tr>
            </ItemTemplate>
            <EmptyDataTemplate><p>Predmet nemá takýchto študentov.</p></EmptyDataTemplate>
        </asp:ListView>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="StudentPredmets" />
    </form>
</body>
</html>
