/*
 * Variant of the POSNET printer protocol: it logs in at start-up and prints an invoice header as a
 * chain of commands. Each step fills a fresh DSKomenda with parameter rows and sends it through
 * KomendaProtokolPOSNET. It then reads the printer's error code with OdczytajBladPosnet. The chain
 * runs trfvinit, trfvbuyer, trfvnumber and then, when a semaphore allows it, trfvfreedata. The
 * first failed send or non-zero code is reported through WyslijKomunikatBledu and stops the chain
 * with false.
 */
using System;

namespace DrukarkaFiskalna
{
    public class DFPOSNETONLINE : DFProtokolPOSNET
    {
        /// <summary>
        /// Czy kompensata zaliczki jest dokonywana automatycznie?
        /// </summary>
        public override bool CzyKompensataZaliczek
        {
            // Advance compensation is not done automatically for this printer.
            get { return false; }
        }

        public override bool UstawienieStartowe()
        {
            string[] odpowiedz = new string[0];

            DataSetKomendy = new DSKomenda();
            DataSetKomendy.Parametry.AddParametryRow("na", 1, "ZALTARENSystem", 15, 0, false, DateTime.Now, false);

            // Start-up fails if the "login" command cannot be sent.
            if (!KomendaProtokolPOSNET("login", DataSetKomendy, ref odpowiedz, 10))
            {
                WyslijKomunikatBledu("Błąd logowania do drukarki");
                return false;
            }
            return true;
        }

        public override string NazwaDrukarki()
        {
            return "POSNET ONLINE";
        }

        protected override bool WydrukujNaglowekFaktury()
        {
            // A NIP shorter than 10 characters after trimming stops the header before any command
            // is sent.
            if (DaneParagonu.NIP.Trim().Length < 10)
            {
                WyslijKomunikatBledu("Brak numeru NIP");
                return false;
            }

            DataSetKomendy = new DSKomenda();
            string[] odpowiedz = new string[0];

            // The configured number of copies minus one, never below zero: 2 gives 1, and 0 or 1
            // give 0.
            int parametrcc = Narzedzia.Parametry.IloscEgzemplarzyWydrukowFaktury - 1;
            if (parametrcc < 0)
                parametrcc = 0;
            // Wybór drukowania
            DataSetKomendy.Parametry.AddParametryRow("mm", 1, "Faktura VAT", 15, 0, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("cc", 2, string.Empty, 0, parametrcc, false, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trfvinit", DataSetKomendy, ref odpowiedz, 10))
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury ogólny");
                return false;
            }

            // numer bledu >0 blad
            BladWykonaniaRozkazu = OdczytajBladPosnet(odpowiedz);
            if (BladWykonaniaRozkazu != 0)
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury numer" + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }

            // Dane odbiorcy
            DataSetKomendy = new DSKomenda();
            odpowiedz = new string[0];

            // The three name parts are trimmed and joined with single spaces, so an empty middle
            // part leaves a double space, e.g. "ABC", "", "XYZ" gives "ABC  XYZ".
            DataSetKomendy.Parametry.AddParametryRow("na", 1, (DaneParagonu.NazwaKlienta1.Trim() + " " + DaneParagonu.NazwaKlienta2.Trim() + " " + DaneParagonu.NazwaKlienta3.Trim()).Trim(), 250, 0, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("ni", 1, DaneParagonu.NIP, 20, 0, false, DateTime.Now, false);
            // Street and city each go through StringNieDluzszyNiz with 38, and are joined by
            // DaneStale.LF so they form two address lines.
            DataSetKomendy.Parametry.AddParametryRow("ad", 1, StringNieDluzszyNiz(DaneParagonu.Ulica, 38) + Narzedzia.DaneStale.LF + StringNieDluzszyNiz(DaneParagonu.Miasto, 38), 250, 0, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("sc", 2, string.Empty, 0, 1, false, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trfvbuyer", DataSetKomendy, ref odpowiedz, 10))
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury ogólny");
                return false;
            }

            // numer bledu >0 blad
            BladWykonaniaRozkazu = OdczytajBladPosnet(odpowiedz);
            if (BladWykonaniaRozkazu != 0)
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury numer" + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }

            // Numer faktury
            DataSetKomendy = new DSKomenda();
            odpowiedz = new string[0];

            DataSetKomendy.Parametry.AddParametryRow("nb", 1, DaneParagonu.NumerFaktury, 250, 0, false, DateTime.Now, false);
            DataSetKomendy.Parametry.AddParametryRow("sc", 2, string.Empty, 0, 0, false, DateTime.Now, false);
            if (!KomendaProtokolPOSNET("trfvnumber", DataSetKomendy, ref odpowiedz, 10))
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury ogólny");
                return false;
            }

            // numer bledu >0 blad
            BladWykonaniaRozkazu = OdczytajBladPosnet(odpowiedz);
            if (BladWykonaniaRozkazu != 0)
            {
                WyslijKomunikatBledu("Błąd wydruku nagłówka faktury numer" + BladWykonaniaRozkazu.ToString().Trim());
                return false;
            }

            // Dane stale
            if (Narzedzia.Semafory._WartoscSemafora("trfvfreedata") != "0")
            {

                DataSetKomendy = new DSKomenda();
                odpowiedz = new string[0];

                DataSetKomendy.Parametry.AddParametryRow("tx", 1, "Forma płatności: " + DaneParagonu.FormaPlatnosci, 40, 0, false, DateTime.Now, false);
                DataSetKomendy.Parametry.AddParametryRow("sc", 2, string.Empty, 0, 1, false, DateTime.Now, false);
                if (!KomendaProtokolPOSNET("trfvfreedata", DataSetKomendy, ref odpowiedz, 10))
                {
                    WyslijKomunikatBledu("Błąd wydruku nagłówka faktury ogólny");
                    return false;
                }

                // numer bledu >0 blad
                BladWykonaniaRozkazu = OdczytajBladPosnet(odpowiedz);
                if (BladWykonaniaRozkazu != 0)
                {
                    WyslijKomunikatBledu("Błąd wydruku nagłówka faktury numer" + BladWykonaniaRozkazu.ToString().Trim());
                    return false;
                }

            }

            // Reached only when every step sent was accepted with error code 0.
            return true;
        }
    }
}
