/*
 * Sends fiscal printer commands to another computer rather than to a local device.
 * UstawKomunikacje stores the target computer name, and the other two methods use it.
 * WykonajRozkaz serializes each command to JSON and stores it through SqlKomendy under that name.
 * OdczytajStatusSzybko judges readiness from how many commands are stored for that name.
 */
using System;
using System.Windows.Forms;
using Narzedzia;
using SQLDostep;
using Newtonsoft.Json;
using System.Diagnostics;

namespace DrukarkaFiskalna
{
    public class DFPolaczenieWewnetrzne : DFWirtualna
    {
        /// <summary>
        /// Target computer name, trimmed from the communication parameters; empty until
        /// UstawKomunikacje runs.
        /// </summary>
        private string NazwaKomputera = string.Empty;

        public override bool CzyZapisywacFiskalizacje
        {
            get { return false; }
        }

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            NazwaKomputera = Parametry.Trim();
        }

        public override bool OdczytajStatusSzybko()
        {
            int IloscRozkazow = SqlKomendy.IloscRozkazow(Polaczenie, NazwaKomputera);

            // Ready only while fewer than three commands are stored for the target: a count of 2
            // gives true, 3 gives false.
            return (IloscRozkazow < 3);
            
        }

        public override string NazwaDrukarki()
        {
            return "Połączenie wewnętrzne";
        }


        public override bool WykonajRozkaz(RozkazDF Rozkaz)
        {
            if (Rozkaz.Rozkaz == EnumRodzajOperacji.RodzajNieustawiony)
            {
                WyslijKomunikatBledu("Brak rozkazu");
                return false;
            }

            if (Rozkaz.Rozkaz == EnumRodzajOperacji.Paragon || Rozkaz.Rozkaz == EnumRodzajOperacji.Faktura || Rozkaz.Rozkaz == EnumRodzajOperacji.Zamowienie || Rozkaz.Rozkaz == EnumRodzajOperacji.RaportKoncaDniaTerminal)
            {
                // A receipt, invoice, order or terminal end-of-day report with no lines counts as
                // done, and nothing is stored.
                if (Rozkaz.Linijki.Count == 0) return true;
            }

            // The comparison ignores case and surrounding spaces. It is skipped while a debugger
            // is attached, so the local machine can be the target then.
            if (!Debugger.IsAttached && NazwaKomputera.ToUpper().Trim() == System.Environment.MachineName.ToUpper().Trim())
            {
                WyslijKomunikatBledu("Nie można wysłać zdalnego rozkazu do własnego komputera");
                return false;
            }

            string SerializedJSONObject = string.Empty;
            try
            {
                SerializedJSONObject = JsonConvert.SerializeObject(Rozkaz);
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu(ex.Message);
                return false;
            }

            int wynik = SqlKomendy.ZapiszRozkazDF(Polaczenie, 0, SerializedJSONObject, NazwaKomputera);

            // Any result of zero or less fails; only -10002 gets its own message.
            if (wynik <= 0)
            {
                if (wynik == -10002)
                {
                    WyslijKomunikatBledu("Rozkaz został już wysłany wcześniej i oczekuje na obsłużenie");
                }
                return false;
            }

            else return true;

        }
    }
}
