<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admins.aspx.cs" Inherits="ObraLio.MemberPages.AdminPages.Admins" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - administrácia</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/MemberPages/Members.aspx">Členská sekcia</asp:HyperLink>
            <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Teachers.aspx">Učiteľ</asp:HyperLink>
        </p>
        <h2>Pridať administrátora</h2>
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Pridať</asp:LinkButton>
        <h2>Odobrať rolu administrátora</h2>
        <asp:DropDownList ID="DropDownList3" runat="server" />
        <asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">Odobrať</asp:LinkButton>
        <h2>Odobrať rolu učiteľa</h2>
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">Odobrať</asp:LinkButton>
        <h2>Odobrať rolu študenta</h2>
        <asp:DropDownList ID="DropDownList5" runat="server" />
        <asp:LinkButton ID="LinkButton5" runat="server" OnClick="LinkButton5_Click">Odobrať</asp:LinkButton>
        <h2>Zmazať účet</h2>
        <asp:DropDownList ID="DropDownList4" runat="server" />
        <asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click">Zmazať</asp:LinkButton>
    </form>
</body>
</html>
