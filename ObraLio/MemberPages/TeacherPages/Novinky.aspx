<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Novinky.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.Novinky" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - správa noviniek</title>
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
        <h2>Nová novinka</h2>
        <p>Predmet: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource1" DataTextField="Nazov" DataValueField="PredmetId" /></p>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        <p>Nadpis: <asp:TextBox ID="TextBox1" runat="server" /></p>
        <p>Text:<br /><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
        <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Len pre učiteľov" /></p>
        <p>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Zverejniť</asp:LinkButton>
            <asp:Button ID="Button1" runat="server" Text="Obnoviť" />
        </p>
        <h2>Novinky</h2>
        <asp:DataList ID="DataList1" runat="server" CellPadding="4" DataSourceID="LinqDataSource2" DataKeyField="Id"
            OnEditCommand="DataList1_EditCommand" OnCancelCommand="DataList1_CancelCommand" OnUpdateCommand="DataList1_UpdateCommand" OnDeleteCommand="DataList1_DeleteCommand">
            <ItemTemplate>
                <b><%# Eval("Nadpis") %></b> (<%# Eval("Predmet.Nazov") %>, <%# Eval("Cas", "{0:d. M. yyyy H:mm}") %><%# (bool)Eval("LenUcitelom") ? ", len pre učiteľov" : "" %>)<br />
                <%# Eval("Text") %><br />
                <asp:LinkButton runat="server" CommandName="Edit">Upraviť</asp:LinkButton>
                <asp:LinkButton runat="server" CommandName="Delete">Zmazať</asp:LinkButton>
            </ItemTemplate>
            <EditItemTemplate>
                Nadpis: <asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("Nadpis") %>' /><br />
                Text: <asp:TextBox ID="TextBox4" runat="server" Columns="60" Text='<%# Eval("Text") %>' /><br />
                <asp:CheckBox ID="CheckBox3" runat="server" Text="Len pre učiteľov" Checked='<%# Eval("LenUcitelom") %>' /><br />
                <asp:LinkButton runat="server" CommandName="Update">Uložiť</asp:LinkButton>
                <asp:LinkButton runat="server" CommandName="Cancel">Zrušiť</asp:LinkButton>
            </EditItemTemplate>
        </asp:DataList>
        <asp:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Novinkas" />
    </form>
</body>
</html>
