/*
 * Holds the QR matrix data that derived renderers draw from; it is set through a constructor or
 * SetQRCodeData, and Dispose clears it.
 */
namespace Kontrolki
{
    public abstract class AbstrakcyjnaKontrolkaQR
    {
        protected DaneQRKod QrCodeData { get; set; }

        protected AbstrakcyjnaKontrolkaQR() { }

        protected AbstrakcyjnaKontrolkaQR(DaneQRKod data)
        {
            this.QrCodeData = data;
        }

        public virtual void SetQRCodeData(DaneQRKod data)
        {
            this.QrCodeData = data;
        }

        public void Dispose()
        {
            this.QrCodeData = null;
        }
    }
}
