/*
 * Reads a card through a separate connector process instead of the serial port, and exchanges data
 * with it through two files in the temp directory. UstawPortRS and OdczytajCzytnik both start that
 * process when no process of that name is running. Each read first creates the start file, then
 * polls for the data file. The data file is accepted only once the start file is gone, which the
 * existing comment says the process does after a correct start.
 */
using System;
using System.Diagnostics;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// https://www.hidglobal.com/products/omnikey-CK
    /// </summary>
    public class CzytnikOMNIKEY5427CKInterfaceHID : CzytnikRSAbstrakcyjny
    {
        public override string NazwaCzytnika()
        {
            return "Omnikey 5427 CK interface HID";
        }

        protected Narzedzia.UruchomienieProgramuZewnetrznego Uruchomienie = new Narzedzia.UruchomienieProgramuZewnetrznego();

        /// <summary>
        /// The data file is deleted after each read, so the same content is not read again.
        /// </summary>
        private string Plik = System.IO.Path.GetTempPath() + "\\KGHMHID.TXT";
        private string PlikStart = System.IO.Path.GetTempPath() + "\\KGHMHIDSTART.TXT";
        //jeżeli pliku nie ma to znaczy ze sterownik nie dziala poprawnie - bedzie sie powtarzalo wylaczenie i wlaczenie
        //plik kasowany przez sterownik gdy uruchomienie poprawne

        private bool StartDrivera()
        {
            // Looks the process up by name without the .exe extension. When it is absent, it is
            // launched from the current working directory and the launch result is returned.
            if (Process.GetProcessesByName("KGHMHIDCOnnector").Length == 0)
            {
                Uruchomienie.NazwaProgramu = "KGHMHIDCOnnector.exe";
                Uruchomienie.Katalog = System.Environment.CurrentDirectory;
                return Uruchomienie.Wykonaj(string.Empty, 0, false);
            }
            return true;
        }

        public override bool UstawPortRS(string p_strOpisPortu)
        {
            return StartDrivera();
        }

 
        /// <summary>
        /// Reports that no serial port is used, because all traffic goes through the files.
        /// </summary>
        public override bool _CzyUzywamyPortuRS
        {
            get
            {
                return false;
            }
        }

        string m_strAdresUrzadzenia1=string.Empty;
        string m_strAdresUrzadzenia2=string.Empty;
        string m_strBody = string.Empty;

        string m_strOdczytanaKarta = string.Empty;
        DateTime m_dtCzasOdczytaniaKarty = DateTime.MinValue;

        /// <summary>
        /// Odczytuje czytnik
        /// </summary>
        /// <returns></returns>
        public override string OdczytajCzytnik()
        {
            if (!System.IO.File.Exists(PlikStart))
            {
                try
                {
                    System.IO.File.Create(PlikStart).Close();
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            

            if (!StartDrivera())
            {
                return string.Empty;
            }

            string tmp = string.Empty;

            bool ok = true;
            // 50 passes, with a 100 ms sleep after each unsuccessful pass, give roughly five
            // seconds of waiting.
            int licznik = 50;

            System.IO.StreamReader sr;
            while (ok && licznik>0)
            {
                licznik--;
                try
                {
                    if (System.IO.File.Exists(Plik) && (!System.IO.File.Exists(PlikStart)))
                    {
          
                        sr = new System.IO.StreamReader(Plik);

                        tmp = sr.ReadToEnd().Trim();
                        sr.Close();

                        System.IO.File.Delete(Plik);
                        // Content of two characters or fewer is still deleted and kept in tmp, but
                        // polling continues. If nothing longer arrives, that short text is
                        // returned.
                        if (tmp.Length > 2)
                        {
                            ok = false;
                        }
                    }
                }
                catch (Exception)
                {
                }
                if (ok)
                    System.Threading.Thread.Sleep(100);
            }

            return tmp;
        }

    }
}
