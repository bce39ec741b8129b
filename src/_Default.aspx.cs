using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using QRCoder;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btnGenerate_Click(object sender, EventArgs e)
    {
        var code = txtCode.Text;
        QRCodeGenerator qrGenerator = new QRCodeGenerator();
        QRCodeData qrCodeData = qrGenerator.CreateQrCode(code, QRCodeGenerator.ECCLevel.Q);
        QRCode qrCode = new QRCode(qrCodeData);

        System.Web.UI.WebControls.Image imgBarcode = new System.Web.UI.WebControls.Image
        {
            Height = 150,
            Width = 150
        };

        using (Bitmap bitMap = qrCode.GetGraphic(20))
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bitMap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                byte[] byteImage = ms.ToArray();
                imgBarcode.ImageUrl = "data:image/png;base64," + Convert.ToBase64String(byteImage);
            }
            PHQRCode.Controls.Add(imgBarcode);
        }
    }

    protected void btnDecode_Click(object sender, EventArgs e)
    {

    }

    protected void btnSaveQRCode_Click(object sender, EventArgs e)
    {

    }
}
