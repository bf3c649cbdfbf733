/*
 * Specialises the inherited Posnet thermal driver: invoices are refused, while the receipt header,
 * the receipt summary and the daily report are sent as text commands through KomendaPosnet. Item
 * names can be checked against the printer's goods base before they are used. Each command method
 * returns false as soon as KomendaPosnet fails.
 */
using System;
using Narzedzia;
using System.IO.Ports;

namespace DrukarkaFiskalna
{
    public class DFInnovaProfit : DFPosnetThermal 
    {
        public override string NazwaDrukarki() { return "Innova Profit " + WersjaDrukarki; }

        protected override bool WydrukujNaglowekFaktury()
        {
            // nie wykonaj nic
            ZapiszDoLogu("Wydruk faktur nie jest obsługiwany");
            return false;
        }
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string NowyKod = string.Empty;
            decimal ZaPlacono = DaneParagonu.KwotaZaplacona;
            decimal doZaplaty = SumaDokumentu();
            // The amount paid is raised to at least the document total, so paying 50.00 against a
            // 62.40 total sends 62.40/62.40.
            if (ZaPlacono < SumaDokumentu())
                ZaPlacono = SumaDokumentu();

            NowyKod = "1;0$e111" + DaneStale.ENTER + KonwersjaDecimal(ZaPlacono) + "/" + KonwersjaDecimal(doZaplaty) + "/";
            if (KomendaPosnet(NowyKod, true) == false)
                return false;
            return true;
        }
        protected override bool WydrukujNaglowekParagonu()
        {
            string NumerParagonu = DaneParagonu.NumerRachunku.Trim();
            // A blank receipt number falls back to a fixed eight-digit number.
            if (NumerParagonu.Length == 0)
                NumerParagonu = "99999999";
            string NowyKod = "0;1$h#" + NumerParagonu + DaneStale.ENTER;
            return KomendaPosnet(NowyKod, true);
        }
        protected override bool WydrukujPodsumowanieFaktury()
        {
            return true;
        }
        public override bool RaportDobowy()
        {
            DateTime jakDZien = DateTime.Today;

            // The date fields are the year minus 2000 and an unpadded month and day, so a ninth
            // month is sent as 9; after a successful send the call blocks for 4 seconds before
            // returning true.
            string NowyKod = "1" + ";" + (jakDZien.Year-2000).ToString() + ";" + jakDZien.Month.ToString() + ";" + jakDZien.Day.ToString() + " #" + "r";
            if(KomendaPosnet(NowyKod, true) == false)
                return false;
            System.Threading.Thread.Sleep(4000);
            return true;
        }
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            // A non-empty DFNieWykonuj$g semaphore skips the printer query and uses the inherited
            // name handling; a failed send, or a reply shorter than six bytes, returns the name
            // unchanged.
            if (Semafory._WartoscSemafora("DFNieWykonuj" + "$g").Length > 0)
                return base.SprawdzBazeTowarowa(Nazwa, Stawka);

            string NowyKod = "$g" + Nazwa + DaneStale.ENTER + StawkaVAT(Stawka) + "/";
            if (KomendaPosnet(NowyKod, true) == false)
                return Nazwa;

            byte[] Odpowiedz = OdbierzRS(0);
            if (Odpowiedz.Length < 6)
                return Nazwa;
            // When the sixth reply byte is above the character '0', the rate value is put in front
            // of the name and the result is cut to 38 characters.
            if (Odpowiedz[5] > 48)
            {
                // nie ma towaru o takiej nazwie
                Nazwa = Decimal2StringKrotko(WartoscStawki(Stawka)) + Nazwa;
                if (Nazwa.Length > 38)
                    Nazwa = Nazwa.Substring(0, 38);
            }
            return Nazwa;
        }
    }
}
