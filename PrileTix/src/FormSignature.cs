/*
 * Displays stored signature image bytes in a fixed dialog with OK and Cancel. The constructor
 * decodes the bytes into a zoomed picture box, and each button closes the form with its own
 * DialogResult, which Enter and Escape also trigger.
 */
namespace PrileTix
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a stored signature. OK signs again, Cancel keeps the signature.
    /// </summary>
    public class FormSignature : Form
    {
        public FormSignature(byte[] signature, Form owner)
        {
            // Having an owner lets CenterParent place the dialog over that form.
            Owner = owner;
            Text = Properties.Resources.Signature;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 250);

            PictureBox picture = new PictureBox();
            // The 12-pixel margin on each side leaves 336 of the 360-pixel width.
            picture.SetBounds(12, 12, 336, 190);
            picture.BorderStyle = BorderStyle.FixedSingle;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            using (MemoryStream stream = new MemoryStream(signature))
            {
                // Copying into a new Bitmap lets the stream close, because an image from
                // FromStream needs its stream kept open.
                picture.Image = new Bitmap(Image.FromStream(stream));
            }

            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttonOK.SetBounds(192, 212, 75, 26);
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The Cancel button's right edge is 273 + 75 = 348, which keeps the same 12-pixel
            // margin.
            buttonCancel.SetBounds(273, 212, 75, 26);

            Controls.AddRange(new Control[] { picture, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
    }
}
