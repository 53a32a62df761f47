<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrehladHodnotenia.aspx.cs" Inherits="ObraLio.MemberPages.StudentPages.PrehladHodnotenia" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - hodnotenie</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/MemberPages/Members.aspx">Členská sekcia</asp:HyperLink>
            <asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="~/MemberPages/StudentPages/Students.aspx">Novinky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/MemberPages/StudentPages/Predmety.aspx">Predmety</asp:HyperLink>
            <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="~/MemberPages/StudentPages/Riesenie.aspx">Odovzdať riešenie</asp:HyperLink>
            <asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="~/MemberPages/StudentPages/PrehladHodnotenia.aspx">Hodnotenie</asp:HyperLink>
        </p>
        <h2>Moje hodnotenie</h2>
        <p>
            Predmet:
            <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
        </p>
        <p>Body spolu: <asp:Label ID="Label4" runat="server" /></p>
        <asp:DataList ID="DataList1" runat="server">
            <ItemTemplate>
                <h3><%# Eval("Nazov") %></h3>
                <p>Deadline: <%# Eval("Deadline", "{0:d. M. yyyy H:mm}") %>, odovzdané: <%# Eval("Cas", "{0:d. M. yyyy H:mm}") %><%# (bool)Eval("Neskoro") ? " (neskoro)" : "" %></p>
                <p>Súbor: <%# Eval("Subor") %></p>
                <p>Popis: <%# Eval("Popis") %></p>
                <p>Body: <%# Eval("Body") %>, opravil: <%# Eval("FirstName") %> <%# Eval("LastName") %></p>
                <p>Stav: <%# (bool)Eval("Opravene") ? "opravené" : "neopravené" %><%# (bool)Eval("Uzamknute") ? ", uzamknuté" : "" %></p>
            </ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
