<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="ObraLio._Default" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ObraLio</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>ObraLio</h1>
        <p>
            <asp:LoginStatus ID="LoginStatus1" runat="server" LoginText="Prihlásiť sa" LogoutText="Odhlásiť sa" LogoutAction="Redirect" LogoutPageUrl="~/Default.aspx" />
        </p>
        <p>
            <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/PredmetyLight.aspx">Prehľad predmetov</asp:HyperLink>
        </p>
        <asp:LoginView ID="LoginView1" runat="server">
            <AnonymousTemplate>
                <p>Nie ste prihlásený. <a href="Login.aspx">Prihlásenie</a> | <a href="Register.aspx">Registrácia</a></p>
            </AnonymousTemplate>
            <LoggedInTemplate>
                <p>Prihlásený: <asp:LoginName runat="server" />. <a href="MemberPages/Members.aspx">Členská sekcia</a></p>
            </LoggedInTemplate>
        </asp:LoginView>
    </form>
</body>
</html>
