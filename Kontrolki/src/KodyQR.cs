/*
 * Renders the inherited QR module matrix into a bitmap, one pixelsPerModule-sized square per
 * module, dark where the entry is true and light otherwise. The short GetGraphic overloads all end
 * in the Color overload. OdeslijGrafike renders the same grid but can centre an icon, cutting dark
 * modules away under a rounded border built by UtworzProstokat. Both methods read the matrix as
 * rows of columns, so QR data must be set before either is called. With drawQuietZones false, four
 * modules on each side are cropped off.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Kontrolki
{
    public class KodyQR : AbstrakcyjnaKontrolkaQR, IDisposable
    {
        public KodyQR() : base() { }

        public KodyQR(DaneQRKod data) : base(data) { }

        public Bitmap GetGraphic(int pixelsPerModule)
        {
            // Black on white, with quiet zones kept.
            return GetGraphic(pixelsPerModule, Color.Black, Color.White);
        }

        public Bitmap GetGraphic(int pixelsPerModule, string darkColorHtmlHex, string lightColorHtmlHex, bool drawQuietZones = true)
        {
            // FromHtml accepts HTML colour notation such as "#RRGGBB" or a named colour.
            var darkColor = ColorTranslator.FromHtml(darkColorHtmlHex);
            var lightColor = ColorTranslator.FromHtml(lightColorHtmlHex);
            return GetGraphic(pixelsPerModule, darkColor, lightColor, drawQuietZones);
        }

        public Bitmap GetGraphic(int pixelsPerModule, Color darkColor, Color lightColor, bool drawQuietZones = true)
        {
            // Without quiet zones, size shrinks by eight modules and the first four rows and
            // columns are drawn at negative coordinates, off the bitmap. For example, 29 modules
            // at 10 px give offset 40 and a 210 px image; the loop visits modules 0–24, and
            // modules 4–24 land at 0–200.
            int offset = drawQuietZones ? 0 : (pixelsPerModule * 4);

            int size = (QrCodeData.MacierzModulowa.Count - (drawQuietZones ? 0 : 8)) * pixelsPerModule;
            Bitmap bmp = new Bitmap(size, size);
            Graphics graph = Graphics.FromImage(bmp);

            for (int xx = 0; xx < size + offset; xx += pixelsPerModule)
            {
                for (int yy = 0; yy < size + offset; yy += pixelsPerModule)
                {
                    // (yy + pixelsPerModule) / pixelsPerModule - 1 equals yy / pixelsPerModule,
                    // the module index; the first index is the row (y) and the second the column
                    // (x).
                    bool square = QrCodeData.MacierzModulowa[(yy + pixelsPerModule) / pixelsPerModule - 1][(xx + pixelsPerModule) / pixelsPerModule - 1];

                    if (square)
                    {
                        graph.FillRectangle(new SolidBrush(darkColor),
                            new Rectangle(xx - offset, yy - offset, pixelsPerModule, pixelsPerModule));
                    }
                    else
                    {
                        graph.FillRectangle(new SolidBrush(lightColor),
                            new Rectangle(xx - offset, yy - offset, pixelsPerModule, pixelsPerModule));
                    }
                }
            }

            graph.Save();
            return bmp;
        }

        /// <summary>
        /// Zwraca grafikę kodu QR uwzględniając ikonę w centrum kodu.
        /// </summary>
        /// <param name="pixelsPerModule">Szerokość (w pikselach) pojedynczego kwadratu reprezentującego jego moduł.</param>
        /// <param name="darkColor">Kolor ciemnej barwy kwadratu modułu QR.</param>
        /// <param name="lightColor">Kolor jasnej barwy kwadratu modułu QR.</param>
        /// <param name="icon">Ikona, którą należy osadzić na QR. Domyślnie null - jeżeli null zwraca oryginalny kod QR</param>
        /// <param name="iconSizePercent">Procent prostokąta ograniczającego kod QR do wielkości osadzanej ikony. Wartość w przedziale 1 - 100. Domyślnie 15.</param>
        /// <param name="iconBorderWidth">Szerokość ramki ikony w pikselach. Domyślnie 6.</param>
        /// <param name="drawQuietZones">Odstępy pomiędzy krawędzią grafiki, a zawartością.</param>
        /// <returns>Bitmapa z kodem QR.</returns>
        public Bitmap OdeslijGrafike(int pixelsPerModule, Color darkColor, Color lightColor, Bitmap icon = null, int iconSizePercent = 15, int iconBorderWidth = 6, bool drawQuietZones = true)
        {
            int offset = drawQuietZones ? 0 : (pixelsPerModule * 4);
            int size = (QrCodeData.MacierzModulowa.Count - (drawQuietZones ? 0 : 8)) * pixelsPerModule;
            // 24 bpp has no alpha channel, so Clear fills the whole image with lightColor, and any
            // area not painted by a dark module keeps that colour.
            Bitmap bmp = new Bitmap(size, size, PixelFormat.Format24bppRgb);
            Graphics graph = Graphics.FromImage(bmp);

            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.CompositingQuality = CompositingQuality.HighQuality;
            graph.Clear(lightColor);

            // An icon is embedded only when one is given and the percentage is 1–100; otherwise
            // the output is the plain grid.
            bool embedIcon = icon != null && iconSizePercent > 0 && iconSizePercent <= 100;

            GraphicsPath roundedRectIconBorder = null;
            float iconSize = 0;
            float iconY = 0, iconXC = 0, iconYC = 0;

            if (embedIcon)
            {
                // The icon width is a share of the bitmap width, and its height keeps the icon's
                // aspect ratio; e.g. 290 px, 15% and a 100×50 icon give 43.5×21.75 placed at
                // (123.25, 134.125).
                iconSize = iconSizePercent * bmp.Width / 100f;
                iconY = embedIcon ? iconSize * icon.Height / icon.Width : 0;
                iconXC = (bmp.Width - iconSize) / 2;
                iconYC = (bmp.Height - iconY) / 2;

                // The border box grows by iconBorderWidth on every side, and its corner radius is
                // twice that width, so the default 6 gives a 12 px radius.
                var iconBorderRectangle = new RectangleF(iconXC - iconBorderWidth, iconYC - iconBorderWidth, iconSize + iconBorderWidth * 2, iconY + iconBorderWidth * 2);

                roundedRectIconBorder = UtworzProstokat(
                    iconBorderRectangle,
                    iconBorderWidth * 2);
            }

            var transparentBrush = new SolidBrush(lightColor);
            var darkBrush = new SolidBrush(darkColor);

            for (int xx = 0; xx < size + offset; xx += pixelsPerModule)
            {
                for (int yy = 0; yy < size + offset; yy += pixelsPerModule)
                {
                    bool square = QrCodeData.MacierzModulowa[(yy + pixelsPerModule) / pixelsPerModule - 1][(xx + pixelsPerModule) / pixelsPerModule - 1];

                    if (square)
                    {
                        var rect = new Rectangle(xx - offset, yy - offset, pixelsPerModule, pixelsPerModule);

                        if (embedIcon)
                        {
                            // Subtracting the rounded border from each dark square clips only the
                            // modules that overlap it, which leaves the light background behind
                            // the icon and its border.
                            var region = new Region(rect);
                            region.Exclude(roundedRectIconBorder);
                            graph.FillRegion(darkBrush, region);
                        }
                        else
                            graph.FillRectangle(darkBrush, rect);
                    }
                    else
                    {
                        graph.FillRectangle(transparentBrush,
                            new Rectangle(xx - offset, yy - offset, pixelsPerModule, pixelsPerModule));
                    }
                }
            }

            // The icon is drawn last so it sits over the cleared area, with the whole source image
            // scaled into rectIcon.
            if (embedIcon)
            {
                var rectIcon = new RectangleF(iconXC, iconYC, iconSize, iconY);
                graph.DrawImage(icon, rectIcon, new RectangleF(0, 0, icon.Width, icon.Height), GraphicsUnit.Pixel);
            }

            graph.Save();
            return bmp;
        }

        /// <summary>
        /// Each arc uses a 2×Promien bounding square at one corner, giving corners of radius
        /// Promien, and sweeps 90° clockwise: top-left from 180°, then top-right from 270°,
        /// bottom-right from 0° and bottom-left from 90°. The lines join the arcs, and CloseFigure
        /// closes the last gap so the path can be excluded from a Region.
        /// </summary>
        internal GraphicsPath UtworzProstokat(RectangleF ZewnetrznyProstokat, int Promien)
        {
            var sciezka = new GraphicsPath();

            sciezka.AddArc(ZewnetrznyProstokat.X, ZewnetrznyProstokat.Y, Promien * 2, Promien * 2, 180, 90);
            sciezka.AddLine(ZewnetrznyProstokat.X + Promien, ZewnetrznyProstokat.Y, ZewnetrznyProstokat.Right - Promien * 2, ZewnetrznyProstokat.Y);

            sciezka.AddArc(ZewnetrznyProstokat.X + ZewnetrznyProstokat.Width - Promien * 2, ZewnetrznyProstokat.Y, Promien * 2, Promien * 2, 270, 90);
            sciezka.AddLine(ZewnetrznyProstokat.Right, ZewnetrznyProstokat.Y + Promien * 2, ZewnetrznyProstokat.Right, ZewnetrznyProstokat.Y + ZewnetrznyProstokat.Height - Promien * 2);

            sciezka.AddArc(ZewnetrznyProstokat.X + ZewnetrznyProstokat.Width - Promien * 2, ZewnetrznyProstokat.Y + ZewnetrznyProstokat.Height - Promien * 2, Promien * 2, Promien * 2, 0, 90);
            sciezka.AddLine(ZewnetrznyProstokat.Right - Promien * 2, ZewnetrznyProstokat.Bottom, ZewnetrznyProstokat.X + Promien * 2, ZewnetrznyProstokat.Bottom);

            sciezka.AddArc(ZewnetrznyProstokat.X, ZewnetrznyProstokat.Bottom - Promien * 2, Promien * 2, Promien * 2, 90, 90);
            sciezka.AddLine(ZewnetrznyProstokat.X, ZewnetrznyProstokat.Bottom - Promien * 2, ZewnetrznyProstokat.X, ZewnetrznyProstokat.Y + Promien * 2);

            sciezka.CloseFigure();

            return sciezka;
        }
    }
}
