<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="ObraLio.Login" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - prihlásenie</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
        <h2>Prihlásenie</h2>
        <asp:Login ID="Login1" runat="server" TitleText="" UserNameLabelText="Meno:" PasswordLabelText="Heslo:" LoginButtonText="Prihlásiť" RememberMeText="Zapamätať si ma"
            FailureText="Prihlásenie sa nepodarilo. Skúste znova." UserNameRequiredErrorMessage="Zadajte meno." PasswordRequiredErrorMessage="Zadajte heslo." />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="Login1" />
        <h2>Zabudnuté heslo</h2>
        <asp:PasswordRecovery ID="PasswordRecovery1" runat="server" UserNameTitleText="" UserNameInstructionText="Zadajte meno, nové heslo vám príde e-mailom." UserNameLabelText="Meno:" SubmitButtonText="Odoslať"
            UserNameFailureText="Používateľ neexistuje." SuccessText="Nové heslo bolo odoslané na váš e-mail.">
            <MailDefinition From="obralio@localhost" Subject="ObraLio - nové heslo" />
        </asp:PasswordRecovery>
    </form>
</body>
</html>
