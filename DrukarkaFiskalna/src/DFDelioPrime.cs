/*
 * Drives a fiscal printer by building text command strings from the shared DaneParagonu data and
 * sending them through KomendaPosnet. The overrides cover the invoice header, each invoice line,
 * the invoice summary, the VAT rate table, the receipt header and summary, and the daily report. A
 * step returns false when its command cannot be sent. Where a quick status read follows and fails,
 * only a warning is raised and the step still succeeds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Management;
using Narzedzia;

namespace DrukarkaFiskalna
{ 
    /// <summary>
    /// Drukarka POSNET DELIO PRIME
    /// </summary>
    public class DFDelioPrime : DFPosnetThermal
    {
        /// <summary>
        /// Zwraca nazwę drukarki
        /// </summary>
        /// <returns></returns>
        public override string NazwaDrukarki()
        {
            return "DELIO PRIME " + WersjaDrukarki;
        }

        protected override bool WydrukujNaglowekFaktury()
        {
            List<string> Napis = new List<string>();
            // Joins the three name parts without separators, then adds street and city with
            // spaces. The text is split into 44-character lines, so 100 characters give lines of
            // 44, 44 and 12.
            string TMP = DaneParagonu.NazwaKlienta1.Trim() + DaneParagonu.NazwaKlienta2.Trim() + DaneParagonu.NazwaKlienta3.Trim() + " " + DaneParagonu.Ulica.Trim() + " " + DaneParagonu.Miasto.Trim();

            int Pocz = 0;
            int ilosc = 0;
            const byte Ile = 44;
            while (Pocz < TMP.Length)
            {
                if (TMP.Length - Pocz > Ile)
                    ilosc = Ile;
                else
                    ilosc = TMP.Length - Pocz;
                Napis.Add(TMP.Substring(Pocz, ilosc));

                Pocz = Pocz + ilosc;
            }

            // At least three address lines are always sent, padded with empty ones, and their
            // count goes into the header.
            while (Napis.Count < 3)
                Napis.Add(string.Empty);

            string Tekst = DaneParagonu.Linijki.Count.ToString().Trim() + ";" + Napis.Count.ToString().Trim() + ";1;2;0;0;0;0;0;1;$h";
            // Only the digits of the invoice number are used here, passed through
            // StringNieDluzszyNiz with a limit of 15.
            Tekst = Tekst + StringNieDluzszyNiz(WyluskajSameCyfry(DaneParagonu.NumerFaktury),15) + DaneStale.ENTER;
            foreach (string linia in Napis)
            {
                Tekst = Tekst + linia + DaneStale.ENTER;
            }
            Tekst = Tekst + DaneParagonu.NIP + DaneStale.ENTER + DaneStale.ENTER + StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 20) + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + StringNieDluzszyNiz(DaneParagonu.NumerFaktury, 30) + DaneStale.ENTER;
            if (!KomendaPosnet(Tekst, true)) return false;
            if (!OdczytajStatusSzybko())
                WyslijKomunikatBledu("Możliwy bład drukarki");
            return true;
        }

        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            RozkazDFLinijka Linijka;
            // An index beyond the line list is logged and fails the step instead of throwing.
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                Linijka = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki faktury o numerze " + NumerLinijki.ToString());
                return false;
            }
            string Tekst = string.Empty;

            string NazwaTowaru = StringNieDluzszyNiz(StawkaVAT(Linijka.StawkaVAT) + Linijka.NazwaTowaru.Trim(),38);

            // The printer gets a 1-based line number, so index 0 is sent as 1. The name is
            // prefixed with the VAT symbol, and the quantity is formatted with three decimals.
            Tekst = (NumerLinijki+1).ToString().Trim() + "$l" + NazwaTowaru + DaneStale.ENTER + KonwersjaDecimal(Linijka.Ilosc,3) +DaneStale.ENTER;
            Tekst = Tekst + StawkaVAT(Linijka.StawkaVAT) + "/" + KonwersjaDecimal(Linijka.CenaBrutto) + "/" + KonwersjaDecimal(Linijka.Wartosc) + "/";
            if (!KomendaPosnet(Tekst, true)) return false;
            return true;
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {
            decimal SumaBrutto = SumaDokumentu();

            // The document total is sent both as the amount due and as the amount paid.
            string Tekst = "1;0;0;2;1;1;0;0;$e01" + DaneStale.ENTER + "ZAPLACONO" + DaneStale.ENTER + DaneStale.ENTER + DaneStale.ENTER + KonwersjaDecimal(SumaBrutto) + "/" + KonwersjaDecimal(SumaBrutto) + "/0/";

            if (!KomendaPosnet(Tekst, true)) return false;
            return true;
        }

        protected override bool WyslanieStawekVAT()
        {
            decimal[] Stawki = new decimal[7];
            int stawki_vat_nr = 0;
            decimal stawki_vat_procent = 0;
            bool stawki_vat_czy_zwolniona = false;


            // All seven slots start at 99.99, so a slot without a configured rate still gets a
            // value.
            for (int i = 0; i < Stawki.Length; i++)
            {
                Stawki[i] = 99.99M;
            }

            // VAT_Nr 1 to 7 maps to slots 0 to 6, and other numbers are skipped. An exempt rate is
            // sent as 98.99, and when two rates share a number the later one wins; VAT_Nr 1 at 23
            // sets slot 0 to 23.
            foreach (OpisStawkiVAT OSV in StawkiVAT)
            {
                stawki_vat_nr = OSV.VAT_Nr - 1;
                stawki_vat_procent = OSV.VAT_Procent;
                stawki_vat_czy_zwolniona = OSV.VAT_CzyZwolniona;
                if (stawki_vat_czy_zwolniona)
                    stawki_vat_procent = 98.99M;
                if ((stawki_vat_nr >= 0) && (stawki_vat_nr < Stawki.Length))
                    Stawki[stawki_vat_nr] = stawki_vat_procent;
            }

            string Tekst = "7$p01" + DaneStale.ENTER + "01" + DaneStale.ENTER;
            for (int i = 0; i < Stawki.Length; i++)
            {
                Tekst = Tekst + KonwersjaDecimal(Stawki[i]) + "/";
            }
            return KomendaPosnet(Tekst, true);
        }

        protected override bool WydrukujPodsumowanieParagonu()
        {
            string Tekst = string.Empty;
            string FormaPlatnosci = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 15);
            string NazwaOperatora = StringNieDluzszyNiz(DaneParagonu.Operator, 16);
            decimal KwotaZaplacona = DaneParagonu.KwotaZaplacona;
            decimal KaucjaWplacona = SumaKaucjiWplaconych();
            decimal KaucjaWyplacona = SumaKaucjiWyplaconych();
            decimal Suma = SumaDokumentu();
            // The paid amount is raised to the total, so with a total of 50 and 40 paid, 50 is
            // sent as paid.
            if (KwotaZaplacona < Suma)
                KwotaZaplacona = Suma;

            string NumerRachunku = StringNieDluzszyNiz(DaneParagonu.NumerRachunku, 30);

            // Without a printer version the receipt is refused before anything is sent.
            if ((WersjaDrukarki == null) || (WersjaDrukarki.Trim().Length==0))
            {
                KomunikatBledu = "Brak definicji wersji drukarki";
                return false;
            }

            // Each deposit flag is 1 when that sum is positive. Each positive deposit also adds
            // two lines here and appends its amount at the end. The advertising text is cut to 40
            // characters.
            Tekst     = "1;0;1;0;0;"+ (KaucjaWplacona > 0 ? "1;" : "0;") + (KaucjaWyplacona > 0 ? "1;" : "0;") + "1;1;" + (KwotaZaplacona > Suma ? "0;0;" : "0;0;") + "3$y001" + DaneStale.ENTER + NazwaOperatora + DaneStale.ENTER + NumerRachunku + DaneStale.ENTER + (Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Length < 40 ? Narzedzia.Parametry.PAR_TekstReklamowyNaDF : Narzedzia.Parametry.PAR_TekstReklamowyNaDF.Substring(0,40)) + DaneStale.ENTER + FormaPlatnosci + DaneStale.ENTER + (KaucjaWplacona>0 ? "1"+DaneStale.ENTER+"1"+DaneStale.ENTER : "");
            Tekst = Tekst + (KaucjaWyplacona > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");

            // The second amount includes deposits: a total of 100 with 5 taken and 2 returned
            // gives 100 and 103.
            Tekst = Tekst + KonwersjaDecimal(Suma) + "/" + KonwersjaDecimal(Suma + KaucjaWplacona - KaucjaWyplacona) + "/0/";
            Tekst = Tekst + KonwersjaDecimal(KwotaZaplacona) + "/" + KonwersjaDecimal(KwotaZaplacona) + "/0/" + (KaucjaWplacona > 0 ? KonwersjaDecimal(KaucjaWplacona) + "/" : "") + (KaucjaWyplacona > 0 ? KonwersjaDecimal(KaucjaWyplacona) + "/" : "");
            if (!KomendaPosnet(Tekst, true))
                return false;
            if (!OdczytajStatusSzybko())
                WyslijKomunikatBledu("Możliwy bład drukarki");

            return true;
        }

        protected override bool WydrukujNaglowekParagonu()
        {
            string Numer = DaneParagonu.NumerRachunku.Trim();
            // An empty receipt number is replaced by a fixed value before the header is sent.
            if (Numer.Length == 0)
                Numer = "99999999";
            if (!KomendaPosnet("0;1$h#" + Numer + DaneStale.ENTER, true))
                return false;
            Thread.Sleep(300);
            return true;        
        }

        public override bool RaportDobowy()
        {
            DateTime Dzis = DateTime.Today;
            // The year is sent as the year minus 2000, and month and day are unpadded, so month 3
            // is sent as 3. The status is read only after a four-second wait.
            string Tekst = "1;" + (Dzis.Year - 2000).ToString() + ";" + Dzis.Month.ToString() + ";" + Dzis.Day.ToString() + " #r";
            if (!KomendaPosnet(Tekst, true))
                return false;
            Thread.Sleep(4000);
            return OdczytajStatusSzybko();
        }

    }
}
