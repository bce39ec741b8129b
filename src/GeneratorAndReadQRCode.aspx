<%@ Page Language="C#" CodeFile="GeneratorAndReadQRCode.aspx.cs" Inherits="GeneratorAndReadQRCode" %>
<!DOCTYPE html>
<html>
<body>
<form runat="server">
<asp:TextBox ID="txtCode" runat="server" />
<asp:Button ID="btnGenerator" runat="server" Text="Generate" OnClick="btnGenerator_Click" />
<asp:Image ID="imgQRCode" runat="server" Visible="false" />
<asp:FileUpload ID="fuImageQRCode" runat="server" />
<asp:Button ID="btnReadQRCode" runat="server" Text="Read" OnClick="btnReadQRCode_Click" />
<asp:Label ID="lblQRCode" runat="server" />
<asp:Image ID="imgShowImage" runat="server" />
</form>
</body>
</html>
