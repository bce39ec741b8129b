/*
 * Builds a QR code from the typed text with QRCoder, then shows it inline, saves it, or decodes a
 * saved copy. Showing encodes the bitmap as a base64 PNG data URI. Saving writes a JPEG under
 * Uploads/Images named after the text. Decoding reads back the file saved for the same text with
 * ZXing.
 */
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
        // A new 150-pixel image control is added to the placeholder on each click.
        System.Web.UI.WebControls.Image imgBarcode = new System.Web.UI.WebControls.Image
        {
            Height = 150,
            Width = 150
        };

        using (Bitmap bitMap = CreateQRCode())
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

    private Bitmap CreateQRCode()
    {
        var code = txtCode.Text;
        QRCodeGenerator qrGenerator = new QRCodeGenerator();
        // ECC level Q is used, and GetGraphic(20) draws each module 20 pixels wide.
        QRCodeData qrCodeData = qrGenerator.CreateQrCode(code, QRCodeGenerator.ECCLevel.Q);
        return new QRCode(qrCodeData).GetGraphic(20);
    }

    protected void btnDecode_Click(object sender, EventArgs e)
    {
        // Decoding only finds an image saved earlier for exactly the same text; a missing file
        // leaves the result null.
        string file = Server.MapPath("~/Uploads/Images/" + txtCode.Text + ".jpg");
        ZXing.Result result = null;
        if (File.Exists(file))
        {
            using (Bitmap bitMap = new Bitmap(file))
            {
                result = new ZXing.BarcodeReader().Decode(bitMap);
            }
        }
        lblQRCode.Text = result != null ? "QR Code :  " + result.Text : "Chưa có mã QRCode!!!";
    }

    protected void btnSaveQRCode_Click(object sender, EventArgs e)
    {
        // If the resolved path falls outside Uploads/Images, nothing is saved and the label keeps
        // its text.
        string url = ResolveUrl("~/Uploads/Images/" + txtCode.Text + ".jpg");
        string file = Path.GetFullPath(Server.MapPath(url));
        if (!file.StartsWith(Server.MapPath("~/Uploads/Images/"), StringComparison.OrdinalIgnoreCase))
        {
            return;
        }
        using (Bitmap bitMap = CreateQRCode())
        {
            bitMap.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
        // The label then shows a link to the saved JPEG.
        lblQRCode.Text = "<a href=\"" + url + "\">" + url + "</a>";
    }
}
