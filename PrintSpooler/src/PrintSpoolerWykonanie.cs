/*
 * Delivers finished print content to one of four destinations: a fiscal-printer command queue, a
 * folder or share as a text file, a Windows printer as a raw job, or a DevExpress report that is
 * printed or exported as PDF. Each method is static and works on its own. The file-based methods
 * stage their data in Katalogi.PrintSpoolerTemp under a name built from the current time to the
 * millisecond plus the copy index. Most failures are rethrown as a new Exception whose message
 * starts with a Napisy.Napis text and ends with the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports;
using DevExpress.XtraPrinting;
using DrukarkaFiskalna;
using Narzedzia;

namespace PrintSpooler
{
    public class PrintSpoolerWykonanie
    {
        /// <summary>
        /// Queues the text for the fiscal printer as a non-fiscal printout, one command per
        /// requested copy. The resource is checked only for the value "2", with surrounding spaces
        /// ignored, which switches every line to the Normalny_DisNONE attribute instead of
        /// Normalny.
        /// </summary>
        public static bool DrukujNaDF(string p_strZasob, string p_strTresc, int p_iIloscEgzemplarzyWydrukowRachunku, int p_iKopia)
        {
            byte bitNormalny = (byte)EnumDFWydruk.Normalny;
            if (p_strZasob.Trim() == "2")
            {
                bitNormalny = (byte)EnumDFWydruk.Normalny_DisNONE;
            }

            RozkazDF clsBazowy = new RozkazDF(EnumRodzajOperacji.WydrukNiefiskalny);
            // Lines are split on CRLF only, so a lone LF stays inside a line; each resulting piece
            // becomes one RozkazDFLinijka carrying the chosen attribute.
            string[] straLinie = p_strTresc.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            if (straLinie.Length == 0)
            {
                return true;
            }

            for (int i = 0; i < straLinie.Length; i++)
            {
                clsBazowy.Linijki.Add(new RozkazDFLinijka(straLinie[i], bitNormalny));
            }

            bool bWynik = true;
            RozkazDF clsNowy = null;
            // Each copy is queued as its own clone of the base command, so the queued objects are
            // separate instances. The first rejected submission stops the loop and the method
            // returns false. With a copy count of zero or less nothing is queued and the result is
            // true.
            for (int iKopia = 0; iKopia < p_iIloscEgzemplarzyWydrukowRachunku; iKopia++)
            {
                clsNowy = (RozkazDF)clsBazowy.Clone();
                if (!GlownaPetla.WrzucRozkaz(clsNowy))
                {
                    bWynik = false;
                    break;
                }
            }
            clsNowy = null;
            clsBazowy = null;

            return bWynik;
        }

        /// <summary>
        /// Writes the text to a .TXT file in the spooler temp folder, copies that file into the
        /// target folder, then removes the temporary file. It returns true or throws, never false.
        /// </summary>
        public static bool KopiujDoZasobu(string p_strZasob, string p_strTresc, int p_iKopia)
        {
            DateTime dtStart = DateTime.Now;
            // Copies written in the same millisecond still get distinct names because the copy
            // index is part of the name; for example, copy 2 ends in _2.TXT.
            string strNazwaPliku = string.Format("{0}_{1}.TXT", dtStart.ToString("yyyy_MM_dd_HH_mm_ss_fff"), p_iKopia);

            string strDo = p_strZasob;
            // A trailing backslash is added when missing so the file name is appended as a
            // separate path element.
            if (strDo.Substring(strDo.Length - 1, 1) != @"\")
            {
                strDo += @"\";
            }
            strDo += strNazwaPliku;

            try
            {
                File.WriteAllText(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku), p_strTresc);
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Nie można zapisać pliku") + ": " + strNazwaPliku + "\n" + ex.Message);
            }

            try
            {
                // File.Copy is called without overwrite, so an existing file with the same name in
                // the target makes it throw.
                File.Copy(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku), strDo);
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Nie można skopiować pliku") + ": " + strDo + "\n" + ex.Message);
            }

            try
            {
                File.Delete(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku));
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Nie można usunąć pliku") + ": " + strDo + "\n" + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Sends the text as a raw job to the named Windows printer, but only once that printer's
        /// queue reports no jobs.
        /// </summary>
        public static bool DrukujDoZasobu(string p_strZasob, string p_strTresc, int p_iKopia)
        {
            PRINTER_INFO_2 pi2 = PrintDirect.Status(p_strZasob);
            if (pi2.pPrinterName == null || pi2.pPrinterName.Length == 0)
            {
                throw new Exception(Napisy.Napis("Niedostępna drukarka") + ": " + p_strZasob);
            }

            // When the queue is idle, a TESTLINE job containing a single newline is sent first,
            // unless a NOTESTLINE.sem file sits next to the running executable. That job may still
            // be queued when the loop below checks, so the loop's waiting also covers it.
            if (pi2.cJobs == 0)
            {
                if (!File.Exists(Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "NOTESTLINE.sem")))
                {
                    PrintDirect pdTest = new PrintDirect(p_strZasob, "TESTLINE", "\n");
                    try
                    {
                        pdTest.Print();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Napisy.Napis("Nie udało się wysłać TESTLINE do drukarki") + ": " + p_strZasob + "\n" + ex.Message);
                    }
                }
            }

            DateTime dtStart = DateTime.Now;
            string strJList_Name = string.Format("PRINTJOB_{0}_{1}", dtStart.ToString("yyyy_MM_dd_HH_mm_ss_fff"), p_iKopia);

            // Makes up to three checks one second apart and prints as soon as the queue reports
            // zero jobs. If the queue never empties, about three seconds pass and an exception
            // reports pending jobs.
            const int iILOSC_TARAN = 3;
            for (int iIdx = 0; iIdx < iILOSC_TARAN; iIdx++)
            {
                pi2 = PrintDirect.Status(p_strZasob);
                if (pi2.cJobs == 0)
                {
                    PrintDirect pdRachunek = new PrintDirect(p_strZasob, strJList_Name, p_strTresc);
                    try
                    {
                        pdRachunek.Print();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Napisy.Napis("Niepowodzenie przy drukowaniu do") + ": " + p_strZasob + "\n" + ex.Message);
                    }

                    return true;
                }

                Thread.Sleep(1000);
            }

            throw new Exception(Napisy.Napis("Istnieją niewydrukowane zadania w drukarce") + ": " + p_strZasob);
        }

        /// <summary>
        /// Renders a DevExpress report from the layout bytes and the given data set, then prints it
        /// or exports it as PDF depending on the resource.
        /// </summary>
        public static bool DrukujRaport(string p_strZasob, byte[] p_tabbyPlikMELLELIA, DataSet p_dsPSLLinijki, int p_iKopia)
        {
            DateTime dtStart = DateTime.Now;
            string strNazwaPliku = string.Format("{0}_{1}.mellelia", dtStart.ToString("yyyy_MM_dd_HH_mm_ss_fff"), p_iKopia);
            // DevExpress loads the layout from a file, so the bytes are written to a temporary
            // .mellelia first.
            File.WriteAllBytes(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku), p_tabbyPlikMELLELIA);

            DevExpress.XtraReports.UI.XtraReport dxrReport = new DevExpress.XtraReports.UI.XtraReport();
            try
            {
                dxrReport.LoadLayout(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku));
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Niepowodzenie przy ustawieniu layoutu") + ": \n" + ex.Message);
            }

            try
            {
                dxrReport.DataSource = p_dsPSLLinijki;
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Niepowodzenie przy drukowaniu zamówienia pobranie danych") + ": \n" + ex.Message);
            }

            try
            {
                dxrReport.PrintingSystem.ShowMarginsWarning = false;
                // A resource containing ":\" is treated as a local folder and receives a PDF named
                // after the temporary file, for example X.mellelia.pdf. Anything else is used as a
                // printer name.
                if (p_strZasob.Contains(":\\"))
                {
                    dxrReport.ExportToPdf(Path.Combine(p_strZasob, strNazwaPliku + ".pdf"));
                }
                else
                {
                    dxrReport.Print(p_strZasob);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Niepowodzenie przy drukowaniu do") + ": " + p_strZasob + "\n" + ex.Message);
            }

            // A failure to remove the temporary layout is ignored because the report has already
            // been delivered at this point.
            try
            {
                File.Delete(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku));
            }
            catch { }
            return true;
        }
    }
}
