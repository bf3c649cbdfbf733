/*
 * Adapts the POSNET Thermal driver to a Quarto printer by replacing two protocol steps. One sends
 * the VAT rate table. The other prints the receipt summary with the payment form, operator,
 * receipt number, advertising text and deposit amounts. Both build a single command string and
 * pass it to KomendaPosnet with true, returning its result.
 */
using Narzedzia;
using System;

namespace DrukarkaFiskalna
{
    public class DFQuarto : DFPosnetThermal
    {
        public override string NazwaDrukarki()
        {
            return "NOVITUS Quarto";
        }

        protected override bool WyslanieStawekVAT()
        {
            decimal[] tablicaStawek = new decimal[7];
            int numer = 0;
            decimal stawkaVat = 0;
            bool czyZwolniona = false;

            // Each of the seven slots starts at 99.99. Slots with no matching rate keep this value
            // when the table is sent.
            for (int i = 0; i < tablicaStawek.Length; i++) tablicaStawek[i] = 99.99m;

            foreach (OpisStawkiVAT ost in StawkiVAT)
            {
                // VAT_Nr is 1-based, so rate 1 goes to index 0. Numbers outside 1..7 are skipped,
                // and a later entry with the same number overwrites an earlier one.
                numer = ost.VAT_Nr - 1;
                stawkaVat = ost.VAT_Procent;
                czyZwolniona = ost.VAT_CzyZwolniona;

                // Exempt rates are sent as 98.99 whatever their percentage.
                if (czyZwolniona) stawkaVat = 98.99m;

                if (numer >= 0 && numer < tablicaStawek.Length) tablicaStawek[numer] = stawkaVat;
            }
            string stawki = "7$p01" + DaneStale.ENTER + "01" + DaneStale.ENTER;
            for (int i = 0; i < tablicaStawek.Length; i++)
            {
                stawki += KonwersjaDecimal(tablicaStawek[i]) + "/";
            }

            return KomendaPosnet(stawki, true);
        }

        protected override bool WydrukujPodsumowanieParagonu()
        {
            string ciagKomend = String.Empty;

            string FormaPlatnosci = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 15);
            string OperatorParagonu = StringNieDluzszyNiz(DaneParagonu.Operator, 16);
            decimal KwotaZaplacona = DaneParagonu.KwotaZaplacona;
            decimal sumaWplaty = SumaKaucjiWplaconych();
            decimal sumaWyplaty = SumaKaucjiWyplaconych();
            decimal sumaParagonu = SumaDokumentu();
            // The paid amount is raised to at least the receipt total. For example, paid 50 on a
            // total of 80 is sent as 80.
            if (KwotaZaplacona < sumaParagonu) KwotaZaplacona = sumaParagonu;

            string NumerRachunku = StringNieDluzszyNiz(DaneParagonu.NumerRachunku, 30);

            // The version check fails before any command is sent and leaves the reason in
            // KomunikatBledu.
            if (WersjaDrukarki == null || WersjaDrukarki.Trim().Length == 0)
            {
                KomunikatBledu = "Brak definicji wersji drukarki";
                return false;
            }

            // The two middle flags are 1 only when deposits were paid in or paid out. These flags
            // match the extra lines and amounts added further down.
            ciagKomend = "1;0" + ";1;0" + ";0;" +
                (sumaWplaty > 0 ? "1;" : "0;") +
                (sumaWyplaty > 0 ? "1;" : "0;") + "1;1;" +
                (KwotaZaplacona > sumaParagonu ? "0;0;" : "0;0;");

            //nazwa operatora, numer rachunku, reklama w komendzie 3$y
            ciagKomend += "3$y001" +
                DaneStale.ENTER + OperatorParagonu + // operator
                DaneStale.ENTER + NumerRachunku +   // nr rachunku
                DaneStale.ENTER + (Parametry.PAR_TekstReklamowyNaDF.Length < 40 ? Parametry.PAR_TekstReklamowyNaDF : Parametry.PAR_TekstReklamowyNaDF.Substring(0, 40)) +   // reklama
                DaneStale.ENTER;

            //nazwa formy płatności i ew kaucje
            ciagKomend += FormaPlatnosci + DaneStale.ENTER +
                (sumaWplaty > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "") +
                (sumaWyplaty > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");

            //suma dokumentu i należność
            ciagKomend += KonwersjaDecimal(sumaParagonu) + "/" +
                KonwersjaDecimal(sumaParagonu + sumaWplaty - sumaWyplaty) + "/0/";

            // The paid amount is written twice, and each deposit amount is appended only when it
            // is above zero.
            ciagKomend += KonwersjaDecimal(KwotaZaplacona) + "/" +
                KonwersjaDecimal(KwotaZaplacona) + "/0/" +
                (sumaWplaty > 0 ? KonwersjaDecimal(sumaWplaty) + "/" : "") +
                (sumaWyplaty > 0 ? KonwersjaDecimal(sumaWyplaty) + "/" : "");

            if (!KomendaPosnet(ciagKomend, true)) return false;

            return true;
        }

    }
}
