<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Members.aspx.cs" Inherits="ObraLio.MemberPages.Members" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - členská sekcia</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
            <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/MemberPages/StudentPages/Students.aspx" Visible="false">Študent</asp:HyperLink>
            <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/MemberPages/TeacherPages/Teachers.aspx" Visible="false">Učiteľ</asp:HyperLink>
            <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/MemberPages/AdminPages/Admins.aspx" Visible="false">Administrátor</asp:HyperLink>
        </p>
        <p>
            <asp:Button ID="Button1" runat="server" Text="Požiadať o rolu Študent" Visible="false" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="Požiadať o rolu Učiteľ" Visible="false" OnClick="Button2_Click" />
        </p>
        <h2>Osobné údaje</h2>
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow ID="TableRow1" runat="server">
                <asp:TableCell ID="TableCell1" runat="server">
                    <asp:Label ID="Label1" runat="server" AssociatedControlID="MenoText" Text="Meno:" />
                    <asp:TextBox ID="MenoText" runat="server" /><br />
                    <asp:Label ID="Label2" runat="server" AssociatedControlID="PriezviskoText" Text="Priezvisko:" />
                    <asp:TextBox ID="PriezviskoText" runat="server" /><br />
                    <asp:Label ID="Label3" runat="server" AssociatedControlID="EmailText" Text="E-mail:" />
                    <asp:TextBox ID="EmailText" runat="server" /><br />
                    <asp:Label ID="Label4" runat="server" AssociatedControlID="OdborText" Text="Trieda:" />
                    <asp:TextBox ID="OdborText" runat="server" /><br />
                    <asp:Button ID="zmenUdaje" runat="server" Text="Uložiť" OnClick="zmenUdaje_Click" />
                    <asp:Button ID="zrusZmeny" runat="server" Text="Zrušiť zmeny" OnClick="zrusZmeny_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <h2>Zmena hesla</h2>
        <asp:ChangePassword ID="ChangePassword1" runat="server" ChangePasswordTitleText="" SuccessTitleText="" PasswordLabelText="Staré heslo:" NewPasswordLabelText="Nové heslo:"
            ConfirmNewPasswordLabelText="Potvrdenie hesla:" ChangePasswordButtonText="Zmeniť heslo" CancelButtonText="Zrušiť" ContinueButtonText="Pokračovať"
            ChangePasswordFailureText="Heslo sa nepodarilo zmeniť." SuccessText="Heslo bolo zmenené." ConfirmPasswordCompareErrorMessage="Heslá sa nezhodujú."
            ContinueDestinationPageUrl="~/MemberPages/Members.aspx" CancelDestinationPageUrl="~/MemberPages/Members.aspx" />
    </form>
</body>
</html>
