<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DetailyStudent.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.DetailyStudent" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - detaily študenta</title>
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
        <h2>Vyhľadať používateľa</h2>
        <p>
            Používateľské meno: <asp:TextBox ID="TextBox1" runat="server" />
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Hľadať</asp:LinkButton><br />
            Priezvisko: <asp:TextBox ID="TextBox2" runat="server" />
            <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">Hľadať</asp:LinkButton>
        </p>
        <asp:ListView ID="ListView1" runat="server" DataSourceID="LinqDataSource1">
            <LayoutTemplate>
                <table border="1">
                    <tr><th>Používateľ</th><th>Meno</th><th>Priezvisko</th></tr>
                    <tr id="itemPlaceholder" runat="server" />
                </table>
            </LayoutTemplate>
            <ItemTemplate>
                <tr><td><%# Eval("UserName") %></td><td><%# Eval("FirstName") %></td><td><%# Eval("LastName") %></td></tr>
            </ItemTemplate>
            <EmptyDataTemplate><p>Nenašiel sa žiadny používateľ.</p></EmptyDataTemplate>
        </asp:ListView>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="aspnet_Users" />
        <h2>Riešenia študenta v predmete</h2>
        <p>
            Predmet: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource2" DataTextField="Nazov" DataValueField="PredmetId"
                AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
            <asp:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
            Študent: <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
        </p>
        <p>Body v predmete: <asp:Label ID="Label4" runat="server" /></p>
        <asp:ListView ID="ListView2" runat="server" DataSourceID="LinqDataSource3" OnItemCommand="ListView2_ItemCommand">
            <LayoutTemplate>
                <table border="1">
                    <tr><th>Etapa</th><th>Deadline</th><th>Odovzdané</th><th>Neskoro</th><th>Popis</th><th>Súbor</th><th>Body</th><th>Opravené</th><th>Uzamknuté</th><th>Opravil</th></tr>
                    <tr id="itemPlaceholder" runat="server" />
                </table>
            </LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("Nazov") %></td>
                    <td><%# Eval("Deadline") %></td>
                    <td><%# Eval("Cas") %></td>
                    <td><%# (bool)Eval("Neskoro") ? "áno" : "nie" %></td>
                    <td><%# Eval("Popis") %></td>
                    <td><asp:LinkButton ID="LinkButtonDown" runat="server" CommandName="down" CommandArgument='<%# Eval("RiesenieId") %>' Text='<%# Eval("Subor") %>' /></td>
                    <td><%# Eval("Body") %></td>
                    <td><%# (bool)Eval("Opravene") ? "áno" : "nie" %></td>
                    <td><%# (bool)Eval("Uzamknute") ? "áno" : "nie" %></td>
                    <td><%# Eval("Opravil") %> <%# Eval("FirstName") %> <%# Eval("LastName") %></td>
                </tr>
            </ItemTemplate>
            <EmptyDataTemplate><p>Študent nemá v tomto predmete žiadne riešenia.</p></EmptyDataTemplate>
        </asp:ListView>
        <asp:LinqDataSource ID="LinqDataSource3" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="RiesenieDBs" />
    </form>
</body>
</html>
