/*
 * Produces QR code bitmaps through the QRCoder library at a chosen error-correction level. The
 * level is stored as a QRCoder ECCLevel field that starts at Q. A property translates it to and
 * from EnumPoziomKorekcji. Generuj reads the field on every call, so a level set beforehand
 * applies to all later codes.
 */
using System;
using System.Drawing;
using QRCoder;

namespace Narzedzia
{
    public class QRGenerator
    {
        private QRCodeGenerator.ECCLevel m_PoziomKorekcji = QRCodeGenerator.ECCLevel.Q;

        public QRGenerator()
        {

        }

        public QRGenerator(EnumPoziomKorekcji PoziomKorekcjiBledow)
        {
            PoziomKorekcji = PoziomKorekcjiBledow;
        }


        public EnumPoziomKorekcji PoziomKorekcji
        {
            get
            {
                switch (m_PoziomKorekcji)
                {
                    case QRCodeGenerator.ECCLevel.L: return EnumPoziomKorekcji.L;
                    case QRCodeGenerator.ECCLevel.M: return EnumPoziomKorekcji.M;
                    case QRCodeGenerator.ECCLevel.Q: return EnumPoziomKorekcji.Q;
                    case QRCodeGenerator.ECCLevel.H: return EnumPoziomKorekcji.H;
                    // This branch is only reached if the stored field holds a level other than the
                    // four mapped ones.
                    default: return EnumPoziomKorekcji.L;
                }
            }
            set
            {
                switch (value)
                {
                    case EnumPoziomKorekcji.L:
                        m_PoziomKorekcji = QRCoder.QRCodeGenerator.ECCLevel.L;
                        break;
                    case EnumPoziomKorekcji.M:
                        m_PoziomKorekcji = QRCoder.QRCodeGenerator.ECCLevel.M;
                        break;
                    case EnumPoziomKorekcji.Q:
                        m_PoziomKorekcji = QRCoder.QRCodeGenerator.ECCLevel.Q;
                        break;
                    case EnumPoziomKorekcji.H:
                        m_PoziomKorekcji = QRCoder.QRCodeGenerator.ECCLevel.H;
                        break;
                    // An unmapped enum value is ignored, and the previously stored level stays in
                    // force.
                    default: break;
                }
            }
        }

        public Bitmap Generuj(String TrescKodu)
        {
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(TrescKodu, m_PoziomKorekcji);
            QRCode qrCode = new QRCode(qrCodeData);
            // Renders 20 pixels per module; the caller owns the returned Bitmap and should dispose
            // it.
            return qrCode.GetGraphic(20);
        }

    }
}
