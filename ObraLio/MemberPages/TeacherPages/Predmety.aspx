<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Predmety.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.Predmety" %>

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
            <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Teachers.aspx">Novinky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Predmety.aspx">Predmety</asp:HyperLink>
            <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Etapy.aspx">Etapy</asp:HyperLink>
            <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Novinky.aspx">Správa noviniek</asp:HyperLink>
            <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Studenti.aspx">Žiadosti a prihlášky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="~/MemberPages/TeacherPages/DetailyStudent.aspx">Detaily študenta</asp:HyperLink>
            <asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="~/MemberPages/TeacherPages/PrehladStudentov.aspx">Prehľad študentov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink10" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Hodnotenie.aspx">Hodnotenie</asp:HyperLink>
        </p>
        <h2>Nový predmet</h2>
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow runat="server">
                <asp:TableCell runat="server">Názov:</asp:TableCell>
                <asp:TableCell runat="server"><asp:TextBox ID="TextBox4" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow runat="server">
                <asp:TableCell runat="server">Popis:</asp:TableCell>
                <asp:TableCell runat="server"><asp:TextBox ID="TextBox5" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow runat="server">
                <asp:TableCell runat="server">Vedúci:</asp:TableCell>
                <asp:TableCell runat="server">
                    <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="ObjectDataSource1" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                    <asp:Label ID="Label1" runat="server" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        <p><asp:LinkButton ID="CreateLinkButton3" runat="server" OnClick="CreateLinkButton3_Click">Vytvoriť predmet</asp:LinkButton></p>
        <%-- The teachers: the users in the role Učiteľ (Roles.GetUsersInRole is static). --%>
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="System.Web.Security.Roles" SelectMethod="GetUsersInRole">
            <SelectParameters>
                <asp:Parameter Name="roleName" Type="String" DefaultValue="Učiteľ" />
            </SelectParameters>
        </asp:ObjectDataSource>
        <h2>Predmety</h2>
        <asp:DataList ID="DataList1" runat="server" CellPadding="4" DataSourceID="LinqDataSource1" DataKeyField="PredmetId"
            OnEditCommand="DataList1_EditCommand1" OnCancelCommand="DataList1_CancelCommand" OnUpdateCommand="DataList1_UpdateCommand" OnDeleteCommand="DataList1_DeleteCommand">
            <ItemTemplate>
                <b><%# Eval("Nazov") %></b> (vedúci: <%# Eval("VeduciName") %>)<br />
                <%# Eval("Popis") %><br />
                <asp:LinkButton runat="server" CommandName="Edit">Upraviť</asp:LinkButton>
                <asp:LinkButton runat="server" CommandName="Delete">Zmazať</asp:LinkButton>
            </ItemTemplate>
            <EditItemTemplate>
                Názov: <asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Nazov") %>' /><br />
                Popis: <asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("Popis") %>' /><br />
                <%-- A leader who is no longer a teacher is not offered; then no value is preselected. --%>
                Vedúci: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="ObjectDataSource1"
                    SelectedValue='<%# System.Web.Security.Roles.IsUserInRole((string)Eval("VeduciName"), "Učiteľ") ? (string)Eval("VeduciName") : "" %>' /><br />
                <asp:LinkButton runat="server" CommandName="Update">Uložiť</asp:LinkButton>
                <asp:LinkButton runat="server" CommandName="Cancel">Zrušiť</asp:LinkButton>
            </EditItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
