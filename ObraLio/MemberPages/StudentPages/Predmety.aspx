<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Predmety.aspx.cs" Inherits="ObraLio.MemberPages.StudentPages.Predmety" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - predmety</title>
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
        <h2>Prihláška na predmet</h2>
        <p>
            Predmet:
            <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
            <asp:Button ID="Button1" runat="server" Text="Zobraziť" />
        </p>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        <p>Názov: <asp:Label ID="NazovLabel1" runat="server" /></p>
        <p>Popis: <asp:Label ID="PopisLabel2" runat="server" /></p>
        <p>Vedúci: <asp:Label ID="VeduciLabel3" runat="server" /></p>
        <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Zasielať mi novinky e-mailom" /></p>
        <p>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Prihlásiť sa na predmet</asp:LinkButton>
            <asp:Button ID="Button2" runat="server" Text="Obnoviť" />
        </p>
        <p><asp:Label ID="UpozornenieLabel1" runat="server" /></p>
    </form>
</body>
</html>
