using System;
using System.IO.Ports;
using System.Text;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Klasa obsługi drukarki "Wiking Term". Na bazie POSNET. Dziwna. Przezroczystości nie potrzebuje bo używa bankomatowego bezpośrednio
    /// dlatego nie można jej drukować przez zwykły protokół Posnet. Nie do końca działają niektóre funkcje
    /// </summary>
    public class DFOptimusWikingTermik : DFPosnetThermal
    {
        #region NazwaDrukarki
        /// <summary>
        /// Podaje wlaściwą nazwę drukarki albo odpowiadającego jej w DB
        /// </summary>
        /// <returns></returns>
        public override string NazwaDrukarki()
        {
            return "OPTIMUS Wiking Termik";
        }
        #endregion

        #region CzyPytacOStatusWTrakcieDruku
        /// <summary>
        /// To ma sens tylko do tych drukarek ktore wysylaja NAK do czasu gdy nie skoncza druku. W Optimusie termicznym, nie wysylaja w ogole
        /// wiec nie ma co czekac bo nie zdazy
        /// </summary>
        protected override bool CzyPytacOStatusWTrakcieDruku
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region OdczytajENQ
        /// <summary>
        /// Odczytuje dane z portu RS o stanie drukarki - pytanie biegnie po przez sterownik USB - RS
        /// </summary>
        protected override bool OdczytajENQ()
        {
            byte[] bytxDane = { 5 };

            if (!WyslijRS(bytxDane))
            {
                KomunikatBledu = "Błąd wysyłki pytanie ENQ";
                return false;
            }

            byte[] bytxOdp;
            // Ten tries with a 300 ms pause between empty reads give up after about three seconds.
            int trys = 10; //Po jakim czasie czekania na odpowiedz ma zrezygnowac
            do
            {
                bytxOdp = OdbierzRS(1);
                if (bytxOdp.Length == 0)
                {
                    System.Threading.Thread.Sleep(300);
                    trys--;
                }
            }
            while (trys > 0 && bytxOdp.Length == 0);

            if (bytxOdp.Length == 0)
            {
                KomunikatBledu = "Brak odpowiedzi na pytanie ENQ";
                return false;
            }

            // Any single byte in reply counts as success; its value is not checked.
            return true;
        }
        #endregion

        #region OdczytajDLE
        /// <summary>
        /// Pyta sie o stan w ktorym jest drukarka - Optimus ze sterownikiem wewnetrznym nie da sie z nim komunikowac
        /// bo nie jest reprezentowany jako port RS
        /// </summary>
        /// <returns>Zawsze sukces</returns>
        protected override bool OdczytajDLE()
        {
            return true;
        }
        #endregion

        #region SprawdzBazeTowarowa
        /// <summary>
        /// Sprawdza czy towar juz znajduje sie w bazie towarowej. Jezeli nie znajduje sie dodaje go tam.
        /// Odrzucam funkcjonalność rejestracji w bazie
        /// </summary>
        /// <param name="Nazwa">Nazwa towaru do sprawdzenia i zapisania w bazie</param>
        /// <param name="Stawka">Stawka VAT w celu sprawdzenia poprawności zapisu</param>
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            return (Nazwa);
        }
        #endregion

        #region WydrukujNaglowekParagonu
        /// <summary>
        /// Zeruje sumę za poprzedni wydruk
        /// </summary>
        /// <returns></returns>
        protected override bool WydrukujNaglowekParagonu()
        {
            return (KomendaPosnet("0$h", true));
        }
        #endregion

        #region WydrukujPodsumowanieParagonu
        /// <summary>
        /// Wydrukowuje część paragonu zawierającą formę płatności, numer transakcji, kwotę odebraną i sumę dokumentu
        /// </summary>
        /// <returns>Komunikat o wykonaniu rozkazu do wydruku podsumowania </returns>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string strSygnatura = DaneParagonu.NumerRachunku.Trim();
            if (strSygnatura.Length != 0)
            {
                strSygnatura = "Nr Tran. " + strSygnatura;
            }
            string strRozkaz = String.Empty;
            string Forma = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 15);
            decimal Odebrano = DaneParagonu.KwotaZaplacona;
            decimal DoZaplaty = SumaDokumentu();
            // The amount received is never printed below the document total, so a short payment
            // shows as paid exactly.
            if (Odebrano < DoZaplaty) Odebrano = DoZaplaty;
            strRozkaz = "1;0;2;0 $e111" + DaneStale.ENTER + Forma + DaneStale.ENTER + strSygnatura + DaneStale.ENTER;
            strRozkaz = strRozkaz + KonwersjaDecimal(Odebrano) + "/" + KonwersjaDecimal(DoZaplaty) + "/";
            if (!KomendaPosnet(strRozkaz, true)) { return false; }
            // A bad status after the summary only raises a message; the summary itself still
            // returns success.
            if (!OdczytajStatusSzybko()) WyslijKomunikatBledu("Możliwy bład drukarki");
            return true;
        }
        #endregion

        #region RaportDobowy
        /// <summary>
        /// Wydrukowuje raport dobowy z podzialem na stawki zakladajac ze aktualna data jest data zakladu
        /// </summary>
        /// <returns>Resultat wykonania operacji</returns>
        public override bool RaportDobowy()
        {
            DateTime Czas = DateTime.Today;
            // The year is sent as two digits, so 2024 goes out as "24"; the day report always uses
            // today's date from the local clock.
            string strRozkaz = "1;" + (Czas.Year - 2000).ToString().Trim() + ";" + Czas.Month.ToString().Trim() + ";" + Czas.Day.ToString().Trim() + " #r";
            if (!KomendaPosnet(strRozkaz, true)) { return false; }
            return true;
        }
        #endregion

        #region OdczytajStatusSzybko
        /// <summary>
        /// Odczytuje stan błędu drukarki z jej wewnętrznego statusera - potrzebne do tej  części paragonu kiedy nie ma faktury
        /// i nie drukuje sie podsumowanie
        /// </summary>
        /// <returns>TRUE - wszystko OK, FALSE - blad - stan praktycznie nieznany. Wlasciwosc BladWykonaniaRozkazu - numer ostatniego bledu</returns>
        public override bool OdczytajStatusSzybko()
        {
            // Without a configured port the status counts as failed.
            if (PortRS == null) return false;
            bool CzyOtworzylem = false;
            if (!PortRS.IsOpen)
            {
                CzyOtworzylem = true;
                try
                {
                    PortRS.Open();
                }
                catch (Exception e)
                {
                    KomunikatBledu = e.Message;
                    return false;
                }
            }
            int Trys = 3;
            string strOdpowiedz = "";
            string[] strsB;
            do
            {
                Trys--;
                strsB = new string[0];
                // The status query is wrapped between ESC P and ESC backslash; a send failure ends
                // at once without any retry.
                if (!WyslijRS(DaneStale.ESC + "P0#s" + DaneStale.ESC + "\\"))
                {
                    KomunikatBledu = "Błąd wysyłki pytania o status #s";
                    if (CzyOtworzylem)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception e)
                        {
                            KomunikatBledu = KomunikatBledu + e.Message;
                        }
                    }
                    return false;  //Blad wysyłki
                }
                // A 50 ms wait gives the printer time to answer before the buffer is read.
                System.Threading.Thread.Sleep(50);
                strOdpowiedz = Encoding.UTF8.GetString(OdbierzRS(0));
                if (strOdpowiedz.Length > 5)
                {
                    // Setting the counter to -10 ends the loop after the first long enough reply
                    // and keeps it apart from the zero that means all three tries got no answer.
                    Trys = -10;
                    // The first five characters of the reply are skipped before the fields are
                    // split on ';' and '/'.
                    strOdpowiedz = strOdpowiedz.Substring(5);
                    strsB = strOdpowiedz.Split(new char[] { ';', '/' });
                    // The error code is taken only when there are at least four fields and the
                    // last one is longer than three characters; otherwise the previous value of
                    // BladWykonaniaRozkazu stays in place.
                    if (strsB.Length > 3 && strsB[strsB.Length - 1].Length > 3)
                    {
                        try
                        {
                            BladWykonaniaRozkazu = Narzedzia.WalkaZNullami.Int2Int(strsB[0].Trim());

                        }
                        catch (Exception e)
                        {
                            WyslijKomunikatBledu(e.Message);
                            // 255 marks a status reply whose error field could not be read as a
                            // number.
                            BladWykonaniaRozkazu = 255;
                        }
                    }
                }
            }
            while (Trys > 0);
            // Only a run where all three tries got five characters or fewer reaches zero here; 250
            // then marks the lack of a usable reply.
            if (Trys == 0)
            {
                WyslijKomunikatBledu("Brak odpowiedzi na pytanie o status #s");
                BladWykonaniaRozkazu = 250;
            }

            // The port is closed again only when this method opened it, so a port the caller keeps
            // open stays open.
            if (CzyOtworzylem)
            {
                try
                {
                    System.Threading.Thread.Sleep(200);
                    PortRS.Close();
                }
                catch (Exception e)
                {
                    KomunikatBledu = KomunikatBledu + e.Message;
                }
            }
            // Any nonzero error code, including 250 and 255 set above, makes the status false.
            if (BladWykonaniaRozkazu > 0) return false;
            else
            {
                return true;
            }
        }
        #endregion
    }
}
