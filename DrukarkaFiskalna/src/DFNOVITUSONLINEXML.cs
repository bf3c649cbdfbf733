/*
 * Builds Novitus XML commands for customer-display text and for invoice printing. Each one is a
 * single element appended to the shared Glowny node of ObiektXML and sent with
 * KomendaNovitus(false). Every method first calls PoczatekDokumentu and stops if it returns false.
 * An invoice is a faktura element with akcja poczatek that carries the header and buyer lines,
 * then one pozycja element per receipt line, then a faktura with akcja zamknij that carries the
 * total and buyer name. Display output discards the send result, while the invoice methods return
 * it.
 */
using System;
using System.Linq;
using Narzedzia;
using System.Xml;

namespace DrukarkaFiskalna
{
    public class DFNOVITUSONLINEXML : DFNovitusHDeXML
    {
        public override string NazwaDrukarki() 
        { 
            return "NOVITUS ONLINE XML";
        }
        public override void  WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            // This method returns nothing, so a failed start or send is silent to the caller.
            if (PoczatekDokumentu() == false) return;
            XmlNode Sterowanie = ObiektXML.CreateElement("sterowanie");
            Sterowanie.InnerText = string.Empty;
            XmlAttribute Akcja = ObiektXML.CreateAttribute("akcja");
            Akcja.Value = "wysw_klienta";
            Sterowanie.Attributes.Append(Akcja);
            Akcja = ObiektXML.CreateAttribute("tekst");
            // Newlines and double quotes are removed and the text is trimmed before the dot and
            // colon stripping below.
            string Tekst = TekstDoWyslania.Replace("\n", "").Replace("\"", "").Trim();
            int I;
            for (I = 0; I < Tekst.Length; )
                if ((Tekst[I] == '.' || Tekst[I] == ':') && Tekst.Length > 0)
                    Tekst = Tekst.Substring(1);
                else
                    break;
            I = Tekst.Length - 1;
            for (; I >= 0; )
                if ((Tekst[I] == '.' || Tekst[I] == ':') && Tekst.Length > 0)
                {
                    Tekst = Tekst.Substring(0, Tekst.Length - 1);
                    I = Tekst.Length - 1;
                }
                else
                    break;

