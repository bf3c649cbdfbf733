/*
 * Stores connection settings as DES-encrypted UTF-16 text in a main file and an optional local
 * copy. Subclasses override three hooks: mPodajKonfiguracje to build the text, mOdczytaj to parse
 * it and mZmienKonfiguracje to edit it. This class holds the fixed 8-byte key and IV, which every
 * read or write path sets up through mUstawKlucz before using the cipher. Reading prefers the
 * local copy, and writing truncates and rewrites both files.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Obsługa konfiguracji połączeń.
    /// </summary>
    public class KonfiguracjaPolaczeniaBazowa
    {
        protected String m_strPlik = "";
        protected String m_strPlikLokalny = "";
        protected String m_strKlucz = "";
        /// <summary>
        /// Put at the start of every stored text and looked for after decryption, so a wrong or
        /// damaged file is rejected before parsing. The subclass parser strips it by its length.
        /// </summary>
        protected String m_strTest = "Test: Test; ";
        private Byte[] m_tab_byKlucz = new Byte[8];
        private Byte[] m_tab_byIV = new Byte[8];
        /// <summary>
        /// Lets mUstawKlucz fill the arrays on the first call only, since every read, write and
        /// edit path calls it.
        /// </summary>
        private Boolean m_bKluczUstawiony = false;

        private void mUstawKlucz()
        {
            if (m_bKluczUstawiony)
                return;

            if (m_tab_byKlucz == null)
                m_tab_byKlucz = new Byte[8];
            m_tab_byKlucz[0] = 1;
            m_tab_byKlucz[1] = 2;
            m_tab_byKlucz[2] = 3;
            m_tab_byKlucz[3] = 4;
            m_tab_byKlucz[4] = 5;
            m_tab_byKlucz[5] = 6;
            m_tab_byKlucz[6] = 7;
            m_tab_byKlucz[7] = 8;

            if (m_tab_byIV == null)
                m_tab_byIV = new Byte[8];
            m_tab_byIV[0] = 24;
            m_tab_byIV[1] = 29;
            m_tab_byIV[2] = 23;
            m_tab_byIV[3] = 24;
            m_tab_byIV[4] = 23;
            m_tab_byIV[5] = 23;
            m_tab_byIV[6] = 22;
            m_tab_byIV[7] = 26;

            m_bKluczUstawiony = true;
        }

        protected Boolean mOdczytajKonfiguracje()
        {
            mUstawKlucz();

            FileStream fs = null;
            // The local copy wins whenever it exists and opens. If it cannot be opened, the main
            // file is tried; if the main file is missing, the method returns false with no
            // message, which callers take as having no settings yet.
            if (m_strPlikLokalny.Length > 0)
            {
                if (File.Exists(m_strPlikLokalny))
                {
                    try { fs = new FileStream(m_strPlikLokalny, FileMode.Open, FileAccess.Read); }
                    catch
                    {
                        fs = null;
                    }
                }
            }
            if (fs == null)
            {
                if (!File.Exists(m_strPlik))
                    return false;

                // Jeżeli nie uda siępej konfiguracji odczytać, to nie ma co dalej robić
                try { fs = new FileStream(m_strPlik, FileMode.Open, FileAccess.Read); }
                catch (Exception _e)
                {
                    Wyjatki.Obsluz(_e, Napisy.Napis("Nie udało się odczytać pliku konfiguracji połączenia"));
                    return false;
                }
            }

            String strOdczytanaKonfiguracja = "";
            try
            {
                DESCryptoServiceProvider desCSP = new DESCryptoServiceProvider();
                desCSP.IV = m_tab_byIV;
                desCSP.Key = m_tab_byKlucz;
                ICryptoTransform cryptoTransform = desCSP.CreateDecryptor();
                // The stream is rewound so decryption always starts at the first block.
                fs.Seek(0, SeekOrigin.Begin);
                CryptoStream cryptoStream = new CryptoStream(fs, cryptoTransform, CryptoStreamMode.Read);

                // UnicodeEncoding (UTF-16 little-endian) matches the encoding
                // ZapiszKonfiguracjeDoPliku uses. Closing the reader closes the crypto stream and
                // the file along with it.
                StreamReader sr = new StreamReader(cryptoStream, new UnicodeEncoding());
                strOdczytanaKonfiguracja = sr.ReadToEnd();
                sr.Close();
                cryptoStream.Close();
            }
            catch (Exception _e)
            {
                // Only on this failure path is the file closed here, because the reader that would
                // normally close it may not exist yet.
                fs.Close();
                Wyjatki.Obsluz(_e, Napisy.Napis("Nie udało się odszyfrować konfiguracji połączenia"));
                return false;
            }

            // czy prawidłowo odczytaliśmy konfigurację
            String strTmp = m_strTest;
            // Decrypted text that lacks the marker counts as unreadable, even when decryption
            // itself succeeded.
            if (strOdczytanaKonfiguracja.IndexOf(strTmp) == -1)
            {
                Wyjatki.Obsluz(Napisy.Napis("Nie udało się odczytać konfiguracji połączenia"));
                return false;
            }

            return mOdczytaj(strOdczytanaKonfiguracja);
        }

        /// <summary>
        /// The result of the reload is ignored, so a missing file still leads to the dialog with
        /// the current field values. Because of the &amp;&amp; short-circuit, a cancelled dialog
        /// skips the save, and true needs both the edit and the save to succeed.
        /// </summary>
        protected Boolean mbZmienKonfiguracje(Boolean p_bOdczytaj)
        {
            mUstawKlucz();

            if (p_bOdczytaj)
            {
                mOdczytajKonfiguracje();
            }

            if (mZmienKonfiguracje() && ZapiszKonfiguracjeDoPliku())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any exception while building or encoding the text turns into false, with no message
        /// shown.
        /// </summary>
        public Boolean ZapiszKonfiguracjeDoPliku()
        {
            try
            {
                String strKonfiguracja = mPodajKonfiguracje();
                mUstawKlucz();

                UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                byte[] byKonfiguracja = unicodeEncoding.GetBytes(strKonfiguracja);

                return mbZapiszWPliku(byKonfiguracja);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Boolean mbZapiszWPliku(Byte[] p_byKonfiguracja)
        {
            FileStream fsLokalny = null;
            FileStream fs = null;
            try
            {
                // FileMode.Create empties an existing file, so the old settings are gone from this
                // point on.
                fs = new FileStream(m_strPlik, FileMode.Create, FileAccess.Write);
                if (m_strPlikLokalny.Length > 0)
                {
                    fsLokalny = new FileStream(m_strPlikLokalny, FileMode.Create, FileAccess.Write);
                }
            }
            catch (Exception _e)
            {
                Wyjatki.Obsluz(_e, "Nie udało się zapisać konfiguracji połączenia");
                // When only the local file fails, the settings are still written to the main file.
                if (fs == null)
                    return true;
            }


            try
            {
                DESCryptoServiceProvider desCSP = new DESCryptoServiceProvider();
                desCSP.IV = m_tab_byIV;
                desCSP.Key = m_tab_byKlucz;
                ICryptoTransform cryptoTransform = desCSP.CreateEncryptor();

                // Closing the crypto stream writes the final padded block. The local copy gets its
                // own encryptor, so both files hold the same ciphertext.
                CryptoStream cs = new CryptoStream(fs, cryptoTransform, CryptoStreamMode.Write);
                cs.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                cs.Close();

                if (fsLokalny != null)
                {
                    CryptoStream csLokalny = new CryptoStream(fsLokalny, desCSP.CreateEncryptor(), CryptoStreamMode.Write);
                    csLokalny.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                    csLokalny.Close();
                }
            }
            catch (CryptographicException)
            {
                // If a CryptographicException occurs, each byte is XORed with the key instead,
                // taking key byte i % 8 (byte 9 uses key[1]). This changes the caller's array in
                // place before writing it to both files.
                for (Int32 i32Idx = 0; i32Idx < p_byKonfiguracja.Length; i32Idx++)
                {
                    p_byKonfiguracja[i32Idx] = (Byte)(p_byKonfiguracja[i32Idx] ^ m_tab_byKlucz[i32Idx % 8]);
                }

                fs.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                if (fsLokalny != null)
                {
                    fsLokalny.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                }
            }


            fs.Close();
            if (fsLokalny != null)
            {
                fsLokalny.Close();
            }

            return true;
        }

        /// <summary>
        /// Removes both files and ignores any error, such as a locked file, so a partial delete
        /// goes unreported.
        /// </summary>
        protected void mUsunPlik()
        {
            try
            {
                if (File.Exists(m_strPlik))
                    File.Delete(m_strPlik);
                if (File.Exists(m_strPlikLokalny))
                    File.Delete(m_strPlikLokalny);
            }
            catch { }
        }

        /// <summary>
        /// Checks only that the parameter occurs somewhere, but then reads as if the text starts
        /// with it. Example: "A: x; B: y" with "A:" finds ';' at 4, takes " x", trims it to "x" and
        /// leaves " B: y" in the ref string.
        /// </summary>
        protected String mstrOdczytajParametr(ref String r_strKonfiguracja, String p_strParametr)
        {
            if (r_strKonfiguracja.IndexOf(p_strParametr) == -1)
                return "";

            Int32 i32Kropka = r_strKonfiguracja.IndexOf(';');
            String strTmp = "";
            if (i32Kropka == -1)
            {
                i32Kropka = r_strKonfiguracja.Length;
                strTmp = r_strKonfiguracja.Substring(p_strParametr.Length, i32Kropka - p_strParametr.Length);
                r_strKonfiguracja = "";
            }
            else
            {
                strTmp = r_strKonfiguracja.Substring(p_strParametr.Length, i32Kropka - p_strParametr.Length);
                i32Kropka++;
                r_strKonfiguracja = r_strKonfiguracja.Substring(i32Kropka, r_strKonfiguracja.Length - i32Kropka);
            }

            return strTmp.TrimStart(new Char[] { ' ' });
        }

        /// <summary>
        /// The default hooks accept any text, report an edit as done without showing a dialog, and
        /// serialise to an empty string.
        /// </summary>
        protected virtual Boolean mOdczytaj(String p_strKonfiguracja)
        {
            return true;    
        }

        protected virtual Boolean mZmienKonfiguracje()
        {
            return true;
        }

        protected virtual String mPodajKonfiguracje()
        {
            return "";
        }
    }
}
