/*
 * Adapts the Posnet Thermal protocol to a TORELL Andros printer: a fixed exempt-rate marker, its
 * own daily and periodic report commands, a non-fiscal order printout, and refusal of shift
 * reports and invoices.
 */
using System;
using Narzedzia;

namespace DrukarkaFiskalna
{
   public class DFTorellAndros : DFPosnetThermal
    {
        /// <summary>
        /// The printer reply is ignored, and the exempt rate is always marked '#'.
        /// </summary>
        protected override void OdczytajStawkeZwolniona(String[] OdpowiedzDrukarki)
        {
            OznaczenieStawkiZwolnionej = '#';
        }

        public override string NazwaDrukarki()
        {
            return "TORELL Andros";
        }

        public override bool RaportDobowy()
        {
            DateTime DzienRaportu = DateTime.Today;
            // The year is sent as an offset from 2000 and the month and day without leading zeros,
            // followed by "#r" and two "01" lines.
            String Komenda = "1" + ";"
                  + ((DzienRaportu.Year - 2000).ToString()).Trim() + ";"
                  + ((DzienRaportu.Month).ToString()).Trim() + ";"
                  + ((DzienRaportu.Day).ToString()).Trim() + "#r"
                  + "01" + DaneStale.ENTER
                  + "01" + DaneStale.ENTER;
            if (!KomendaPosnet(Komenda, true))
            {
                return false;
            }
            // Waits 4000 ms after the report command before the quick status read.
            System.Threading.Thread.Sleep(4000);
            return OdczytajStatusSzybko();
        }

        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            // The first field is 0, then come the from-date and to-date in the same year-offset
            // form, then 0 and "#o".
            String Komenda = "0" + ";"
                  + ((OdDnia.Year - 2000).ToString()).Trim() + ";"
                  + ((OdDnia.Month).ToString()).Trim() + ";"
                  + ((OdDnia.Day).ToString()).Trim() + ";"
                     + ((DoDnia.Year - 2000).ToString()).Trim() + ";"
                  + ((DoDnia.Month).ToString()).Trim() + ";"
                  + ((DoDnia.Day).ToString()).Trim() + ";"
                     + "0" + "#o"
                  + "01" + DaneStale.ENTER
                  + "01" + DaneStale.ENTER;
            if (!KomendaPosnet(Komenda, true))
            {
                return false;
            }
            return OdczytajStatusSzybko();
        }

        protected override bool RaportKoncaZmiany()
        {
            // Shift reports are unsupported: an error is reported and false returned without
            // contacting the printer.
            WyslijKomunikatBledu("Drukarka nie obsługuje wydruku raportu" );
            return false;
        }

        protected override bool WydrukujNaglowekFaktury()
        {
            // Invoices are refused the same way.
            WyslijKomunikatBledu("Drukarka nie obsługuje faktur");
            return false;
        }

        public override bool WydrukujZamowienie()
        {
            // The operator, table number and description are each trimmed and cut to 39
            // characters, and one variable is reused for all three.
            String NazwaOperatora = DaneParagonu.Operator.Trim();
            if (NazwaOperatora.Length > 39)
            {
                NazwaOperatora = NazwaOperatora.Substring(0, 39);
            }
            // The header command "0;1;0;3#l" carries the three texts followed by an empty line.
            String Linia = "0" + ";1;0;3#l" + NazwaOperatora + DaneStale.ENTER;

            NazwaOperatora = DaneParagonu.NumerStolika.Trim();
            if (NazwaOperatora.Length > 39)
            {
                NazwaOperatora = NazwaOperatora.Substring(0, 39);
            }
            Linia += NazwaOperatora + DaneStale.ENTER;
            NazwaOperatora = DaneParagonu.Opis.Trim();
            if (NazwaOperatora.Length > 39)
            {
                NazwaOperatora = NazwaOperatora.Substring(0, 39);
            }
            Linia += NazwaOperatora + DaneStale.ENTER
            + DaneStale.ENTER;
            if (!KomendaPosnet(Linia, true))
            {
                return false;
            }

            // Each item is sent as its own command with its name and quantity; the first failed
            // command ends the printout with false.
            foreach (RozkazDFLinijka r in DaneParagonu.Linijki)
            {
                NazwaOperatora = r.NazwaTowaruBezNormalizacji.Trim();
                if (NazwaOperatora.Length > 39)
                {
                    NazwaOperatora = NazwaOperatora.Substring(0, 39);
                }
                Linia = "0" + ";1;1;0#l" + NazwaOperatora + DaneStale.ENTER
                        + r.Ilosc.ToString().Trim() + DaneStale.ENTER;
                if (!KomendaPosnet(Linia, true))
                {
                    return false;
                }
            }


            // The command "0;1;2;0#l" closes the order printout, and its result is returned.
            return KomendaPosnet("0;1;2;0#l", true);
        }
    }
}
