<%@ Page Language="C#" CodeFile="_Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<body>
<form runat="server">
<asp:TextBox ID="txtCode" runat="server" />
<asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<asp:PlaceHolder ID="PHQRCode" runat="server" />
</form>
</body>
</html>
