<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Etapy.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.Etapy" Culture="sk-SK" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - etapy</title>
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
        <h2>Nová etapa</h2>
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow runat="server">
                <asp:TableCell runat="server">Názov:</asp:TableCell>
                <asp:TableCell runat="server"><asp:TextBox ID="NazovTextBox1" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow ID="TableRow1" runat="server">
                <asp:TableCell ID="TableCell1" runat="server">Termín odovzdania:</asp:TableCell>
                <asp:TableCell ID="TableCell2" runat="server"><asp:Calendar ID="Calendar1" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow ID="TableRow2" runat="server">
                <asp:TableCell ID="TableCell3" runat="server">Popis:</asp:TableCell>
                <asp:TableCell ID="TableCell4" runat="server"><asp:TextBox ID="PopisTextBox2" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow ID="TableRow3" runat="server">
                <asp:TableCell ID="TableCell5" runat="server">Predmet:</asp:TableCell>
                <asp:TableCell ID="TableCell6" runat="server">
                    <asp:DropDownList ID="PredmetDropDownList1" runat="server" DataSourceID="LinqDataSource1" DataTextField="Nazov" DataValueField="PredmetId" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
        <p><asp:LinkButton ID="CreateLinkButton1" runat="server" OnClick="CreateLinkButton1_Click">Vytvoriť etapu</asp:LinkButton></p>
        <h2>Etapy predmetu</h2>
        <p><asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource1" DataTextField="Nazov" DataValueField="PredmetId" AutoPostBack="true" /></p>
        <%-- Mono's LinqDataSource ignores Where; a change of the parameter still makes DataList1 bind
             again, and its items show only the chosen subject's stages. --%>
        <asp:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Etapas" Where="PredmetId == @PredmetId">
            <WhereParameters>
                <asp:ControlParameter Name="PredmetId" ControlID="DropDownList1" PropertyName="SelectedValue" DbType="Guid" />
            </WhereParameters>
        </asp:LinqDataSource>
        <asp:DataList ID="DataList1" runat="server" CellPadding="4" DataSourceID="LinqDataSource2" DataKeyField="EtapaId"
            OnEditCommand="DataList1_EditCommand" OnCancelCommand="DataList1_CancelCommand" OnUpdateCommand="DataList1_UpdateCommand" OnDeleteCommand="DataList1_DeleteCommand">
            <ItemTemplate>
                <asp:PlaceHolder runat="server" Visible='<%# Eval("PredmetId").ToString() == DropDownList1.SelectedValue %>'>
                    <b><%# Eval("Nazov") %></b>, termín: <%# Eval("Deadline", "{0:d. M. yyyy}") %><br />
                    <%# Eval("Popis") %><br />
                    <asp:LinkButton runat="server" CommandName="Edit">Upraviť</asp:LinkButton> |
                    <asp:LinkButton runat="server" CommandName="Delete">Zmazať</asp:LinkButton>
                </asp:PlaceHolder>
            </ItemTemplate>
            <EditItemTemplate>
                Názov: <asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Nazov") %>' /><br />
                Popis: <asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("Popis") %>' /><br />
                Termín: <asp:Calendar ID="Calendar2" runat="server" SelectedDate='<%# Eval("Deadline") %>' VisibleDate='<%# Eval("Deadline") %>' />
                <asp:LinkButton runat="server" CommandName="Update">Uložiť</asp:LinkButton>
                <asp:LinkButton runat="server" CommandName="Cancel">Zrušiť</asp:LinkButton>
            </EditItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
