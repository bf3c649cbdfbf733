/*
 * Encrypts and decrypts byte arrays and UTF-8 strings with TripleDES, using a key and IV that
 * Start loads lazily from KluczDefault and WektorDefault through
 * ZamianaStringiBajty.StringNaBajty. Every transform calls Start first, so a new key takes effect
 * only after Wystartowal is reset, which UstawKLucz does. Failures never throw: byte methods
 * return null and string decryptors return an empty string, with the exception text kept in
 * OpisBledu.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Narzedzia
{
    public class SzyfrowanieDES
    {
        private ICryptoTransform ObiektSzyfrujacy;
        private ICryptoTransform ObiektOdszyfrowujacy;
        TripleDESCryptoServiceProvider Provider = new TripleDESCryptoServiceProvider();
        TripleDESCryptoServiceProvider ProviderLewy = new TripleDESCryptoServiceProvider();
        public string KluczDefault = "YOUR_3DES_KEY_HEX";
        public string WektorDefault = "YOUR_3DES_IV_HEX";
        public string OpisBledu = string.Empty;
        private Boolean Wystartowal = false;

        /// <summary>
        /// Runs the setup once. On failure Wystartowal stays false, so the next transform call
        /// retries with whatever KluczDefault holds then.
        /// </summary>
        private Boolean Start()
        {
            if (Wystartowal == true)
            {
                return true;
            }
            else
            {
                try
                {
                    Provider.Key = Narzedzia.ZamianaStringiBajty.StringNaBajty(KluczDefault);
                    Provider.IV = Narzedzia.ZamianaStringiBajty.StringNaBajty(WektorDefault);

                    ObiektSzyfrujacy = Provider.CreateEncryptor();
                    ObiektOdszyfrowujacy = Provider.CreateDecryptor();
                }
                catch(Exception ex)
                {
                    OpisBledu = ex.Message;
                    return false;
                }
                Wystartowal = true;
            }
            return true;
        }

        /// <summary>
        /// Start's result is ignored here, so a bad key shows only in OpisBledu and as null results
        /// from later transforms; the IV stays unchanged.
        /// </summary>
        public void UstawKLucz(string Klucz)
        {
            KluczDefault = Klucz;
            Wystartowal = false;
            Start();
        }

        /// <summary>
        /// Uses the separate ProviderLewy so that generating a key leaves the active Provider and
        /// its transforms untouched. The new key is only returned, not installed.
        /// </summary>
        public string GenerujKlucz()
        {
            ProviderLewy.GenerateKey();

            byte[] Klucz = ProviderLewy.Key;
            return Narzedzia.ZamianaStringiBajty.BajtyNaString(Klucz);

        }

        public byte[] SzyfrujBajt(byte[] Input)
        {
            if (Start() == false)
            {
                return null;
            }

            Byte[] Wynik;

            try
            {
                
                // A null Input throws on Input.Length inside the try and so also ends in a null
                // result.
                Wynik = ObiektSzyfrujacy.TransformFinalBlock(Input, 0, Input.Length);
            }
            catch(Exception ex)
            {
                this.OpisBledu = ex.Message;
                return null;
            }

            return Wynik;
        }

        public byte[] SzyfrujBajt(string Input)
        {
            Byte[] DaneWej = Encoding.UTF8.GetBytes(Input);
            return SzyfrujBajt(DaneWej);
        }

        public byte[] OdSzyfrujBajt(Byte[] Input)
        {
            if (Start() == false)
            {
                return null;
            }
            Byte[] Wynik;

            try
            {
                Wynik = ObiektOdszyfrowujacy.TransformFinalBlock(Input, 0, Input.Length);

            }
            catch(Exception ex)
            {
                this.OpisBledu = ex.Message;
                return null;
            }

            return Wynik;
        }

        public byte[] OdSzyfrujBajt(string Input)
        {
            return this.OdSzyfrujBajt(ZamianaStringiBajty.StringNaBajty(Input));
        }

        public string SzyfrujString(byte[] Input)
        {
            return ZamianaStringiBajty.BajtyNaString(this.SzyfrujBajt(Input));
        }

        public string SzyfrujString(string Input)
        {

            return ZamianaStringiBajty.BajtyNaString(this.SzyfrujBajt(Encoding.UTF8.GetBytes(Input)));
        }

        /// <summary>
        /// A null from OdSzyfrujBajt makes GetString throw, which the catch turns into an empty
        /// string.
        /// </summary>
        public string OdSzyfrujString(byte[] Input)
        {
            try
            {
                return Encoding.UTF8.GetString(OdSzyfrujBajt(Input));
            }
            catch(Exception ex)
            {
                this.OpisBledu = ex.Message;
                return string.Empty;
            }
        }

        public string OdSzyfrujString(string Input)
        {
            try
            {
                return Encoding.UTF8.GetString(this.OdSzyfrujBajt(Input));
            }
            catch (Exception ex)
            {
                this.OpisBledu = ex.Message;
                return string.Empty;
            }

        }
    }
}
