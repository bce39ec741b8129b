<%@ Page Language="C#" CodeFile="_Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<body>
<form runat="server">
<asp:TextBox ID="txtCode" runat="server" />
<asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<asp:Button ID="btnSaveQRCode" runat="server" Text="Save QR" OnClick="btnSaveQRCode_Click" />
<asp:Button ID="btnDecode" runat="server" Text="Decode QR" OnClick="btnDecode_Click" />
<asp:Label ID="lblQRCode" runat="server" />
<asp:PlaceHolder ID="PHQRCode" runat="server" />
</form>
</body>
</html>
