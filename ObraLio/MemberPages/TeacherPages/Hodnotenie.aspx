<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hodnotenie.aspx.cs" Inherits="ObraLio.MemberPages.TeacherPages.Hodnotenie" %>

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
            <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Teachers.aspx">Novinky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Predmety.aspx">Predmety</asp:HyperLink>
            <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Etapy.aspx">Etapy</asp:HyperLink>
            <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Novinky.aspx">Správa noviniek</asp:HyperLink>
            <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Studenti.aspx">Žiadosti a prihlášky</asp:HyperLink>
            <asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="~/MemberPages/TeacherPages/DetailyStudent.aspx">Detaily študenta</asp:HyperLink>
            <asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="~/MemberPages/TeacherPages/PrehladStudentov.aspx">Prehľad študentov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink10" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Hodnotenie.aspx">Hodnotenie</asp:HyperLink>
        </p>
        <h2>Hodnotenie riešení</h2>
        <p>
            Predmet: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="LinqDataSource1" DataTextField="Nazov" DataValueField="PredmetId"
                AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
                <asp:ListItem Value="">-- vyberte predmet --</asp:ListItem>
            </asp:DropDownList>
            <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Predmets" />
            <asp:Label ID="Label6" runat="server" />
        </p>
        <div id="etapaDiv" runat="server" visible="false">
            <p>
                Etapa: <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
                <asp:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="ObraLio.DBClassDataContext" TableName="Etapas" />
            </p>
            <p><asp:Label ID="Label8" runat="server" /> <asp:Label ID="Label7" runat="server" /><asp:Label ID="Label5" runat="server" /></p>
            <p>
                Zoradiť podľa:
                <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true"
                    OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged">
                    <asp:ListItem Value="Username">používateľa</asp:ListItem>
                    <asp:ListItem Value="aspnet_User.LastName" Selected="True">priezviska študenta</asp:ListItem>
                    <asp:ListItem Value="Cas">času odovzdania</asp:ListItem>
                    <asp:ListItem Value="Body">bodov</asp:ListItem>
                    <asp:ListItem Value="Opravil">opravujúceho</asp:ListItem>
                    <asp:ListItem Value="aspnet_User1.LastName">priezviska opravujúceho</asp:ListItem>
                </asp:RadioButtonList>
                <asp:CheckBox ID="CheckBox4" runat="server" Text="zostupne" AutoPostBack="true" OnCheckedChanged="DropDownList2_SelectedIndexChanged" />
            </p>
            <p>
                <asp:CheckBox ID="CheckBox5" runat="server" Text="opravené" AutoPostBack="true" OnCheckedChanged="DropDownList2_SelectedIndexChanged" />
                <asp:CheckBox ID="CheckBox6" runat="server" Text="odovzdané neskoro" AutoPostBack="true" OnCheckedChanged="DropDownList2_SelectedIndexChanged" />
            </p>
        </div>
        <div id="riesenieDiv" runat="server" visible="false">
            <asp:DataList ID="DataList1" runat="server" DataKeyField="RiesenieId" OnItemCommand="DataList1_ItemCommand" OnEditCommand="DataList1_EditCommand"
                OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand" OnDeleteCommand="DataList1_DeleteCommand">
                <ItemTemplate>
                    <hr />
                    <b><%# Eval("UserName") %></b> (<%# Eval("FirstName") %> <%# Eval("LastName") %>), odovzdané <%# Eval("Cas") %><br />
                    Popis: <%# Eval("Popis") %><br />
                    Súbor: <asp:LinkButton ID="LinkButton3" runat="server" CommandName="down" CommandArgument='<%# Eval("RiesenieId") %>' Text='<%# Eval("Subor") %>' /><br />
                    Body: <%# Eval("Body") %>, opravené: <%# (bool)Eval("Opravene") ? "áno" : "nie" %>, uzamknuté: <%# (bool)Eval("Uzamknute") ? "áno" : "nie" %>,
                    opravil: <%# Eval("Opravil") %> <%# Eval("OpFirst") %> <%# Eval("OpLast") %><br />
                    <asp:LinkButton ID="LinkButton1" runat="server" CommandName="edit">Hodnotiť</asp:LinkButton>
                    <asp:LinkButton ID="LinkButton2" runat="server" CommandName="delete">Zmazať</asp:LinkButton>
                </ItemTemplate>
                <EditItemTemplate>
                    <hr />
                    <asp:Label ID="UserNameLabel" runat="server" Text='<%# Eval("UserName") %>' /> (<%# Eval("FirstName") %> <%# Eval("LastName") %>)<br />
                    Body: <asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Body") %>' />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox1" Operator="DataTypeCheck" Type="Double"
                        EnableClientScript="false" ErrorMessage="Body musia byť číslo." /><br />
                    <asp:CheckBox ID="CheckBox1" runat="server" Text="uzamknúť" Checked='<%# Eval("Uzamknute") %>' /><br />
                    <asp:LinkButton ID="LinkButton4" runat="server" CommandName="update">Uložiť</asp:LinkButton>
                    <asp:LinkButton ID="LinkButton5" runat="server" CommandName="cancel" CausesValidation="false">Zrušiť</asp:LinkButton>
                </EditItemTemplate>
            </asp:DataList>
        </div>
    </form>
</body>
</html>
