/*
 * Builds command strings in the Posnet style for the Novitus BONO printer and sends each one
 * through KomendaPosnet. The strings cover the receipt header, lines and summary, the invoice
 * header, lines and summary, the VAT rate table, the daily report and the goods database query.
 * Every receipt and invoice method reads the current document from DaneParagonu. Several of them
 * check the result afterwards through OdczytajStatusSzybko or OdczytajENQ, which report through
 * the shared KomunikatBledu and BladWykonaniaRozkazu. A second class reads a code reader on a
 * serial port and turns each five-byte frame into hex text.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Klasa obsługujaca drukarkę Novitus BONO QR. Pokrewna z POSNET po bardzo wielu zmianach i na bazie rozkazu $p 
    /// dlatego dziedziczy po POZNET
    /// </summary>
    public class DFNovitusBONO : DFPosnetThermal
    {
        #region CzyOsobnoDrukowacOpakowania
        /// <summary>
        /// Pozwala drukowac opakowanie jako osobna pozycja
        /// </summary>
        protected override bool CzyOsobnoDrukowacOpakowania
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region NazwaDrukarki
        /// <summary>
        /// Podaje właściwą nazwę drukarki albo odpowiadająca jej w DB
        /// </summary>
        /// <returns></returns>
        public override string NazwaDrukarki()
        {
            // WersjaDrukarki is appended as is, so the name changes with the printer version that
            // was set.
            return "Novitus BONO " + WersjaDrukarki;
        }
        #endregion

        #region WydrukujLinijkeParagonu
        /// <summary>
        /// Wydrukowuje jedną linijkę paragonu - wymaga odczytaej stawki VAT - drukarka zmienia sie w zależności od stawki VAT
        /// </summary>
        /// <param name="NumerLinijki">Indeks żądanej linijki</param>
        /// <returns>Stan wykonania operacji</returns>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            DrukarkaFiskalna.RozkazDFLinijka Przyklad;
            // An index past the end of Linijki is logged and reported as Innyblad, and no command
            // is sent.
            if (DaneParagonu.Linijki.Count > NumerLinijki)
                Przyklad = DaneParagonu.Linijki[NumerLinijki];
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }
            string strRozkaz = String.Empty;
            // The printer accepts at most 38 characters of item name, so the trimmed name is cut
            // to that length.
            string Nazwa = StringNieDluzszyNiz(Przyklad.NazwaTowaru.Trim(), 38);
            // A returnable packaging line picks its command from the sign of Ilosc: "6$l" for a
            // positive quantity, "10$l" otherwise. Quantity, price and value are sent as absolute
            // values, so only the command carries the direction.
            if (Przyklad.CzyOpakowanieZwrotne)
            {
                strRozkaz = (Przyklad.Ilosc > 0 ? "6$l" : "10$l") + "1" + DaneStale.ENTER + KonwersjaDecimal(ZaokraglanieLiczb.ZaokraglijKwote(Math.Abs(Przyklad.Ilosc))) + DaneStale.ENTER + "P/";
                strRozkaz = strRozkaz + KonwersjaDecimal(ZaokraglanieLiczb.ZaokraglijKwote(Math.Abs(Przyklad.CenaBrutto))) + "/" + KonwersjaDecimal(Math.Abs(Przyklad.Wartosc)) + "/";
            }
            else
            {
                decimal CenaZPodatkiem = Przyklad.CenaBrutto;
                // A discount counts only when the base price is above the gross price and the base
                // price is positive. For example, CenaPodstawowa 10.00 and CenaBrutto 8.00 give
                // Rabat 2.00, and the line is printed at 10.00. In every other case Rabat becomes
                // 0.
                decimal Rabat = Przyklad.CenaPodstawowa - Przyklad.CenaBrutto;
                if (Rabat > 0 && Przyklad.CenaPodstawowa > 0) CenaZPodatkiem = Przyklad.CenaPodstawowa;
                else
                    Rabat = 0;
                if (Rabat == 0)
                {
                    // Without a discount the line sends the receipt line number, name, quantity to
                    // 3 decimals, VAT symbol, gross price and value.
                    strRozkaz =
                    NumerLinijkiParagonu.ToString().Trim() + "$l" + Nazwa + DaneStale.ENTER + KonwersjaDecimal(Przyklad.Ilosc, 3) + DaneStale.ENTER;
                    strRozkaz = strRozkaz + StawkaVAT(Przyklad.StawkaVAT) + "/" + KonwersjaDecimal(Przyklad.CenaBrutto)
                    + "/" + KonwersjaDecimal(Przyklad.Wartosc) + "/";
                }

                else
                {
                    // The discount form adds ";1" before "$l". It sends the undiscounted price and
                    // the value rounded to 2 places, followed by the discount amount. For example,
                    // quantity 1.5 at 10.00 gives 15.00; with WartoscPodstawowa 15.00 and Wartosc
                    // 12.00 the discount sent is 3.00.
                    strRozkaz =
                    NumerLinijkiParagonu.ToString().Trim() + ";1$l" + Nazwa + DaneStale.ENTER + KonwersjaDecimal(Przyklad.Ilosc, 3) + DaneStale.ENTER;
                    strRozkaz = strRozkaz + StawkaVAT(Przyklad.StawkaVAT) + "/" + KonwersjaDecimal(CenaZPodatkiem)
                    + "/" + KonwersjaDecimal(ZaokraglanieLiczb.ZaokraglijDoIloscMiejsc(CenaZPodatkiem * Przyklad.Ilosc, 2)) + "/";
                    strRozkaz = strRozkaz + KonwersjaDecimal(Przyklad.WartoscPodstawowa - Przyklad.Wartosc) + "/";

                }
                // Only ordinary lines raise the caller's counter through ref, so packaging lines
                // do not use up receipt line numbers.
                NumerLinijkiParagonu++;
            }

            if (!KomendaPosnet(strRozkaz, true)) return EnumWynikLinijki.Innyblad;
            else
            {
                // The line is reported as printed only when the follow-up ENQ query succeeds.
                if (OdczytajENQ())
                {
                    return EnumWynikLinijki.Poprawnie;
                }
                else
                {
                    // Error 18 from the last command is passed back as SchodekPodatkowy; every
                    // other failure becomes Innyblad.
                    if (BladWykonaniaRozkazu == 18) return EnumWynikLinijki.SchodekPodatkowy; else
                        return EnumWynikLinijki.Innyblad;
                }
            }
        }
        #endregion

        #region WyslanieStawekVAT
        /// <summary>
        /// Ustawia stawki VAT w drukarce na podstawie tablicy stawek. Tworzy protokół dla rozkazu $p
        /// </summary>
        /// <returns></returns>
        protected override bool WyslanieStawekVAT()
        {
            // The table has seven slots, one per printer rate number 1 to 7. Any slot that
            // StawkiVAT does not set keeps 99.99.
            decimal[] Stwk = new decimal[7];
            int INr = 0;
            decimal Wrt = 0;
            bool Zw = false;
            //wyzeruj tablice stawek
            for (int i = 0; i < Stwk.Length; i++) Stwk[i] = 99.99M;
            foreach (OpisStawkiVAT opsStawka in StawkiVAT)
            {
                INr = opsStawka.VAT_Nr - 1;
                Wrt = opsStawka.VAT_Procent;
                Zw = opsStawka.VAT_CzyZwolniona;
                if (Zw) Wrt = 98.99M; //stawka zwolniona bierzemy procent 98.99
                // VAT_Nr is one-based. Numbers outside 1..7 are dropped, and when the same number
                // appears twice the later entry wins.
                if (INr >= 0 && INr < Stwk.Length) Stwk[INr] = Wrt;
            }

            // After the fixed prefix the seven values follow in slot order, each ended by "/".
            string Rozkaz = "7$p01" + DaneStale.ENTER + "01" + DaneStale.ENTER;
            for (int i = 0; i < Stwk.Length; i++)
            {
                Rozkaz = Rozkaz + KonwersjaDecimal(Stwk[i]) + "/";
            }

            return KomendaPosnet(Rozkaz, true);
        }
        #endregion

        #region WydrukujPodsumowanieParagonu
        /// <summary>
        /// Wydrukowuje część paragonu związaną z formą płatności i sumą dokumentu
        /// </summary>
        /// <returns></returns>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string strRozkaz = String.Empty;
            string Forma = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 15);
            string Kelner = StringNieDluzszyNiz(DaneParagonu.Operator, 16);
            decimal Odebrano = DaneParagonu.KwotaZaplacona;
            // Deposits taken in (Dopłata) and paid back (Reszta) are summed separately, because
            // each one has its own flag, text lines and amount in the command.
            decimal Dopłata = SumaKaucjiWplaconych();
            decimal Reszta = SumaKaucjiWyplaconych();
            decimal DoZaplaty = SumaDokumentu();
            // Received cash is raised to at least the document total, and this is done before the
            // deposit adjustment below. A short payment is therefore never sent.
            if (Odebrano < DoZaplaty) Odebrano = DoZaplaty;
            // Deposits are moved out of the amount due. For example, a total of 50.00 with 5.00
            // taken and 2.00 returned gives 47.00.
            DoZaplaty = DoZaplaty - Dopłata + Reszta;
            string Sygnatura = StringNieDluzszyNiz(DaneParagonu.NumerRachunku, 30);
            // The summary is refused before anything is sent when no printer version is set.
            if (WersjaDrukarki == null || WersjaDrukarki.Trim().Length == 0)
            {
                KomunikatBledu = "Brak definicji wersji drukarki";
                return false;
            }
            // The deposit flags become 1 only when the matching sum is positive. The advertising
            // text from parameters is cut to 40 characters.
            strRozkaz =
            "1;0;1;0;0;" +
            (Dopłata > 0 ? "1;" : "0;") +
            (Reszta > 0 ? "1;" : "0;") +
            "1;1;" +
            (Odebrano > DoZaplaty ? "0;0;" : "0;0;") +
            "3$y001" + DaneStale.ENTER +
            Kelner + DaneStale.ENTER +
            Sygnatura + DaneStale.ENTER +
            (Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Length < 40 ? Narzedzia.Parametry.PAR_TekstReklamowyNaDF : Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Substring(0,40)) + DaneStale.ENTER + Forma +
            DaneStale.ENTER;
            // One pair of "1" lines is added for each deposit kind whose flag was set above, so
            // the parts stay in step with the flags.
            strRozkaz = strRozkaz +
            (Dopłata > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "") +
            (Reszta > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");
            // The second amount rebuilds the document total from the adjusted one. For the example
            // above, 47.00 + 5.00 − 2.00 gives 50.00.
            strRozkaz = strRozkaz + KonwersjaDecimal(DoZaplaty)
                 + "/" + KonwersjaDecimal(DoZaplaty + Dopłata - Reszta) + "/0/";
            strRozkaz = strRozkaz + KonwersjaDecimal(Odebrano) + "/" + KonwersjaDecimal(Odebrano) + "/0/";
            // The deposit amounts are appended only when positive, matching the flags and text
            // lines.
            strRozkaz = strRozkaz + (Dopłata > 0 ? KonwersjaDecimal(Dopłata) + "/" : "");
            strRozkaz = strRozkaz + (Reszta > 0 ? KonwersjaDecimal(Reszta) + "/" : "");
            if (!KomendaPosnet(strRozkaz, true)) { return false; }
            // A failed status check is only reported. The summary still counts as sent because the
            // command itself succeeded.
            if (!OdczytajStatusSzybko())
            {
                WyslijKomunikatBledu("Możliwy bład drukarki");
            }
            return true;
        }
        #endregion

        #region WydrukujNaglowekParagonu
        /// <summary>
        /// Wydrukowuje nagłówek paragonu
        /// </summary>
        /// <returns>Co odpowiedziala drukarka</returns>
        protected override bool WydrukujNaglowekParagonu()
        {
            string Nr = DaneParagonu.NumerRachunku.Trim();
            // An empty receipt number is replaced by "99999999", so the header command always
            // carries a number.
            if(Nr.Length==0)Nr = "99999999";
            return KomendaPosnet("0;1$h#" + Nr + DaneStale.ENTER, true);
        }
        #endregion

        #region WydrukujLinijkeFaktury
        /// <summary>
        /// Wydrukowuje jedną linijkę paragonu dla faktury
        /// </summary>
        /// <param name="NumerLinijki">Indeks żądanej linijki</param>
        /// <returns></returns>
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            DrukarkaFiskalna.RozkazDFLinijka Przyklad;
            if (DaneParagonu.Linijki.Count > NumerLinijki)
                Przyklad = DaneParagonu.Linijki[NumerLinijki];
            else
            {
                ZapiszDoLogu("Brak linijki faktury o numerze " + NumerLinijki.ToString());
                return false;
            }
            string strRozkaz = String.Empty;
            // For invoice lines the VAT symbol is put in front of the name before it is cut to 38
            // characters.
            string Nazwa = StringNieDluzszyNiz(StawkaVAT(Przyklad.StawkaVAT) + Przyklad.NazwaTowaru.Trim(), 38);

            // The zero-based index plus one is used as the line number. Unlike receipt lines,
            // there is no discount form and no ENQ check after sending.
            strRozkaz =
                   ((NumerLinijki+1).ToString().Trim()) + "$l" + Nazwa + DaneStale.ENTER + KonwersjaDecimal(Przyklad.Ilosc, 3) + DaneStale.ENTER;
            strRozkaz = strRozkaz + StawkaVAT(Przyklad.StawkaVAT) + "/" + KonwersjaDecimal(Przyklad.CenaBrutto)
            + "/" + KonwersjaDecimal(Przyklad.Wartosc) + "/";

            if (!KomendaPosnet(strRozkaz, true)) return false;
            return true;
        }
        #endregion

        #region WydrukujPodsumowanieFaktury
        /// <summary>
        /// Wydrukowuje sumę z faktury i kończy ją
        /// </summary>
        /// <returns>Stan wykonania operacji</returns>
        protected override bool WydrukujPodsumowanieFaktury()
        {
            // The invoice is closed as paid in full: the received amount equals the document
            // total, and the text "ZAPLACONO" is printed.
            decimal Wplata = SumaDokumentu();
            string strRozkaz = "1;0;0;2;1;1;0;0;$e01" + DaneStale.ENTER + "ZAPLACONO" + DaneStale.ENTER
                + DaneStale.ENTER + DaneStale.ENTER;
            strRozkaz = strRozkaz + KonwersjaDecimal(Wplata) + "/" + KonwersjaDecimal(Wplata) + "/0/";
            if (!KomendaPosnet(strRozkaz, true)) { return false; }
            return true;
        }
        #endregion

        #region RaportDobowy
        /// <summary>
        /// Wydrukowuje raport dobowy z podzialem na stawki zakładając, że aktualna data jest to dniem w zakładzie
        /// </summary>
        /// <returns>Resultat wykonania operacji</returns>
        public override bool RaportDobowy()
        {
            DateTime Czas = DateTime.Today;
            // The year goes as two digits (Year − 2000), and month and day go without leading
            // zeros. The date is today's date on the local clock.
            string strRozkaz = "1;" + (Czas.Year - 2000).ToString() + ";"
            + Czas.Month.ToString() + ";"
            + Czas.Day.ToString() + " #r";
            if (!KomendaPosnet(strRozkaz, true)) { return false; }
            // The 4-second pause comes before the status query. The result of the report is the
            // status result, not only the send result.
            System.Threading.Thread.Sleep(4000);
            return OdczytajStatusSzybko();
        }
        #endregion

        #region WydrukujNaglowekFaktury
        /// <summary>
        /// Wydrukowuje nagłówek i dane faktury
        /// </summary>
        /// <returns>Stan wykonania operacji</returns>
        protected override bool WydrukujNaglowekFaktury()
        {
            List<string> Klient = new List<string>();
            // The three client name fields are trimmed and joined with no separator, then cut into
            // pieces of up to 39 characters. For example, 85 characters give pieces of 39, 39 and
            // 7.
            string Wszystko = DaneParagonu.NazwaKlienta1.Trim() + DaneParagonu.NazwaKlienta2.Trim() + DaneParagonu.NazwaKlienta3.Trim();
            int Poz = 0;
            int Dlg = 0;
            while (Poz < Wszystko.Length)
            {
                if (Wszystko.Length - Poz > 39)
                    Dlg = 39;
                else
                    Dlg = Wszystko.Length - Poz;
                Klient.Add(Wszystko.Substring(Poz, Dlg));
                Poz = Poz + Dlg;
            }
            while (Klient.Count < 3) Klient.Add(String.Empty);
            // The header starts with the number of invoice lines and the number of client lines,
            // so both must match what follows.
            string strRozkaz = DaneParagonu.Linijki.Count.ToString().Trim() + ";" +
                Klient.Count.ToString().Trim() + ";1;2;0;0;0;0;0;1;$h";
            // The first number field holds only the digits of the invoice number, up to 15. The
            // full invoice number, up to 30 characters, is sent again near the end.
            strRozkaz = strRozkaz + StringNieDluzszyNiz(WyluskajSameCyfry(DaneParagonu.NumerFaktury), 15) + DaneStale.ENTER; 
            foreach (string Napis in Klient) strRozkaz = strRozkaz + Napis + DaneStale.ENTER;
            strRozkaz = strRozkaz + DaneParagonu.NIP + DaneStale.ENTER + DaneStale.ENTER + StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 20) + DaneStale.ENTER;
            strRozkaz = strRozkaz + DaneStale.ENTER + DaneStale.ENTER + StringNieDluzszyNiz(DaneParagonu.NumerFaktury, 30) + DaneStale.ENTER;
            if (!KomendaPosnet(strRozkaz, true)) { return false; }
            if (!OdczytajStatusSzybko())
            {
                WyslijKomunikatBledu("Możliwy bład drukarki");
            }
            return true;
        }
        #endregion

        #region SprawdzBazeTowarowa
        /// <summary>
        /// Sprawdza czy towar juz znajduje sie w bazie towarowej. Jeżeli nie znajduje sie dodaje go tam. Tutaj działa przycisk
        /// ale nie bardzo jeżeli wystąpi brak połączenia
        /// </summary>
        /// <param name="Nazwa">Nazwa towaru do sprawdzenia i zapisania w bazie</param>
        /// <param name="Stawka">Stawka VAT w celu sprawdzenia poprawności zapisu</param>
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            // The query is skipped, and the name returned unchanged, when there is no port or when
            // the "DFNieWykonuj$g" semaphore holds any value.
            if (PortRS == null || !String.IsNullOrEmpty(Narzedzia.Semafory._WartoscSemafora("DFNieWykonuj$g"))) return (Nazwa);
            // The port is closed again only if this method opened it, after a 200 ms pause. A
            // caller's open port stays open.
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
                    return (Nazwa);
                }
            }
            // The query sends the item name and its VAT symbol.
            string Rozkaz = "$g" + Nazwa + DaneStale.ENTER + StawkaVAT(Stawka) + "/";
            if (!KomendaPosnet(Rozkaz, true))
            {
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
                return (Nazwa);
            }
            // The whole reply is read at once, before the port is closed.
            byte[] bytDane = OdbierzRS(0);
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
            // A reply shorter than 11 bytes, or one with '/' (47) at byte 6, leaves the name
            // unchanged.
            if (bytDane.Length < 11) return (Nazwa);
            if (bytDane[6] == 47) return (Nazwa);
            // In other cases the short form of the rate value is put in front of the name, and the
            // result is cut back to the printer's 38 characters.
            Nazwa = Decimal2StringKrotko(WartoscStawki(Stawka)) + Nazwa;
            if (Nazwa.Length > 38) Nazwa = Nazwa.Substring(0, 38);
            return (Nazwa);
        }
        #endregion

    }

    #region CzytnikSportSoft
    /// <summary>
    /// Obsługuje czytnik kodów SportSoft 16 podłączony przez port RS
    /// </summary>
    public class CzytnikSportSoft16 : CzytnikRSAbstrakcyjny
    {

        /// <summary>
        /// Odczytuje czytnik i przetwarza jego wartość na string - pięciobajtowy odczyt zamieniany jest na zapis szesnastkowy
        /// </summary>
        public override string OdczytajCzytnik()
        {
            // Only a reply of exactly five bytes is used. Anything else, including null, gives an
            // empty string.
            byte[] Odczyt = OdbierzRS();
            string strRezultat = String.Empty;
            if (Odczyt != null && Odczyt.Length == 5)
                for (int i = 0; i < 5; i++)
                    strRezultat = strRezultat + BajtToHex(Odczyt[i]);
            return strRezultat;
        }

        /// <summary>
        /// Ustawia port RS na podstawie opisu, a gdy opis nie zawiera parametrów ustawia domyślne 2400, 8, brak parzystości
        /// </summary>
        /// <param name="OpisPortu"></param>
        public override bool UstawPortRS(string OpisPortu)
        {
            // When the base setup fails, the speed is still set to 2400 but false is returned.
            if (!base.UstawPortRS(OpisPortu))
            {
                m_PortRS.BaudRate = 2400;
                return false;
            }
            // A description without a comma gets the defaults: 2400 baud, 8 data bits, no parity
            // and no handshake. With a comma, the base class settings stay as they are.
            if (OpisPortu.Contains(",") == false)
            {
                m_PortRS.BaudRate = 2400;
                m_PortRS.DataBits = 8;
                m_PortRS.Parity = Parity.None;
                m_PortRS.Handshake = Handshake.None;
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Daje nazwę czytnika
        /// </summary>
        /// <returns></returns>
        public override string NazwaCzytnika()
        {
            return "SportData 16";
        }
    }
    #endregion
}