            Akcja.Value = Tekst;
            Sterowanie.Attributes.Append(Akcja);
            Glowny.AppendChild(Sterowanie);
            KomendaNovitus(false);
        }
        protected override bool WydrukujNaglowekFaktury()
        {
            if (PoczatekDokumentu() == false) return false;

            XmlNode Faktura = ObiektXML.CreateElement("faktura");
            Faktura.InnerText = string.Empty;

            XmlAttribute Akcja = ObiektXML.CreateAttribute("akcja");
            Akcja.Value = "poczatek";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("numer");
            Akcja.Value = DaneParagonu.NumerFaktury.Trim();
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("nip");
            Akcja.Value = DaneParagonu.NIP;
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("opis");
            Akcja.Value = "obie";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("nazwa_platnosci");
            // Both payment forms are trimmed and joined by one space, so an empty second form
            // leaves a trailing space.
            Akcja.Value = DaneParagonu.FormaPlatnosci.Trim() + " " + DaneParagonu.DrugaFormaPlatnosci.Trim();
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("data_platnosci");
            // Payment and sale dates are written as day-month-year separated by dashes.
            Akcja.Value = DaneParagonu.Termin.ToString("dd-MM-yyyy");
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("odbiorca");
            Akcja.Value = string.Empty;
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("wystawiajacy");
            Akcja.Value = string.Empty;
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("ilosc_kopii");
            Akcja.Value = "0";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("marginesy");
            Akcja.Value = "nie";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("miejsca_na_podpis");
            Akcja.Value = "tak";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("opcje_nazwy_kupujacego");
            Akcja.Value = "informacja";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("opcje_nazwy_sprzedajacego");
            Akcja.Value = "brak";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("zaplacono");
            Akcja.Value = string.Empty;
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("data_sprzedazy");
            Akcja.Value = DaneParagonu.DataWystawienia.ToString("dd-MM-yyyy");
            Faktura.Attributes.Append(Akcja);

            XmlNode Linia;

            if (DaneParagonu.NazwaKlienta2.Trim().Length > 0)
            {
                Linia = ObiektXML.CreateElement("klient");
                Linia.InnerText = DaneParagonu.NazwaKlienta2;
                Faktura.AppendChild(Linia);
            }
            if (DaneParagonu.NazwaKlienta3.Trim().Length > 0)
            {
                Linia = ObiektXML.CreateElement("klient");
                Linia.InnerText = DaneParagonu.NazwaKlienta3;
                Faktura.AppendChild(Linia);
            }
            if (DaneParagonu.Ulica.Trim().Length > 0)
            {
                Linia = ObiektXML.CreateElement("klient");
                Linia.InnerText = DaneParagonu.Ulica;
                Faktura.AppendChild(Linia);
            }
            if (DaneParagonu.Miasto.Trim().Length > 0)
            {
                Linia = ObiektXML.CreateElement("klient");
                Linia.InnerText = DaneParagonu.Miasto;
                Faktura.AppendChild(Linia);
            }

            // Three opcja elements with the fixed identifiers 1, 2 and 11 are added to every
            // invoice header.
            Linia = ObiektXML.CreateElement("opcja");
            Akcja = ObiektXML.CreateAttribute("identyfikator");
            Akcja.Value = "1";
            Linia.Attributes.Append(Akcja);
            Faktura.AppendChild(Linia);

            Linia = ObiektXML.CreateElement("opcja");
            Akcja = ObiektXML.CreateAttribute("identyfikator");
            Akcja.Value = "2";
            Linia.Attributes.Append(Akcja);
            Faktura.AppendChild(Linia);

            Linia = ObiektXML.CreateElement("opcja");
            Akcja = ObiektXML.CreateAttribute("identyfikator");
            Akcja.Value = "11";
            Linia.Attributes.Append(Akcja);
            Faktura.AppendChild(Linia);

            Glowny.AppendChild(Faktura);
            return KomendaNovitus(false);
        }
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            RozkazDFLinijka Linijka;
            // An index past the end of Linijki is logged and fails before PoczatekDokumentu is
            // called.
            if (DaneParagonu.Linijki.Count > NumerLinijki)
                Linijka = DaneParagonu.Linijki[NumerLinijki];
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return false;
            }
            if (PoczatekDokumentu() == false) return false;

            string Stawka = "A";

            // Rates 1 to 7 map to the letters A to G; any other value keeps the default A.
            switch (Linijka.StawkaVAT)
            {
                case 1: Stawka = "A"; break;
                case 2: Stawka = "B"; break;
                case 3: Stawka = "C"; break;
                case 4: Stawka = "D"; break;
                case 5: Stawka = "E"; break;
                case 6: Stawka = "F"; break;
                case 7: Stawka = "G"; break;
            }

            XmlNode Pozycja = ObiektXML.CreateElement("pozycja");
            Pozycja.InnerText = string.Empty;

            XmlAttribute Akcja = ObiektXML.CreateAttribute("nazwa");
            // The rate letter is prefixed to the trimmed goods name and the whole is limited
            // through StringNieDluzszyNiz with 38, so rate 2 and 'Mleko' give 'BMleko'.
            Akcja.Value = StringNieDluzszyNiz(Stawka + Linijka.NazwaTowaru.Trim(), 38);
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("ilosc");
            // Quantity and gross price are both formatted by SqlKonw.Dec; the unit is always sent
            // as szt.
            Akcja.Value = Narzedzia.SqlKonw.Dec(Linijka.Ilosc);
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("jednostka");
            Akcja.Value = "szt";
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("stawka");
            Akcja.Value = Stawka;
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("cena");
            Akcja.Value = Narzedzia.SqlKonw.Dec(Linijka.CenaBrutto);
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("recepta");
            Akcja.Value = string.Empty;
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("oplata");
            Akcja.Value = string.Empty;
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("plu");
            Akcja.Value = string.Empty;
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("opis");
            Akcja.Value = string.Empty;
            Pozycja.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("akcja");
            Akcja.Value = "sprzedaz";
            Pozycja.Attributes.Append(Akcja);

            Glowny.AppendChild(Pozycja);
            return KomendaNovitus(false);
        }
        protected override bool WydrukujPodsumowanieFaktury()
        {
            if (PoczatekDokumentu() == false) return false;

            decimal IloscOgolem = 0;
            // IloscOgolem adds up Wartosc over all lines and becomes the closing kwota; with no
            // lines the amount sent is 0.
            foreach (RozkazDFLinijka NowaLinijka in DaneParagonu.Linijki)
                IloscOgolem += NowaLinijka.Wartosc;

            XmlAttribute Akcja;

            XmlNode Faktura = ObiektXML.CreateElement("faktura");
            Faktura.InnerText = string.Empty;

            Akcja = ObiektXML.CreateAttribute("akcja");
            Akcja.Value = "zamknij";
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("nabywca");
            // The buyer's first name line, which the header leaves out, is sent here as nabywca.
            Akcja.Value = DaneParagonu.NazwaKlienta1;
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("kwota");
            Akcja.Value = Narzedzia.SqlKonw.Dec(IloscOgolem);
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("numer_systemowy");
            Akcja.Value = DaneParagonu.NumerRachunku;
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("numer_kasy");
            // The register number comes from Parametry.SSP_Nr, and the cashier attribute is sent
            // empty.
            Akcja.Value = Parametry.SSP_Nr.ToString().Trim();
            Faktura.Attributes.Append(Akcja);

            Akcja = ObiektXML.CreateAttribute("kasjer");
            Akcja.Value = "";
            Faktura.Attributes.Append(Akcja);

            Glowny.AppendChild(Faktura);
            if (KomendaNovitus(false) == false) return false;

            return true;
        }
    }
}
