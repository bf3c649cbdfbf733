/*
 * Implements the fiscal printer interface against an HTTP service instead of a device. Only the
 * daily report, the receipt summary and the quick status check send anything, all through
 * WyslijZadanieDoSerweraIPobierzOdpowiedz using the Serwer base address. The remaining operations
 * return a fixed result with no traffic, so receipt header and lines succeed silently. The whole
 * receipt then goes out as a Paczka built from DaneParagonu when the summary is printed. Invoice
 * header and summary return false. UstawKomunikacje must run before the server calls for a
 * configured address to take effect.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;

namespace DrukarkaFiskalna
{
    public class DFWirtualnaKasaFiskalna : DF
    {

        public override bool KopiaPamieci()
        {
            return true;
        }

        public override string NazwaDrukarki()
        {
            return "WirtualnaKasaFiskalna";
        }

        public override string OdczytajInformacje()
        {
            return "WKF";
        }

        public override bool OtwarcieSzuflady()
        {
            return true;
        }

        public override bool RaportDobowy()
        {
            PaczkaRD rD = new PaczkaRD();
            // An empty reply means the daily report was not accepted.
            string odp = WyslijZadanieDoSerweraIPobierzOdpowiedz(Serwer + @"/createDailyReport", rD, EnumRodzajKomunikacji.POST);
            if (string.IsNullOrEmpty(odp))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// This is the default base address. A request appends '/createDailyReport' or '/print' to
        /// it, while the status check uses it unchanged.
        /// </summary>
        private string Serwer = "https://e-kasyfiskalne.com.pl/API/print";

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;

            if (Parametry.Length > 0)
            {
                Serwer = @"http://" + Parametry;
            }
        }

        public override bool WydrukujZamowienie()
        {
            return true;
        }

        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            
        }

        protected override void AnulujParagon()
        {

        }

        protected override bool RaportKoncaZmiany()
        {
            return true;
        }

        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            return true;
        }

        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            return true;
        }

        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            return EnumWynikLinijki.Poprawnie;
        }

        /// <summary>
        /// The invoice header and the invoice summary both report failure, so invoices cannot be
        /// completed through this class.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {
            return false;
        }

        protected override bool WydrukujNaglowekParagonu()
        {
            return true;
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {
            return false;
        }

        public override bool OdczytajStatusSzybko()
        {
            // A GET on the base address is expected to return JSON with a message field. A
            // non-empty message counts as success and sets NumerUnikatowy: to a fixed value when
            // the message contains 'Hello', and to the message itself otherwise.
            string odp = WyslijZadanieDoSerweraIPobierzOdpowiedz(Serwer, null, EnumRodzajKomunikacji.GET);
            try
            {
                OdpowiedzHello oni = Newtonsoft.Json.JsonConvert.DeserializeObject<OdpowiedzHello>(odp);
                if (oni != null)
                {
                    if (oni.message.Length > 0)
                    {
                        if (oni.message.Contains("Hello"))
                        {
                            this.NumerUnikatowy = "XXX1234567890";
                        }
                        else
                        {
                            this.NumerUnikatowy = oni.message;
                        }
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // A reply that cannot be deserialized, or one whose message is null, ends here
                // with false.
                return false;
            }
            return false;
        }

        protected override bool WydrukujPodsumowanieParagonu()
        {
            Paczka p = new Paczka(DaneParagonu);
            string odp = WyslijZadanieDoSerweraIPobierzOdpowiedz(Serwer + @"/print", p, EnumRodzajKomunikacji.POST);
            // Only an empty reply counts as failure. The content of a non-empty reply is not
            // examined.
            if (odp.Length == 0)
            {
                return false;
            }
            return true;
        }

        protected override bool WyslanieStawekVAT()
        {
            
            return true;
        }
    }
}
