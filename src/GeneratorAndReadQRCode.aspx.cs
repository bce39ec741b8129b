/*
 * Turns typed text into a QR code image and reads a QR code back from an uploaded picture.
 * Generation uses ZXing to encode the text, saves it as a JPEG under Uploads/Images named after
 * the text, and shows that image. Reading saves the upload under Uploads/ImgCheckQRCode with a
 * timestamped name, decodes it with ZXing, and shows the decoded text and the image.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Drawing;
using System.IO;
using ZXing;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class GeneratorAndReadQRCode : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnGenerator_Click(object sender, EventArgs e)
    {
        GenerateCode(txtCode.Text);
    }

    protected void btnReadQRCode_Click(object sender, EventArgs e)
    {
        if (imgShowImage.ImageUrl != null)
        {
            ReadQRCode();
        }

    }


    private void GenerateCode(string code)
    {
        BarcodeWriter wr = new BarcodeWriter();
        wr.Format = BarcodeFormat.QR_CODE;

        // The folder is given a trailing separator so that the prefix check below cannot also
        // match a sibling such as an "Images2" folder.
        string imageFolder = Path.GetFullPath(Server.MapPath("~/Uploads/Images/"));
        if (!imageFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            imageFolder += Path.DirectorySeparatorChar;
        }
        string rfile = Path.GetFullPath(Server.MapPath("~/Uploads/Images/" + code + ".jpg"));
        // Text containing ".." segments can resolve outside the folder; then nothing is written
        // and the image is not shown.
        if (!rfile.StartsWith(imageFolder, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }
        // The code is drawn onto a copied bitmap, encoded to JPEG in memory, then written out;
        // FileMode.Create overwrites an earlier image made from the same text.
        using (Bitmap bm = wr.Write(code))
        using (Bitmap rsize = new Bitmap(bm))
        using (MemoryStream memory = new MemoryStream())
        {
            using (FileStream fs = new FileStream(rfile, FileMode.Create, FileAccess.ReadWrite))
            {
                rsize.Save(memory, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bytes = memory.ToArray();
                fs.Write(bytes, 0, bytes.Length);
            }
        }
        imgQRCode.Visible = true;
        imgQRCode.ImageUrl = "~/Uploads/Images/" + code + ".jpg";
    }

    string XOAKHOANGTRANG(string str)
    {
        // Replaces every space with a hyphen, so "a b c" becomes "a-b-c".
        while (str.IndexOf(" ") >= 0)
            str = str.Replace(" ", "-");
        return str;
    }

    private void ReadQRCode()
    {
        if (fuImageQRCode.HasFile)
        {
            // The name is the time down to milliseconds, so two uploads in the same millisecond
            // get the same file name.
            string sThoiGian = DateTime.Now.ToString("ddMMyyHHmmssfff");
            string sFileName = String.Concat(sThoiGian, "-kiemtrataisan.jpg");
            fuImageQRCode.SaveAs(Server.MapPath("~/Uploads/ImgCheckQRCode/") + sFileName);


            BarcodeReader rs = new ZXing.BarcodeReader();
            string file = Path.Combine(Request.MapPath("~/Uploads/ImgCheckQRCode"), sFileName);
            Result result;
            // The bitmap is disposed before the result is used, which releases the saved file.
            using (Bitmap bitMap = new Bitmap(file))
            {
                result = rs.Decode(bitMap);
            }
            // Decode returns null when no code is found in the image.
            if (result != null)
            {
                lblQRCode.Text = "QR Code :  " + result.Text;
                imgShowImage.ImageUrl = "~/Uploads/ImgCheckQRCode/" + sFileName;
            }
            else
            {
                lblQRCode.Text = "Chưa có mã QRCode!!!";
            }
        }

        
    }
}
