/*
 * Turns a bill data set into printable text using a text template and hands that text to
 * PrintSpoolerWykonanie. The WydrukRachunku constructor picks the template. When the
 * PSZ.TestRachunkuTXT semaphore has a value, it reads Rachunek.txt from the application data
 * folder. Otherwise it fetches the template from the database by ID and caches the parsed result
 * in a static list shared by every instance. Drukuj merges the KOS table into the bill header and
 * has SchematRachunku build the text as header, blocks per bill line and footer. It then routes
 * that text by result type to files, a printer or the fiscal printer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections;

using Narzedzia;

using SQLDostep;

using DrukarkaFiskalna;

namespace PrintSpooler
{
    public class WydrukRachunku
    {
        /// <summary>
        /// Parsed templates keyed by template ID, kept for the process lifetime. Instances created
        /// with the same ID share one SchematRachunku object, so each Drukuj call loads its data
        /// into that shared object.
        /// </summary>
        static SortedList<int, SchematRachunku> m_listSchematyRachunkow = new SortedList<int, SchematRachunku>();

        SchematRachunku m_schemat = null;

        string m_strZasob = string.Empty;

        EnumTypWynikuSpoolera m_EnumTypWynikuSpoolera = EnumTypWynikuSpoolera.KopiujDo;

        /// <summary>
        /// Every path below either assigns m_schemat or throws, so Drukuj uses it without a null
        /// check.
        /// </summary>
        public WydrukRachunku(int p_iPLKID, string p_strZasob, EnumTypWynikuSpoolera p_EnumTypWynikuSpoolera)
        {
            m_strZasob = p_strZasob;

            m_EnumTypWynikuSpoolera = p_EnumTypWynikuSpoolera;

            DateTime dtStart = DateTime.Now;

            string strTresc = string.Empty;

            // In test mode any non-empty semaphore value reads the template from disk on every
            // construction and bypasses the cache, so each new instance sees the current
            // Rachunek.txt.
            if (Semafory._WartoscSemafora("PSZ.TestRachunkuTXT").Length > 0)
            {
                if (!File.Exists(Path.Combine(Katalogi.DaneAplikacji, "Rachunek.txt")))
                {
                    throw new Exception(Napisy.Napis("Brak pliku schematu wydruku rachunku") + ": " + Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "Rachunek.txt"));
                }

                try
                {
                    strTresc = File.ReadAllText(Path.Combine(Katalogi.DaneAplikacji, "Rachunek.txt"));
                }
                catch (Exception ex)
                {
                    throw new Exception(Napisy.Napis("Nie udało się pobrać schematu wydruku") + " " + Napisy.Napis("Szczegóły") + ": " + ex.Message);
                }

                m_schemat = new SchematRachunku();
                m_schemat.WczytajSchemat(strTresc);
            }
            else
            {
                if (m_listSchematyRachunkow.ContainsKey(p_iPLKID))
                {
                    m_schemat = m_listSchematyRachunkow[p_iPLKID];
                }
                else
                {
                    bool bUzyjSemafora = true;
                    // Only the exact value "1" of PSZ.USESEM turns the flag off; any other value
                    // keeps it on.
                    if (Semafory._WartoscSemafora("PSZ.USESEM") == "1")
                    {
                        bUzyjSemafora = false;
                    }

                    byte[] tabbyPlik = PrintSpoolerOperacjeSQL.PobierzPlikZaID(p_iPLKID, bUzyjSemafora);

                    // The bytes are decoded the same way as the local Rachunek.txt template:
                    // a byte order mark is honoured, otherwise UTF-8 is assumed.
                    using (StreamReader srPlik = new StreamReader(new MemoryStream(tabbyPlik)))
                    {
                        strTresc = srPlik.ReadToEnd();
                    }

                    m_schemat = new SchematRachunku();
                    m_schemat.WczytajSchemat(strTresc);

                    // A template is cached only after it was fetched and parsed without an
                    // exception, so a failing fetch or parse is retried on the next construction
                    // with that ID.
                    m_listSchematyRachunkow.Add(p_iPLKID, m_schemat);
                }
            }
        }

        /// <summary>
        /// Builds the bill text and delivers it. It returns false when the template yields null or
        /// the fiscal-printer queue rejects a copy, and true when the text is empty or delivery
        /// succeeds. It throws on template or delivery errors.
        /// </summary>
        public bool Drukuj(DataSet dsRachunek, int p_iIloscEgzemplarzyWydrukowRachunku)
        {
            try
            {
                // Every KOS column missing from the header table is added to it with the same
                // type. The first KOS row's values are then copied into the first header row, so
                // header and footer blocks can use KOS fields. Any error here, such as a missing
                // table, is swallowed and printing continues with the data as it is.
                foreach (DataColumn dcKOS in dsRachunek.Tables["KOS"].Columns)
                {
                    if (!dsRachunek.Tables["fnDSR_NaglowekRachunkuDoWydruku"].Columns.Contains(dcKOS.ColumnName))
                    {
                        dsRachunek.Tables["fnDSR_NaglowekRachunkuDoWydruku"].Columns.Add(dcKOS.ColumnName, dcKOS.DataType);
                    }
                }

                if (dsRachunek.Tables["KOS"].Rows.Count > 0 && dsRachunek.Tables["fnDSR_NaglowekRachunkuDoWydruku"].Rows.Count > 0)
                {
                    foreach (DataColumn dcKOS in dsRachunek.Tables["KOS"].Columns)
                    {
                        dsRachunek.Tables["fnDSR_NaglowekRachunkuDoWydruku"].Rows[0][dcKOS.ColumnName] = dsRachunek.Tables["KOS"].Rows[0][dcKOS.ColumnName];
                    }
                }
            }
            catch (Exception)
            {
            }

            m_schemat.WczytajDane(dsRachunek);

            {
                string strTrescWydruku = "";
                try
                {
                    strTrescWydruku = m_schemat.PodajTrescWydruku();
                }
                catch (Exception ex)
                {
                    throw new Exception(Napisy.Napis("Błąd w schemacie rachunku") + " " + Napisy.Napis("Szczegóły") + ": " + ex.Message);
                }

                // A null text counts as failure. An empty text, which PodajTrescWydruku returns
                // when its first table has no rows, counts as success with nothing sent.
                if (strTrescWydruku == null)
                {
                    return false;
                }

                if (strTrescWydruku.Length == 0)
                {
                    return true;
                }

                {
                    {
                        {
                            {
                                {
                                    try
                                    {
                                        // DrukujDo treats a resource containing a backslash as a
                                        // folder or share and writes one file per copy. Otherwise
                                        // the resource is a printer name and one raw job is sent
                                        // per copy, each waiting for an empty queue.
                                        if (m_EnumTypWynikuSpoolera == EnumTypWynikuSpoolera.DrukujDo)
                                        {
                                            if (m_strZasob.IndexOf(@"\") >= 0)
                                            {
                                                bool bWynikDrukowania = true;

                                                for (int iKopia = 0; iKopia < p_iIloscEgzemplarzyWydrukowRachunku; iKopia++)
                                                {
                                                    bWynikDrukowania = PrintSpoolerWykonanie.KopiujDoZasobu(m_strZasob, strTrescWydruku, iKopia);
                                                    if (!bWynikDrukowania)
                                                    {
                                                        return bWynikDrukowania;
                                                    }
                                                }

                                                return bWynikDrukowania;
                                            }
                                            else
                                            {
                                                bool bWynikDrukowania = true;

                                                for (int iKopia = 0; iKopia < p_iIloscEgzemplarzyWydrukowRachunku; iKopia++)
                                                {
                                                    bWynikDrukowania = PrintSpoolerWykonanie.DrukujDoZasobu(m_strZasob, strTrescWydruku, iKopia);
                                                    if (!bWynikDrukowania)
                                                    {
                                                        return bWynikDrukowania;
                                                    }
                                                }

                                                return bWynikDrukowania;
                                            }
                                        }
                                        else if (m_EnumTypWynikuSpoolera == EnumTypWynikuSpoolera.KopiujDo)
                                        {
                                            // KopiujDo writes a single file with copy index 0,
                                            // whatever copy count was requested.
                                            return PrintSpoolerWykonanie.KopiujDoZasobu(m_strZasob, strTrescWydruku, 0);
                                        }
                                        else if (m_EnumTypWynikuSpoolera == EnumTypWynikuSpoolera.DrukujDF)
                                        {
                                            // DrukujDF passes the copy count on, and DrukujNaDF
                                            // queues one cloned command per copy.
                                            return PrintSpoolerWykonanie.DrukujNaDF(m_strZasob, strTrescWydruku, p_iIloscEgzemplarzyWydrukowRachunku, 0);
                                        }
                                        else
                                        {
                                            throw new Exception(Napisy.Napis("Nieobsługiwany typ wyniku dla rachunku"));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Every delivery error, including the unsupported-type
                                        // one, is wrapped once more, so the caller's message
                                        // carries both prefixes.
                                        throw new Exception(Napisy.Napis("Błąd wydruku rachunku") + " " + Napisy.Napis("Szczegóły") + ": " + ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bill-specific template: declares the line types a bill template may define and prepares a
    /// blank row holding the combined bill-line, bill-header and balance-without-bill columns.
    /// </summary>
    class SchematRachunku : SchematWydruku
    {
        public SchematRachunku()
        {
            m_listRozkazy = new SortedList<string, string>();

            m_listTypyLiniiZdefiniowane = new SortedList<string, List<string>>();

            m_listTypyLiniiMozliwe = new List<string>();
            m_listTypyLiniiMozliwe.Add("NAGLOWEK");
            m_listTypyLiniiMozliwe.Add("STOPKA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZWYKLA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA");
            m_listTypyLiniiMozliwe.Add("LINIA_DOWOZ");
            m_listTypyLiniiMozliwe.Add("LINIA_TIP");
            m_listTypyLiniiMozliwe.Add("LINIA_AUTO");
            m_listTypyLiniiMozliwe.Add("LINIA_OPAKOWANIE");

            new SqlPolaczenie();

            // Both queries run with argument 1, and their results are used here only for their
            // columns. Header columns missing from the lines table are added to it.
            DataSet dsLinijkiRachunkuDoWydruku = PrintSpoolerOperacjeSQL.LinijkiRachunkuDoWydruku(1);
            DataSet dsNaglowekRachunkuDoWydruku = PrintSpoolerOperacjeSQL.NaglowekRachunkuDoWydruku(1);

            foreach (DataColumn dcNaglowekRachunkuDoWydruku in dsNaglowekRachunkuDoWydruku.Tables[0].Columns)
            {
                if (!dsLinijkiRachunkuDoWydruku.Tables[0].Columns.Contains(dcNaglowekRachunkuDoWydruku.ColumnName))
                {
                    dsLinijkiRachunkuDoWydruku.Tables[0].Columns.Add(dcNaglowekRachunkuDoWydruku.ColumnName, dcNaglowekRachunkuDoWydruku.DataType);
                }
            }

            // Balance-without-bill columns are merged the same way, so a column name already
            // present keeps the type it first got.
            DataSet dsSaldaBezRachunku = SqlKomendy.fnKOS_ListaSaldBezRachunkuDSS(new SqlPolaczenie(), 0, 0);
            foreach (DataColumn dcKOS_SaldaBezRachunku in dsSaldaBezRachunku.Tables[0].Columns)
            {
                if (!dsLinijkiRachunkuDoWydruku.Tables[0].Columns.Contains(dcKOS_SaldaBezRachunku.ColumnName))
                {
                    dsLinijkiRachunkuDoWydruku.Tables[0].Columns.Add(dcKOS_SaldaBezRachunku.ColumnName, dcKOS_SaldaBezRachunku.DataType);
                }
            }

            // The blank row carries all combined columns and is stored in m_drStruktura for the
            // base class.
            m_drStruktura = dsLinijkiRachunkuDoWydruku.Tables[0].NewRow();

            // The template's character encoding standard is set to CP852.
            StandardKodowaniaZnakow = EnumKodowanieZnakow.CP852;
        }

        /// <summary>
        /// Concatenates the rendered header, the blocks for every bill line and the footer, or
        /// returns an empty string when the first table of the loaded data has no rows. Header and
        /// footer both render from the first row of fnDSR_NaglowekRachunkuDoWydruku.
        /// </summary>
        public string PodajTrescWydruku()
        {
            if (m_dsDaneDoWydruku.Tables[0].Rows.Count == 0)
            {
                return "";
            }

            string strTrescWydruku = "";

            try
            {
                strTrescWydruku += PodajTrescDlaTypu(m_dsDaneDoWydruku.Tables["fnDSR_NaglowekRachunkuDoWydruku"].Rows[0], "NAGLOWEK");
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Błąd przy przygotowywaniu nagłówka") + "\n" + Napisy.Napis("Szczegóły") + ": " + ex.Message);
            }

            foreach (DataRow dr in m_dsDaneDoWydruku.Tables["fnDSL_LinijkiRachunkuDoWydruku"].Rows)
            {
                // Each line renders its generic "LINIA" block first and then its type-specific
                // block. For example, a pizza line adds LINIA output followed by LINIA_PIZZA
                // output. Null names are skipped.
                string[] straNazwaArg = this.PodajNazweArgumentuSchematuDlaLinijki(dr);
                for (int i = 0; i < straNazwaArg.Length; i++)
                {
                    if (straNazwaArg[i] != null)
                    {
                        try
                        {
                            strTrescWydruku += PodajTrescDlaTypu(dr, straNazwaArg[i]);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(Napisy.Napis("Błąd przy przygotowywaniu linijki typu") + straNazwaArg[i] + "\n" + Napisy.Napis("Szczegóły") + ": " + ex.Message);
                        }
                    }
                }
            }

            try
            {
                strTrescWydruku += PodajTrescDlaTypu(m_dsDaneDoWydruku.Tables["fnDSR_NaglowekRachunkuDoWydruku"].Rows[0], "STOPKA");
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Błąd przy przygotowywaniu stopki") + "\n" + Napisy.Napis("Szczegóły") + ": " + ex.Message);
            }

            return strTrescWydruku;
        }

        /// <summary>
        /// Maps a line's RodzajLinijki code to two template block names: the generic "LINIA" first
        /// and a type-specific one second.
        /// </summary>
        string[] PodajNazweArgumentuSchematuDlaLinijki(DataRow drLinijka)
        {
            string[] straRet = new string[2];

            straRet[0] = "LINIA";
            string strKoncowka = "";

            // Convert.ToByte fails on DBNull, so a line without RodzajLinijki throws, and
            // PodajTrescWydruku has no catch around this call.
            if (Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltPizza)
            {
                strKoncowka = "LINIA_PIZZA";
            }
            else if (Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltZestawGl)
            {
                strKoncowka = "LINIA_ZESTAW";
            }
            else if (Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltDowoz)
            {
                strKoncowka = "LINIA_DOWOZ";
            }
            else if (Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltSaldoBezRachunku)
            {
                strKoncowka = "LINIA_TIP";
            }
            else if (Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltAutomat || Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltAutomatZestawUsadzony)
            {
                // Both automat kinds share LINIA_AUTO, the balance-without-bill kind maps to
                // LINIA_TIP, and any unlisted code falls back to LINIA_ZWYKLA.
                strKoncowka = "LINIA_AUTO";
            }
            else if (Convert.ToByte(drLinijka["RodzajLinijki"]) == (byte)etLinijkiTypy.ltOpakowanie)
            {
                strKoncowka = "LINIA_OPAKOWANIE";
            }
            else
            {
                strKoncowka = "LINIA_ZWYKLA";
            }
            straRet[1] = strKoncowka;

            return straRet;
        }
    }
}
