/*
 * Behaves as a printer with no device: every operation succeeds and nothing is sent. Printing a
 * line only advances the caller's line counter, and each receipt summary assigns the next number
 * from a counter kept in the instance.
 */
using System;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Drukarka bez urządzenia: każda operacja kończy się powodzeniem, nic nie jest wysyłane.
    /// Używana dla typów Wirtualna, DFSerwis i nieznanych; DFPolaczenieWewnetrzne na niej bazuje.
    /// </summary>
    public class DFWirtualna : DF
    {
        /// <summary>
        /// Kept per instance and starting at zero, so the first summarised receipt gets number 1
        /// and numbering restarts with each new object.
        /// </summary>
        private int m_iLicznikParagonow = 0;

        public override string NazwaDrukarki()
        {
            return "Drukarka wirtualna";
        }

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            // Only the exempt VAT rate number is kept; the connection text is ignored.
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
        }

        public override string OdczytajInformacje()
        {
            // Identification is just the display name, so no type, version or unique number is
            // set.
            return NazwaDrukarki();
        }

        public override bool OdczytajStatusSzybko()
        {
            return true;
        }

        public override bool KopiaPamieci()
        {
            return true;
        }

        public override bool OtwarcieSzuflady()
        {
            return true;
        }

        public override bool RaportDobowy()
        {
            return true;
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

        protected override bool WydrukujNaglowekParagonu()
        {
            return true;
        }

        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            // Counts the line as printed, so callers see the same numbering they would get from a
            // device.
            NumerLinijkiParagonu++;
            return EnumWynikLinijki.Poprawnie;
        }

        /// <summary>
        /// Kolejny numer paragonu jest liczony lokalnie, od 1 przy każdym starcie.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            // Pre-increment: the first receipt gets 1, the second 2 and so on, written into
            // DaneParagonu.
            DaneParagonu.NumerWydrukuFiskalnego = ++m_iLicznikParagonow;
            return true;
        }

        protected override bool WydrukujNaglowekFaktury()
        {
            return true;
        }

        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            return true;
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {
            return true;
        }

        protected override bool WyslanieStawekVAT()
        {
            return true;
        }
    }
}
