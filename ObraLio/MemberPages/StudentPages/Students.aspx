<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Students.aspx.cs" Inherits="ObraLio.MemberPages.StudentPages.Students" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - novinky</title>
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
        <h2>Novinky z mojich predmetov</h2>
        <asp:ListView ID="ListView1" runat="server" DataSourceID="LinqDataSource1">
            <LayoutTemplate>
                <div><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></div>
            </LayoutTemplate>
            <ItemTemplate>
                <div class="novinka">
                    <h3><%# Eval("Nadpis") %></h3>
                    <p><%# Eval("Predmet") %>, <%# Eval("Cas", "{0:d. M. yyyy H:mm}") %></p>
                    <p><%# Eval("Text") %></p>
                </div>
            </ItemTemplate>
            <EmptyDataTemplate>
                <p>Žiadne novinky.</p>
            </EmptyDataTemplate>
        </asp:ListView>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Novinkas" />
    </form>
</body>
</html>
