/*
 * Prints the receipt summary for a Posnet Thermal printer as one command, which also carries a
 * second payment form and deposit amounts when they are present.
 */
using System;
using Narzedzia;

namespace DrukarkaFiskalna
{
    public class DFPosnetThermalZFormamiPlatnosci : DFPosnetThermal
    {
        /// <summary>
        /// Wydruk podsumowania paragonu
        /// </summary>
        /// <returns></returns>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string Stringowa = string.Empty;
            String TekstKarta = StringNieDluzszyNiz(DaneParagonu.FormaPlatnosci, 15);
            string TekstOperator = StringNieDluzszyNiz(DaneParagonu.Operator, 16);
            decimal Zaplacono = DaneParagonu.KwotaZaplacona;
            decimal KaucjaW = SumaKaucjiWplaconych();
            decimal KaucjaDo = SumaKaucjiWyplaconych();
            decimal Suma = SumaDokumentu();
            // The paid amount is never below the document total, so an underpayment is printed as
            // exact payment.
            if (Zaplacono < Suma)
            {
                Zaplacono = Suma;
            }
            String TekNrSprzedazy = StringNieDluzszyNiz(DaneParagonu.NumerRachunku, 30);
            // Without a printer version no command is sent and the error text is set.
            if (WersjaDrukarki == null || WersjaDrukarki.Trim().Length == 0)
            {
                KomunikatBledu = "Brak definicji wersji drukarki";
                return false;
            }
            //uprogramowanie formy platnosci
         string TekstFormaP = string.Empty;
            Byte FormaPPoUstawieniu = 1;
            // A non-empty second payment form raises the payment-form count in the header from 1
            // to 2 and adds a line with its name.
            if (DaneParagonu.DrugaFormaPlatnosci.Length > 0)
            {
                TekstFormaP = StringNieDluzszyNiz(DaneParagonu.DrugaFormaPlatnosci, 15);
                FormaPPoUstawieniu = 2;
            }

            Stringowa = "1;"
                + "0;1;0;0;"
                + (KaucjaW > 0 ? "1;" : "0;")
                + (KaucjaDo > 0 ? "1;" : "0;")
                + "1;"
                + SqlKonw.Byt(FormaPPoUstawieniu) + ";"
                + (Zaplacono > Suma ? "0;0;" : "0;0;")
                + "3$y001" + DaneStale.ENTER //transakcja
                + TekstOperator + DaneStale.ENTER
                + TekNrSprzedazy + DaneStale.ENTER
                + "KASA " + Parametry.SSP_Nr.ToString().Trim() + DaneStale.ENTER
                + TekstKarta + DaneStale.ENTER//od nowej forma platnosci
                + (FormaPPoUstawieniu > 1 ? TekstFormaP + DaneStale.ENTER : "");

                // Each deposit kind present adds two "1" lines, matching the flag set for it in
                // the header.
                Stringowa += (KaucjaW > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");
                Stringowa += (KaucjaDo > 0 ? "1" + DaneStale.ENTER + "1" + DaneStale.ENTER : "");
            // Totals before formatting: Suma 100, KaucjaW 5 and KaucjaDo 2 give 100 / 103 / 0, and
            // the paid amount is then sent twice.
            Stringowa += KonwersjaDecimal(Suma) + "/" + KonwersjaDecimal(Suma + KaucjaW - KaucjaDo) + "/0/";

            Stringowa += KonwersjaDecimal(Zaplacono) + "/" + KonwersjaDecimal(Zaplacono) + "/0/";
            // Deposit amounts follow only when above zero, in the same order as their header
            // flags.
            Stringowa += ((KaucjaW > 0)) ? (KonwersjaDecimal(KaucjaW) + "/") : "";
            Stringowa += ((KaucjaDo > 0)) ? (KonwersjaDecimal(KaucjaDo) + "/") : "";
            if (!KomendaPosnet(Stringowa, true))
            {
                return false;
            }
            ;
            // A failed status read only raises a warning; the method still reports success once
            // the command was accepted.
            if (!OdczytajStatusSzybko())
            {
                WyslijKomunikatBledu("Możliwy bład drukarki");
            }
            return true;
        }

        public override string NazwaDrukarki()
        {
            return "Posnet Thermal z F.P." + WersjaDrukarki;
        }
    }
}
