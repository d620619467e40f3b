using System;
using System.Drawing;
using QRCoder;

namespace belnofen.rgp30.RGPUtil
{
    /// <summary>
    /// QR code images, drawn by the QRCoder package, for the QR code part and the web build's
    /// text-table barcodes.
    /// </summary>
    public static class BarcodeHelper
    {
        /// <summary>
        /// Encodes text (null as "") as UTF-8 with error correction M. Each module takes the largest
        /// whole number of pixels (at least 1) that lets the code, quiet zone included, fit in size.
        /// autoSize true returns the code at that module size; false returns an image of exactly
        /// size with the code centred on the back colour. An empty size gives null.
        /// </summary>
        public static Image GetBCImage(Size size, Color fore, Color back, string text, bool autoSize)
        {
            if (size.Width <= 0 || size.Height <= 0) return null;
            using (QRCodeGenerator gen = new QRCodeGenerator())
            using (QRCodeData data = gen.CreateQrCode(text ?? "", QRCodeGenerator.ECCLevel.M, true, false, QRCodeGenerator.EciMode.Default, -1))
            using (QRCode code = new QRCode(data))
            {
                int ppm = Math.Max(1, Math.Min(size.Width, size.Height) / data.ModuleMatrix.Count);
                Bitmap bmp = code.GetGraphic(ppm, fore, back, true);
                if (autoSize) return bmp;

                Bitmap img = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.Clear(back);
                    g.DrawImage(bmp, (size.Width - bmp.Width) / 2, (size.Height - bmp.Height) / 2, bmp.Width, bmp.Height);
                }
                bmp.Dispose();
                return img;
            }
        }
    }
}
