/*
 * Stores a configuration string in a DES-encrypted UTF-16 file and reads it back, optionally
 * mirrored to a second local file. Reading prefers the local copy, falls back to the main file,
 * decrypts it, checks that the text holds the m_strTest marker and then hands it to the virtual
 * mOdczytaj. Saving asks the virtual mPodajKonfiguracje for the text and writes the same encrypted
 * bytes to both files. Derived classes override the three virtual hooks and use
 * mstrOdczytajParametr to take "name value;" pairs off the decrypted text in order. The key and IV
 * are filled lazily by mUstawKlucz, which every read and write path calls first.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TorroVex
{
    public class KonfiguracjaPolaczeniaBazowa
    {
        /// <summary>
        /// Path of the main file; a read fails when it is missing and the local copy could not be
        /// opened.
        /// </summary>
        protected string m_strPlik = "";
        /// <summary>
        /// Optional second file; an empty string turns off both the preferred read and the mirrored
        /// write.
        /// </summary>
        protected string m_strPlikLokalny = "";
        protected string m_strKlucz = "";
        /// <summary>
        /// Marker the decrypted text must contain, otherwise reading is reported as failed.
        /// </summary>
        protected string m_strTest = "Test: Test; ";

        /// <summary>
        /// DES needs an 8-byte key and an 8-byte IV (its block size), so both arrays keep this
        /// length.
        /// </summary>
        private byte[] m_tab_byKlucz = new byte[8];
        private byte[] m_tab_byIV = new byte[8];

        /// <summary>
        /// Makes mUstawKlucz fill the arrays only once per instance.
        /// </summary>
        private Boolean m_bKluczUstawiony = false;

        /// <summary>
        /// The null checks rebuild an array if a field was cleared, so the assignments below cannot
        /// throw.
        /// </summary>
        private void mUstawKlucz()
        {
            if (m_bKluczUstawiony)
            {
                return;
            }

            if (m_tab_byKlucz == null)
            {
                m_tab_byKlucz = new byte[8];
            }
            m_tab_byKlucz[0] = 0x01; m_tab_byKlucz[1] = 0x02; m_tab_byKlucz[2] = 0x03;
            m_tab_byKlucz[3] = 0x04; m_tab_byKlucz[4] = 0x05; m_tab_byKlucz[5] = 0x06;
            m_tab_byKlucz[6] = 0x07; m_tab_byKlucz[7] = 0x08;

            if (m_tab_byIV == null)
            {
                m_tab_byIV = new byte[8];
            }
            m_tab_byIV[0] = 0x01; m_tab_byIV[1] = 0x02; m_tab_byIV[2] = 0x03;
            m_tab_byIV[3] = 0x04; m_tab_byIV[4] = 0x05; m_tab_byIV[5] = 0x06;
            m_tab_byIV[6] = 0x07; m_tab_byIV[7] = 0x08;

            m_bKluczUstawiony = true;
        }

        /// <summary>
        /// Returns true only when a file was opened, decrypted, held the marker and was accepted by
        /// mOdczytaj.
        /// </summary>
        protected Boolean mOdczytajKonfiguracje()
        {
            FileStream t_Strumien = null;

            mUstawKlucz();
            // A local copy that is missing or fails to open is passed over silently; only errors
            // on the main file are shown to the user.
            if (m_strPlikLokalny.Length > 0)
            {
                if (File.Exists(m_strPlikLokalny))
                {
                    try
                    {
                        t_Strumien = new FileStream(m_strPlikLokalny, FileMode.Open, FileAccess.Read);
                    }
                    catch
                    {
                        t_Strumien = null;
                    }
                }
            }

            if (t_Strumien == null)
            {
                if (File.Exists(m_strPlik))
                {
                    try
                    {
                        t_Strumien = new FileStream(m_strPlik, FileMode.Open, FileAccess.Read);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
                                                               
            String t_strOdczyt = "";
            DESCryptoServiceProvider t_CSP = null;

            try
            {
                t_CSP = new DESCryptoServiceProvider();
                t_CSP.IV = m_tab_byIV;
                t_CSP.Key = m_tab_byKlucz;
                ICryptoTransform t_ICT = t_CSP.CreateDecryptor();

                // Decryption must start at the first encrypted byte.
                t_Strumien.Position = 0;

                CryptoStream t_CStream = new CryptoStream(t_Strumien, t_ICT, CryptoStreamMode.Read);
                // UnicodeEncoding matches the encoding used in ZapiszKonfiguracjeDoPliku, so the
                // same bytes decode back into the same text.
                StreamReader t_SReader = new StreamReader(t_CStream, new UnicodeEncoding());
                t_strOdczyt += t_SReader.ReadToEnd();
                t_SReader.Close();
                t_CStream.Close();
            }
            catch (Exception ex)
            {
                // Only the file stream is closed here, because the reader and crypto stream may
                // not exist yet.
                t_Strumien.Close();
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }


            String t_strTest = m_strTest;
            Int32 t_iPozycja = t_strOdczyt.IndexOf(t_strTest);
            if (t_iPozycja == -1)
            {
                System.Windows.Forms.MessageBox.Show("Configuration reading problem");
                return false;
            }

            return (this.mOdczytaj(t_strOdczyt));
        }

        /// <summary>
        /// The result of the optional read is ignored, so changes and saving go ahead even when no
        /// file could be read.
        /// </summary>
        protected Boolean mbZmienKonfiguracje(Boolean p_bOdczytaj)
        {
            mUstawKlucz();
            if (p_bOdczytaj)
            {
                this.mOdczytajKonfiguracje();
            }
            if (this.mZmienKonfiguracje())
            {
                // Saving happens only after the derived class reports that its change succeeded.
                return ZapiszKonfiguracjeDoPliku();
            }
            return false;
        }

        /// <summary>
        /// Any exception from the derived text or from encoding yields false instead of
        /// propagating.
        /// </summary>
        public Boolean ZapiszKonfiguracjeDoPliku()
        {
            try
            {
                String t_strKonfiguracja = mPodajKonfiguracje();
                UnicodeEncoding t_UE = new UnicodeEncoding();
                mUstawKlucz();
                byte[] t_by = t_UE.GetBytes(t_strKonfiguracja);
                return mbZapiszWPliku(t_by);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// FileMode.Create truncates both files, so each write replaces the old contents
        /// completely.
        /// </summary>
        public Boolean mbZapiszWPliku(byte[] p_byKonfiguracja)
        {
            FileStream t_Strumien = null;
            FileStream t_StrumienLokalny = null;

            try
            {
                // If opening either file throws, the message is shown and nothing is encrypted.
                t_Strumien = new FileStream(m_strPlik, FileMode.Create, FileAccess.Write);
                if (m_strPlikLokalny.Length > 0)
                {
                    t_StrumienLokalny = new FileStream(m_strPlikLokalny, FileMode.Create, FileAccess.Write);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }

            DESCryptoServiceProvider t_CSP = null;

            try
            {
                t_CSP = new DESCryptoServiceProvider();
                t_CSP.IV = m_tab_byIV;
                t_CSP.Key = m_tab_byKlucz;
                ICryptoTransform t_ICT = t_CSP.CreateEncryptor();
                // Closing the crypto stream writes the final padded block and closes the main file
                // under it.
                CryptoStream t_CStream = new CryptoStream(t_Strumien, t_ICT, CryptoStreamMode.Write);

                t_CStream.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                t_CStream.Close();

                if (t_StrumienLokalny != null)
                {
                    // The same encryptor is used again, so the local copy gets the same ciphertext
                    // as the main file.
                    t_CStream = new CryptoStream(t_StrumienLokalny, t_ICT, CryptoStreamMode.Write);
                    t_CStream.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                    t_CStream.Close();
                }
            }
            catch (CryptographicException)
            {
                for (Int32 i = 0; i < p_byKonfiguracja.Length; i++)
                {
                    p_byKonfiguracja[i] = (byte)(p_byKonfiguracja[i] ^ m_tab_byKlucz[i % 8]);
                }
                t_Strumien.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                if (t_StrumienLokalny != null)
                {
                    t_StrumienLokalny.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                }
            }

            t_Strumien.Close();
            if (t_StrumienLokalny != null)
            {
                t_StrumienLokalny.Close();
            }
            return true;
        }

        /// <summary>
        /// Deletion errors are swallowed; the method never reports whether the files are gone.
        /// </summary>
        protected void mUsunPlik()
        {
            try
            {
                if (File.Exists(m_strPlik))
                {
                    File.Delete(m_strPlik);
                }

                if (File.Exists(m_strPlikLokalny))
                {
                    File.Delete(m_strPlikLokalny);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The name is assumed to start the string, because the value is cut from the name's length
        /// and not from the found position. Example: "Port: 80; Host: x" with "Port:" finds ';' at
        /// 8, takes Substring(5, 3) = " 80", trims it to "80" and leaves " Host: x" in the string.
        /// Parameters must therefore be read in the order they were written.
        /// </summary>
        protected String mstrOdczytajParametr(ref String r_strKonfiguracja, String p_strParametr)
        {
            Int32 t_iPozycja = r_strKonfiguracja.IndexOf(p_strParametr);
            if (t_iPozycja == -1)
            {
                // A missing name returns an empty string and leaves the text unchanged.
                return "";
            }

            String t_strWynik = "";
            Int32 t_iOstatniaPozycja = r_strKonfiguracja.IndexOf(';');
            if (t_iOstatniaPozycja == -1)
            {
                // Without a ';' the rest of the text is the value and nothing is left to parse.
                t_iOstatniaPozycja = r_strKonfiguracja.Length;
                t_strWynik = r_strKonfiguracja.Substring(p_strParametr.Length, t_iOstatniaPozycja - p_strParametr.Length);
                r_strKonfiguracja = "";
            }
            else
            {
                t_strWynik = r_strKonfiguracja.Substring(p_strParametr.Length, t_iOstatniaPozycja - p_strParametr.Length);
                // Skips the ';' so the next call begins just after it.
                t_iOstatniaPozycja++;
                r_strKonfiguracja = r_strKonfiguracja.Substring(t_iOstatniaPozycja, r_strKonfiguracja.Length - t_iOstatniaPozycja);
            }
            t_strWynik = t_strWynik.TrimStart(new Char[] { ' ' });
            return t_strWynik;
        }

        /// <summary>
        /// Receives the whole decrypted text, marker included; its result becomes the result of
        /// mOdczytajKonfiguracje.
        /// </summary>
        protected virtual Boolean mOdczytaj(String p_strKonfiguracja)
        {
            //Po odczytaniu konfiguracji sprawdzic czy dane sa poprawne. Jezeli nie to zwrocic wartosc false.
            //Metoda potrzebna klasom pochodnym. Jednak trudno ja uczynic abstrakcyjna, poniewaz
            //uzywajace jej (np. mOdczytajKonfiguracje) metody nie wiedza jakie konkretnie
            //obiekty zrodlowe zostana uzyte.
            return true;
        }

        protected virtual Boolean mZmienKonfiguracje()
        {
            //Jezeli cos sie nie powiodlo zwrocic false.
            //Nie mozna uczynic tej metody abstrakcyjna, bo wywolywanie jej nastepuje w klasie bazowej.
            return true;
        }

        /// <summary>
        /// The returned text is UTF-16 encoded and encrypted as it stands, so it should include
        /// m_strTest for a later read to succeed.
        /// </summary>
        protected virtual String mPodajKonfiguracje()
        {
            //Metoda zwraca konfiguracje, ktora ma byc zapisana w pliku.
            //Metoda wywolywana jest przez funkcje ZapiszKonfiguracjeDoPliku w
            //sytuacji kiedy chce sie zachowac aktualna konfiguracje.
            //Nie mozna uczynic tej metody abstrakcyjna, bo wywolywanie jej nastepuje w klasie bazowej
            return "";
        }
    }
}
