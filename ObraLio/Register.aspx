<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="ObraLio.Register" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio - registrácia</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx">Domov</asp:HyperLink>
        <h2>Registrácia</h2>
        <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" ContinueDestinationPageUrl="~/Default.aspx" CreateUserButtonText="Registrovať"
            UserNameLabelText="Meno:" PasswordLabelText="Heslo:" ConfirmPasswordLabelText="Potvrdenie hesla:" EmailLabelText="E-mail:"
            ConfirmPasswordCompareErrorMessage="Heslá sa nezhodujú." DuplicateUserNameErrorMessage="Toto meno už niekto používa."
            CompleteSuccessText="Váš účet bol vytvorený." ContinueButtonText="Pokračovať">
            <WizardSteps>
                <asp:CreateUserWizardStep runat="server" Title="Nový účet" />
                <asp:CompleteWizardStep runat="server" Title="Hotovo" />
            </WizardSteps>
        </asp:CreateUserWizard>
    </form>
</body>
</html>
