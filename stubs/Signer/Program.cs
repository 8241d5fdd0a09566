// Stand-in for the signature pad driver, a device that cannot be had here. Like the driver it
// writes the captured signature as a PNG image to the path it is given; with no pad attached the
// image holds a drawn stroke instead of a captured one. Exit code 0 when written, 1 otherwise.
namespace Signer
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                return 1;
            }
            using (Bitmap bitmap = new Bitmap(320, 180))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(Color.DarkBlue, 4))
            {
                graphics.Clear(Color.White);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawBezier(pen, 20, 120, 80, 20, 140, 170, 200, 80);
                graphics.DrawBezier(pen, 200, 80, 240, 30, 260, 150, 300, 100);
                bitmap.Save(args[0], ImageFormat.Png);
            }
            return 0;
        }
    }
}
