/*
 * Extends the previous printer class with invoice printing: a header, one command per item line
 * and a summary, each sent as a single command string. It also adds a buyer NIP line after the
 * inherited receipt header whenever a NIP is given. The header announces how many item lines will
 * follow, and item numbers are sent 1-based.
 */
using System;
using Narzedzia;
using System.IO.Ports;


namespace DrukarkaFiskalna
{
    public class DFEmarTempo : DFEMARPrinto
    {
        public override String NazwaDrukarki() { return "EMAR Tempo 3"; }

        /// <summary>
        /// The buyer text joins five address fields with spaces and is cut into three 39-character
        /// chunks, so anything past 117 characters is dropped. Example: 90 characters give lines of
        /// 39, 39 and 12, and 30 characters give one line plus two empty ones.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {

            String komendy;

            int ilosLin = this.DaneParagonu.Linijki.Count;
            komendy = ilosLin.ToString() + ";0;1$h";

            String nabywca, nab1, nab2, nab3;

            nabywca = this.DaneParagonu.NazwaKlienta1.Trim() + " "
                    + this.DaneParagonu.NazwaKlienta2.Trim() + " "
                    + this.DaneParagonu.NazwaKlienta3.Trim() + " "
                    + this.DaneParagonu.Ulica.Trim() + " "
                    + this.DaneParagonu.Miasto.Trim();
            nabywca = nabywca.Trim();

            nab1 = string.Empty;
            nab2 = string.Empty;
            nab3 = string.Empty;

            nab1 = nabywca.Substring(0, nabywca.Length > 39 ? 39 : nabywca.Length);
            if (nabywca.Length > nab1.Length)
            {
                nab2 = nabywca.Substring(39, nabywca.Length > 78 ? 39 : nabywca.Length - 39);
            }
            else
                nab2 = "";
            if (nabywca.Length > nab1.Length + nab2.Length)
            {
                nab3 = nabywca.Substring(78, nabywca.Length > 117 ? 39 : nabywca.Length - 78);
            }
            else
                nab3 = "";

            // Backslashes in the invoice number become underscores before it is limited to 15.
            komendy += StringNieDluzszyNiz(this.DaneParagonu.NumerFaktury.Replace('\\', '_'), 15) + DaneStale.ENTER;
            komendy += nab1 + DaneStale.ENTER + nab2 + DaneStale.ENTER + nab3 + DaneStale.ENTER;
            komendy += StringNieDluzszyNiz(this.DaneParagonu.NIP, 20) + DaneStale.ENTER;
            // The header always carries today's date in yyyy-MM-dd, not a date taken from the
            // document.
            komendy += DateTime.Today.ToString("yyyy-MM-dd") + DaneStale.ENTER;
            komendy += StringNieDluzszyNiz(this.DaneParagonu.FormaPlatnosci, 20) + DaneStale.ENTER;

            return KomendaPosnet(komendy, true);
        }

        /// <summary>
        /// Returns false and logs a message when NumerLinijki is past the end of Linijki. A
        /// returnable packaging line sends 6$d for a positive quantity and 10$d otherwise. A
        /// regular line sends $l with the number as NumerLinijki + 1, evaluated as an integer
        /// before the text, so index 0 is sent as "1$l".
        /// </summary>
        protected override bool WydrukujLinijkeFaktury(Int32 NumerLinijki)
        {
            RozkazDFLinijka linijaParagonu;

            if (this.DaneParagonu.Linijki.Count > NumerLinijki)
            {
                linijaParagonu = this.DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                this.ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return false;
            }

            String komendy = string.Empty;

            String nazwaTow = StringNieDluzszyNiz(linijaParagonu.NazwaTowaru.Trim(), 39);

            if (linijaParagonu.CzyOpakowanieZwrotne)
            {
                komendy = linijaParagonu.Ilosc > 0 ? "6$d" : "10$d";
                komendy += KonwersjaDecimal(linijaParagonu.WartoscDodatnia) + "/";
            }
            else
            {
                Decimal cenaJedostkowaDoDrukowania = linijaParagonu.CenaBrutto;
                Decimal rabatTowaru = linijaParagonu.CenaPodstawowa -linijaParagonu.CenaBrutto;
                // A discount counts only when the base price is positive and above the gross
                // price. Example: base 10, gross 8, quantity 3 prints price 10, value 30.00 and
                // discount WartoscPodstawowa - Wartosc.
                if (rabatTowaru > 0 && linijaParagonu.CenaPodstawowa > 0)
                {
                    cenaJedostkowaDoDrukowania = linijaParagonu.CenaPodstawowa;
                }
                else
                {
                    rabatTowaru = 0;
                }

                if (rabatTowaru == 0)
                {
                    komendy = NumerLinijki + 1 + "$l" + nazwaTow + DaneStale.ENTER + 
                        KonwersjaDecimal(linijaParagonu.Ilosc, 3) +
                        DaneStale.ENTER;
                    komendy = komendy + StawkaVAT(linijaParagonu.StawkaVAT) + "/" +
                        KonwersjaDecimal(linijaParagonu.CenaBrutto)
                        + "/" +
                        KonwersjaDecimal(linijaParagonu.Wartosc)
                        + "/";
                }
                else
                {
                    komendy = NumerLinijki + 1 + ";1$l" + nazwaTow + DaneStale.ENTER + 
                        KonwersjaDecimal(linijaParagonu.Ilosc, 3) +
                        DaneStale.ENTER;
                    komendy = komendy + StawkaVAT(linijaParagonu.StawkaVAT) + "/" +
                        KonwersjaDecimal(cenaJedostkowaDoDrukowania)
                        + "/" +
                        KonwersjaDecimal(Narzedzia.ZaokraglanieLiczb.ZaokraglijDoIloscMiejsc (cenaJedostkowaDoDrukowania * linijaParagonu.Ilosc,2))
                        + "/";
                    
                    komendy += KonwersjaDecimal(linijaParagonu.WartoscPodstawowa - linijaParagonu.Wartosc) + "/";
                }
            }

            return KomendaPosnet(komendy, true);
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {

            Decimal wpl = this.SumaDokumentu();
            // The document sum is sent as both amounts, so no separate paid or change amount
            // reaches the printer.
            String komendy = "1$e111" + DaneStale.ENTER + KonwersjaDecimal(wpl) + "/"
                + KonwersjaDecimal(wpl) + "/";
            return KomendaPosnet(komendy, true);
        }  

        protected override bool WydrukujNaglowekParagonu()
        {
            // When a NIP is present, the returned value comes from the NIP command alone and the
            // result of the inherited header is replaced.
            bool wykonane = base.WydrukujNaglowekParagonu();

            String _nipNabywcaToro = this.DaneParagonu.NIP;
            if (_nipNabywcaToro != null && _nipNabywcaToro != "")
            {
                String komendy = "100;1$z" + StringNieDluzszyNiz(_nipNabywcaToro, 20) + DaneStale.ENTER;
                wykonane = this.KomendaPosnet(komendy, true);
            }
            return wykonane;
        }
    }
}
