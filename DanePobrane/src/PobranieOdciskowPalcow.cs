/*
 * Hands fingerprint work to an external reader program and trades data with it through text files
 * in the current directory. UruchomDriver is the shared step: it clears the old answer file, runs
 * the program with a mode argument, then splits the answer into a status token and result values.
 * ZapiszOdciskPalca runs mode "1" and stores each returned value, while SprawdzOdciskPalca first
 * writes the operators' stored signatures to a data file, runs mode "2" and reads back the matched
 * operator id.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Narzedzia;
using DevExpress.XtraEditors.DXErrorProvider;


using System.Data;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DanePobrane
{
    /// <summary>
    /// Obsługa operacji pobrania odciska palca.
    /// </summary>
    public static class PobranieOdciskowPalcow
    {
        static SqlPolaczenie P = new SqlPolaczenie();
        /// <summary>
        /// Shared runner whose program name and directory are reassigned at the start of each
        /// UruchomDriver call.
        /// </summary>
        static UruchomienieProgramuZewnetrznego Uruchomienie = new UruchomienieProgramuZewnetrznego();
                
        /// <summary>
        /// Returns true only when the program ran and its answer did not start with an error
        /// status; Wynik then holds the tokens after the status, or stays empty when the status is
        /// the only token.
        /// </summary>
        private static bool UruchomDriver(string ParametryProgramu, out string[] Wynik)
        {
            Wynik = new string[0];
            string strWartosc;
            string[] strDane;
            StreamReader sr;

            // Only reader type 1 is handled; any other setting returns false before anything is
            // run.
            switch (Parametry.PAR_RodzajCzytnikaLiniiPapilarnych)
            {
                case 1:
                    Uruchomienie.NazwaProgramu = "DigitalPersonaDriver.exe";

                    //usun plik z ewentualnym blednym odczytem
                    try
                    {
                        // Removing the previous answer keeps a stale result from being read if the
                        // program writes no new one; a failed delete is ignored.
                        if (File.Exists("DigitalPersonaDriverAnswer.txt")) File.Delete("DigitalPersonaDriverAnswer.txt");
                    }
                    catch (Exception)
                    { }
                    break;
                default:
                    return false;
            }
            
            Uruchomienie.Katalog = Environment.CurrentDirectory;
            // A failed run ends the call with Wynik still empty, so callers get no message in that
            // case.
            if (Uruchomienie.Wykonaj(ParametryProgramu.Trim(), 60, false) == false)
            {
                return false;
            }

            strWartosc = string.Empty;
            strDane = new string[0];
            

            try
            {
                switch (Parametry.PAR_RodzajCzytnikaLiniiPapilarnych)
                {
                    case 1:
                        sr = new StreamReader("DigitalPersonaDriverAnswer.txt");
                        strWartosc = sr.ReadToEnd();
                        sr.Close();



                        // Line breaks and the separator both split tokens, and empty pieces are
                        // dropped: status, line break, A, separator, B gives three tokens, the
                        // status, A and B.
                        strDane = strWartosc.Split(new string[] { "\r\n", DaneStale.Separator + string.Empty }, StringSplitOptions.RemoveEmptyEntries);

                        if (strDane.Length == 0)
                        {
                            Wynik = new string[1];
                            Wynik[0] = Napisy.Napis("Błąd odczytu danych zwrotnych");
                            return false;
                        }

                        // The status check ignores case; the message joins the remaining trimmed
                        // tokens with no spaces, and stays null when the status is the only token.
                        if (strDane[0].ToUpper().Contains("ERR"))
                        {
                            Wynik = new string[1];
                            for (int i = 1; i < strDane.Length; i++)
                            {
                                Wynik[0] += strDane[i].Trim();
                            }

                            return false;
                        }

                        if (strDane.Length > 1)
                        {
                            Wynik = new string[strDane.Length - 1];
                            for (int i = 1; i < strDane.Length; i++)
                            {
                                Wynik[i - 1] = strDane[i];
                            }
                        }

                        strDane = new string[0];

                    break;
                }

            }
            catch (Exception ex)
            {
                // A missing or unreadable answer file lands here, and the exception message
                // becomes the single result.
                Wynik = new string[1];
                Wynik[0] = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Procedura zapisu danych pracownika z czytnika do bazy danych
        /// </summary>
        public static bool ZapiszOdciskPalca(int OPRID, int KONID)
        {
            string[] arrDane = new string[0];
            if (UruchomDriver("1", out arrDane))
            {                

                // A run that succeeds with no tokens saves nothing yet still returns true.
                for (int i = 0; i < arrDane.Length; i++)
                {
                    SQLDostep.SqlKomendy.EdycjaOdciskaPalca(P, 0, KONID, OPRID, arrDane[i]);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Procedura sprawdzania danych pracownika w bazie danych
        /// Zwraca identyfikator operatora zwrócony przez czytnik
        /// albo -1, jeżeli nie został odnaleziony
        /// </summary>
        public static int SprawdzOdciskPalca(int p_iSSPID, bool p_bCzyOperatorzy)
        {
            System.Data.DataSet dsLocTmp;
            String strSeparator = DaneStale.Separator + string.Empty;

            string strWyslijDane = string.Empty;

            bool bCzyByla = false;
            // Signatures are gathered only for operators; when p_bCzyOperatorzy is false nothing
            // is collected and the method returns -1.
            if (p_bCzyOperatorzy)
            {
                
                dsLocTmp = SQLDostep.SqlKomendy.OdciskiPalcaOperatorow(P, p_iSSPID);
                if (dsLocTmp != null && dsLocTmp.Tables.Count > 0)
                {
                    foreach (System.Data.DataRow odczyt in dsLocTmp.Tables[0].Rows)
                    {
                        bCzyByla = true;
                        // Each row adds its id and signature, each followed by the separator, so
                        // with separator S the rows (5, a) and (7, b) give 5SaS7SbS.
                        strWyslijDane += SqlKonw.Int(WalkaZNullami.Int2Int(odczyt["OPRID"])) + strSeparator +
                                         WalkaZNullami.String2String(odczyt["Podpis"]) + strSeparator;

                       
                    }
                }

            }




            // With no stored signatures there is nothing to compare against, so the reader is not
            // run.
            if (!bCzyByla)
            {
                return -1;
            }

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter("DigitalPersonaDriverData.txt");
                sw.Write(strWyslijDane);
                sw.Close();
            }
            catch (Exception)
            {

                return -1;
            }

            string[] arrWynik = new string[0];
            // The first returned token is read as the operator id; a failed run, no tokens or a
            // non-numeric token all end in -1.
            if (UruchomDriver("2", out arrWynik))
            {
                if (arrWynik.Length > 0)
                {
                    int iWynik = 0;
                    if (int.TryParse(arrWynik[0], out iWynik))
                    {
                        return iWynik;
                    }
                }
            }
            return -1;
        }
    }
}
