/*
 * Translates UI texts through an XML dictionary kept in the startup directory, with marker files
 * there deciding whether texts are translated, collected or replaced by a test placeholder. Napis
 * is the entry point: when the language changes it builds an empty table, creates or reads the
 * file, then looks up the text and adds unknown texts if collecting is on. Parts in square
 * brackets are cut out before the lookup and put back afterwards, so one dictionary entry covers
 * texts with changing data. A single semaphore serialises all access to the shared DataSet, and
 * LokalizujWszystkieKontrolki applies Napis to a whole control tree.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System;

namespace Narzedzia
{
    public static partial class Napisy
    {
        /// <summary>
        /// Allows one thread at a time into Napis, which may rebuild, load, extend and save the
        /// shared DataSet.
        /// </summary>
        private static Semaphore semafor = new Semaphore(1, 1);
        /// <summary>
        /// Holds one table named by UstalSkrot with columns x (source text, primary key), y
        /// (translation), id and v.
        /// </summary>
        public static DataSet m_dsNapisy = null;
        /// <summary>
        /// The language whose file is currently loaded. Napis reloads whenever _Jezyk differs from
        /// it, and it is updated only after a successful load, so a failed load is retried on the
        /// next call.
        /// </summary>
        private static string strJezykOdczytany = "";

        private static bool m_bCzySprawdzalCzyCzytacNapisy = false;
        private static bool m_bCzySprawdzalCzyZapisywacNapisy = false;
        private static bool m_bCzyTestNapisow = false;
        private static bool m_bCzyCzytacNapisy = false;
        private static bool m_bCzyZapisujNapisy = false;

        /// <summary>
        /// The marker files are checked only on the first read and the result is cached, so
        /// creating or deleting them later has no effect until restart. Test mode is only detected
        /// when reading is enabled.
        /// </summary>
        public static bool _CzyCzytacNapisy
        {
            get
            {
                if (!m_bCzySprawdzalCzyCzytacNapisy)
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(Katalogi.Startup, "CzytajNapisy.sem")))
                    {
                        m_bCzyCzytacNapisy = true;

                        if (System.IO.File.Exists(System.IO.Path.Combine(Katalogi.Startup, "TestNapisow.sem")))
                        {
                            m_bCzyTestNapisow = true;
                        }
                    }
                    m_bCzySprawdzalCzyCzytacNapisy = true;
                }
                return m_bCzyCzytacNapisy;
            }
        }

        /// <summary>
        /// Checked once and cached like _CzyCzytacNapisy; when true, Napis adds unknown texts to
        /// the dictionary and saves the file.
        /// </summary>
        public static bool _CzyZapisujNapisy
        {
            get
            {
                if (!m_bCzySprawdzalCzyZapisywacNapisy)
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(Katalogi.Startup, "ZapisujNapisy.sem")))
                    {
                        m_bCzyZapisujNapisy = true;
                    }

                    m_bCzySprawdzalCzyZapisywacNapisy = true;
                }
                return m_bCzyZapisujNapisy;
            }
        }

        private static string UstalSkrot()
        {
            return "PL";
        }

        /// <summary>
        /// Replaces any loaded dictionary with an empty table. The primary key on x is what lets
        /// Rows.Find look texts up and stops the same source text from appearing twice.
        /// </summary>
        private static void UtworzDataSet()
        {
            m_dsNapisy = new DataSet();
            m_dsNapisy.Locale = new CultureInfo("pl-PL",true);

            m_dsNapisy.Tables.Add(UstalSkrot());
            // Lookups are case-sensitive unless NapisyCI.sem exists, so by default "Zapisz" and
            // "zapisz" are separate entries.
            if (!System.IO.File.Exists(System.IO.Path.Combine(Katalogi.Startup,"NapisyCI.sem")))
            {
                m_dsNapisy.Tables[0].CaseSensitive = true;
            }

            DataColumn dc1 = new DataColumn("x", System.Type.GetType("System.String"));
            m_dsNapisy.Tables[UstalSkrot()].Columns.Add(dc1);

            DataColumn dc2 = new DataColumn("y", System.Type.GetType("System.String"));
            m_dsNapisy.Tables[UstalSkrot()].Columns.Add(dc2);
            
            DataColumn dc3 = new DataColumn("id", System.Type.GetType("System.Int32"));
            m_dsNapisy.Tables[UstalSkrot()].Columns.Add(dc3);

            DataColumn dc4 = new DataColumn("v", System.Type.GetType("System.Boolean"));
            m_dsNapisy.Tables[UstalSkrot()].Columns.Add(dc4);


            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = dc1;
            m_dsNapisy.Tables[UstalSkrot()].PrimaryKey = PrimaryKeyColumns;
        }
        public static string UstalNazwePliku()
        {
            return System.IO.Path.Combine(Katalogi.Startup, _Jezyk + "txt.xml");
        }

        /// <summary>
        /// Writes only the dictionary table, creating an empty one first if none exists. Any write
        /// error is swallowed and reported as false.
        /// </summary>
        public static Boolean ZapiszPlikNapisow()
        {
            if (m_dsNapisy == null)
            {
                UtworzDataSet();
            }

            try
            {
                m_dsNapisy.Tables[UstalSkrot()].WriteXml(UstalNazwePliku());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only after a clean read. Any read error leads to backing up or deleting the
        /// file and an interactive repair with message boxes, and ends in false.
        /// </summary>
        public static bool OdczytajPlikNapisow()
        {            
            if (m_dsNapisy == null)
            {
                UtworzDataSet();
            }

            try
            {
                m_dsNapisy.ReadXml(UstalNazwePliku());
            }
            catch
            {
                // uszkodzony plik
                string strSource = UstalNazwePliku();
                // The backup name joins year, month, day, hour and minute without padding, so two
                // failures within the same minute produce the same name.
                string strDestination = strSource + "." + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day
                        + DateTime.Now.Hour + DateTime.Now.Minute + ".bak";
                // When a backup for this minute already exists, the damaged file is deleted
                // instead of being moved.
                if (System.IO.File.Exists(strDestination))
                {
                    MessageBox.Show("File: \n\n" + UstalNazwePliku() + "\n\nis damaged and will be deleted because copy already exists.");
                    System.IO.File.Delete(UstalNazwePliku());
                }
                else
                {
                    MessageBox.Show("File: \n\n" + UstalNazwePliku() + "\n\nis damaged and will be moved to copy file \n\n"
                        + UstalNazwePliku() + "." + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day
                        + DateTime.Now.Hour + DateTime.Now.Minute + ".bak");
                    if (System.IO.File.Exists(UstalNazwePliku()))
                    {
                        string strFileToMove = UstalNazwePliku();
                        System.IO.File.Move(strFileToMove, UstalNazwePliku() + "." + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day
                         + DateTime.Now.Hour + DateTime.Now.Minute + ".bak");
                    }
                }

                // naprawa pliku na tyle ile się da
                if (m_dsNapisy != null && m_dsNapisy.Tables.Count > 0 && m_dsNapisy.Tables[0].Rows.Count > 0)
                {
                    // The repair runs only if the failed read still left rows in the table. It
                    // copies them into a table with the same schema, keeps the first row for each
                    // source text and reports the others, and saves the result as the new file.
                    MessageBox.Show("Start analising and repairing file... " + UstalNazwePliku());
                    DataSet dsNowy = m_dsNapisy.Clone();

                    foreach (DataRow dr in m_dsNapisy.Tables[0].Rows)
                    {
                        if (dsNowy.Tables[0].Rows.Find(dr["x"].ToString()) == null)
                        {
                            // Only x and y are copied; id and v stay empty and are filled in by
                            // the next successful read.
                            dsNowy.Tables[0].Rows.Add(new object[] { dr["x"].ToString(), dr["y"].ToString() });
                        }
                        else
                        {
                            MessageBox.Show("There is a problem with translation:\n\n" + dr["x"].ToString() + "\n\nto:\n\n" + dr["y"].ToString());
                        }
                    }

                    if (dsNowy.Tables[0].Rows.Count > 0)
                    {
                        MessageBox.Show("Result \n\nNumber of record before repairing: " + m_dsNapisy.Tables[0].Rows.Count.ToString() +
                            "\n\nNumber of record after repairing: " + dsNowy.Tables[0].Rows.Count.ToString());
                        m_dsNapisy = dsNowy.Copy();

                        ZapiszPlikNapisow();

                        MessageBox.Show("The End");
                    }
                    else
                    {
                        MessageBox.Show("There is nothing to write");
                    }
                }

                // Even after a successful repair, false is returned, so Napis returns the
                // untranslated text this time and reloads on its next call.
                return false;
            }

            // Rows without a positive id get numbers following the highest id present. With a
            // maximum of 7 and two such rows, they get 8 and 9, and v is set to false.
            Int32 iMaxId = WalkaZNullami.Int2Int(m_dsNapisy.Tables[UstalSkrot()].Compute("max(id)", ""));
            foreach (DataRow d in m_dsNapisy.Tables[UstalSkrot()].Rows)
            {
                if (WalkaZNullami.Int2Int(d["id"]) <= 0)
                {
                    iMaxId = iMaxId + 1;
                    d["id"] = iMaxId;
                    d["v"] = false;
                }
            }

            return true;
        }

        private static void DodajNapis(string p_strNapisDoDodania)
        {
            DataRow dr_new = m_dsNapisy.Tables[UstalSkrot()].NewRow();
            dr_new["x"] = p_strNapisDoDodania;
            dr_new["y"] = "";
            // The new row's id is one more than the current highest id in the table.
            Int32 iMaxId = WalkaZNullami.Int2Int(m_dsNapisy.Tables[UstalSkrot()].Compute("max(id)", ""));
            iMaxId = iMaxId + 1;
            dr_new["id"] = iMaxId;
            dr_new["v"] = false;
            m_dsNapisy.Tables[UstalSkrot()].Rows.Add(dr_new);
            m_dsNapisy.AcceptChanges();
        }

        /// <summary>
        /// Returns the input unchanged when reading is off or the file cannot be prepared, "----"
        /// for every text in test mode, and otherwise the translation or, when none exists, the
        /// original text.
        /// </summary>
        public static string Napis(string p_strNapis)
        {
            if (!_CzyCzytacNapisy)
            {
                return p_strNapis;
            }

            if (m_bCzyTestNapisow)
            {
                return "----";
            }

            // Every exit inside the try releases the semaphore before returning, and the catch
            // releases it before rethrowing, so no path leaves it held.
            semafor.WaitOne();
            try
            {
            if (strJezykOdczytany != _Jezyk)
            {
                UtworzDataSet();
                // A missing file is first created from the empty table, so the read below finds a
                // valid file and the collection of texts can start.
                if (!System.IO.File.Exists(UstalNazwePliku()))
                {
                    if (!ZapiszPlikNapisow())
                    {
                        semafor.Release();
                        return p_strNapis;
                    }
                }

                if (!System.IO.File.Exists(UstalNazwePliku()))
                {
                    semafor.Release();
                    return p_strNapis;
                }

                if (!OdczytajPlikNapisow())
                {
                    semafor.Release();
                    return p_strNapis;
                }

                strJezykOdczytany = _Jezyk;
            }


            // ta część służy do tłumaczenia odrębnie podfraz
            // wycinam frazy, przechowuję je w liście, a w zamian daję sekwencję [nr frazy] dzięki czemu
            // w bazie jest tylko jeden napis (aby wykonać tłumaczenie), a w programie dane mogą być zmienne
            List<string> ListaPodfraz = new List<string>();

            // Each [..] part is stored in ListaPodfraz and replaced by its index. For example
            // "Plik [a.txt] zapisany" becomes "Plik [0] zapisany", with ListaPodfraz[0] = "a.txt".
            if (p_strNapis.Contains("["))
            {
                bool bWycinacFraze = false;
                string strWycinanaFraza = String.Empty;
                string strNowyNapisZeSztywnejFrazy = String.Empty;
                for (int n = 0; n < p_strNapis.Length; n++)
                {
                    string strZnak = p_strNapis.Substring(n, 1);

                    if (strZnak == "[")
                    {
                        bWycinacFraze = true;
                    }
                    else if (strZnak == "]" && bWycinacFraze)
                    {
                        bWycinacFraze = false;
                        ListaPodfraz.Add(strWycinanaFraza);
                        strWycinanaFraza = String.Empty;
                        // The index and the closing bracket are written into the key in place of
                        // the cut-out text; the opening bracket was already added when it was
                        // read.
                        strZnak = (ListaPodfraz.Count - 1).ToString() + "]";
                    }

                    // Characters are copied into the key outside a bracket part, while those
                    // inside it go into the current part.
                    if (bWycinacFraze == false || strZnak == "[")
                    {
                        strNowyNapisZeSztywnejFrazy += strZnak;
                    }
                    else
                    {
                        strWycinanaFraza += strZnak;
                    }
                }

                // to jest napis w którym są wycięte frazy
                p_strNapis = strNowyNapisZeSztywnejFrazy;
            }


            string strNapis = String.Empty;
            // Lookup uses the key with the bracket parts replaced by indexes, so it is the
            // placeholder form that is stored and translated.
            DataRow dr = m_dsNapisy.Tables[UstalSkrot()].Rows.Find(p_strNapis);
            if (dr == null)
            {
                // Unknown texts are stored with an empty translation and the file is saved at
                // once, so they can be translated later.
                if (_CzyZapisujNapisy)
                {
                    DodajNapis(p_strNapis);
                    ZapiszPlikNapisow();
                }
                strNapis = p_strNapis;
            }
            else if (dr["y"].ToString().Length < 1)
            {
                strNapis = p_strNapis;
            }
            else
            {
                strNapis = dr["y"].ToString();
            }

            // Each [n] in the result is replaced by part n, and the brackets themselves are
            // dropped. With the translation "File [0] saved" and ListaPodfraz[0] = "a.txt", the
            // result is "File a.txt saved".
            if (ListaPodfraz.Count > 0)
            {
                string strNapisTlumaczonyPoBlokach = String.Empty;
                bool bOdczytywacBlok = false;
                string strBlokadoZamiany = string.Empty;
                for (int n = 0; n < strNapis.Length; n++)
                {
                    string strZnak = strNapis.Substring(n, 1);
                    if (strZnak == "[")
                    {
                        bOdczytywacBlok = true;

                    }
                    else if (strZnak == "]" && bOdczytywacBlok)
                    {
                        bOdczytywacBlok = false;
                        // A translation whose brackets hold something other than a valid index
                        // throws here, and the exception reaches the caller after the semaphore is
                        // released.
                        Int32 blok = Convert.ToInt32(strBlokadoZamiany);
                        strBlokadoZamiany = String.Empty;
                        strNapisTlumaczonyPoBlokach += ListaPodfraz[blok];
                    }
                    else if (bOdczytywacBlok)
                    {
                        strBlokadoZamiany+=strZnak;
                    }
                    else
                    {
                        strNapisTlumaczonyPoBlokach += strZnak;
                    }
                }

                strNapis = strNapisTlumaczonyPoBlokach;
            }

            semafor.Release();

            return strNapis;
            }
            catch
            {
                semafor.Release();
                throw;
            }
        }

        /// <summary>
        /// Translates the Text of every nested control, depth first, but not the Text of p_c
        /// itself.
        /// </summary>
        public static void LokalizujWszystkieKontrolki(Control p_c)
        {
            foreach (Control c in p_c.Controls)
            {
                c.Text = Napisy.Napis(c.Text);

                if (c.Controls.Count > 0)
                {
                    LokalizujWszystkieKontrolki(c);
                }
            }
        }


    }

}
