<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Riesenie.aspx.cs" Inherits="ObraLio.MemberPages.StudentPages.Riesenie" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - odovzdanie riešenia</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <p>
            <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/MemberPages/Members.aspx">Členská sekcia</asp:HyperLink>
            <asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="~/MemberPages/StudentPages/Students.aspx">Novinky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/MemberPages/StudentPages/Predmety.aspx">Predmety</asp:HyperLink>
            <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="~/MemberPages/StudentPages/Riesenie.aspx">Odovzdať riešenie</asp:HyperLink>
            <asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="~/MemberPages/StudentPages/PrehladHodnotenia.aspx">Hodnotenie</asp:HyperLink>
        </p>
        <h2>Odovzdanie riešenia</h2>
        <p>
            Predmet:
            <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
        </p>
        <p>
            <asp:Label ID="Label1" runat="server" />
            <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" OnLoad="DropDownList2_Load" />
        </p>
        <div id="etapaDiv" runat="server">
            <p>Etapa: <asp:Label ID="Label2" runat="server" OnLoad="Label2_Load" /></p>
            <p>Deadline: <asp:Label ID="Label3" runat="server" /></p>
            <p>Zadanie: <asp:Label ID="Label4" runat="server" /></p>
            <p>Súbor: <asp:FileUpload ID="FileUpload1" runat="server" /></p>
            <p>Popis riešenia:<br /><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
            <p><asp:Button ID="Button1" runat="server" Text="Odoslať riešenie" OnClick="Button1_Click" /></p>
        </div>
        <p><asp:Label ID="Label5" runat="server" /></p>
    </form>
</body>
</html>
