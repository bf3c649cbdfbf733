// Stand-in part: the Novitus XML protocol as the printer answers it (driver DFNovitusHDeXML). The computer sends
// packets <pakiet>...</pakiet> in code page 1250, one after another on the connection; the printer carries out each
// element and answers (UTF-8) only a packet that asks something: <dle_pl/> (status) and <informacja akcja="urzadzenie">
// (unique number, last receipt number, receipt count and the day's totals per rate as <totalizer nazwa="A">) or
// akcja="wersja". A receipt is <paragon akcja="poczatek"/>, <pozycja akcja="sprzedaz" nazwa ilosc stawka cena/>...,
// <paragon akcja="zamknij" kwota numer_systemowy/>; a closing amount other than the sum of the items leaves the receipt
// open (not counted), as an erroneous closing does. <raport typ="dobowy"/> prints the daily report, <stawki_ptu
// akcja="ustaw"> sets the rates (only with zero day totals), <wydruk_niefiskalny> with its <linia> lines is a
// non-fiscal printout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace DrukarkaFiskalnaTCP
{
    public static class ProtokolNovitusXml
    {
        private const string KONIEC_PAKIETU = "</pakiet>";

        public static void Obsluz(NetworkStream p_Strumien, PamiecFiskalna p_Pamiec)
        {
            Encoding cp1250 = Encoding.GetEncoding(1250);
            StringBuilder bufor = new StringBuilder();
            byte[] porcja = new byte[4096];
            int n;
            while ((n = p_Strumien.Read(porcja, 0, porcja.Length)) > 0)
            {
                bufor.Append(cp1250.GetString(porcja, 0, n));
                int koniec;
                while ((koniec = bufor.ToString().IndexOf(KONIEC_PAKIETU, StringComparison.Ordinal)) >= 0)
                {
                    string pakiet = bufor.ToString(0, koniec + KONIEC_PAKIETU.Length);
                    bufor.Remove(0, koniec + KONIEC_PAKIETU.Length);
                    XmlDocument zadanie = new XmlDocument();
                    zadanie.LoadXml(pakiet.Substring(pakiet.IndexOf("<pakiet", StringComparison.Ordinal)));
                    string odpowiedz;
                    lock (p_Pamiec) odpowiedz = Wykonaj(zadanie.DocumentElement, p_Pamiec);
                    if (odpowiedz == null) continue;
                    byte[] wynik = new UTF8Encoding(false).GetBytes(odpowiedz);
                    p_Strumien.Write(wynik, 0, wynik.Length);
                }
            }
        }

        /// <summary>Carries out the packet's elements in order; the answer packet, or null when nothing was asked.</summary>
        private static string Wykonaj(XmlElement p_Pakiet, PamiecFiskalna p_Pamiec)
        {
            XmlDocument odpowiedz = new XmlDocument();
            XmlElement pakiet = odpowiedz.CreateElement("pakiet");
            odpowiedz.AppendChild(pakiet);
            bool czyPytanie = false;
            foreach (XmlElement e in p_Pakiet.ChildNodes.OfType<XmlElement>())
            {
                string akcja = e.GetAttribute("akcja");
                switch (e.Name)
                {
                    case "dle_pl":
                        czyPytanie = true;
                        XmlElement status = odpowiedz.CreateElement("dle_pl");
                        // The status always reports the printer online, paper present and no
                        // device error; only transakcja follows the receipt state, whereas a real
                        // printer reports its actual paper and error state.
                        status.SetAttribute("online", "tak");
                        status.SetAttribute("brak_papieru", "nie");
                        status.SetAttribute("blad_urzadzenia", "nie");
                        status.SetAttribute("transakcja", p_Pamiec.CzyOtwartyParagon ? "tak" : "nie");
                        pakiet.AppendChild(status);
                        break;
                    case "informacja":
                        czyPytanie = true;
                        pakiet.AppendChild(Informacja(odpowiedz, e, p_Pamiec));
                        break;
                    case "paragon":
                        if (akcja == "poczatek" && !p_Pamiec.CzyOtwartyParagon) p_Pamiec.OtworzParagon();
                        else if (akcja == "anuluj") p_Pamiec.AnulujParagon(e.GetAttribute("numer_systemowy"));
                        else if (akcja == "zamknij" && p_Pamiec.CzyOtwartyParagon && p_Pamiec.SumaParagonu != 0
                            && Liczba(e.GetAttribute("kwota")) == p_Pamiec.SumaParagonu)
                            p_Pamiec.ZamknijParagon(e.GetAttribute("numer_systemowy"));
                        break;
                    case "pozycja":
                        {
                            int stawka = PamiecFiskalna.LITERY.IndexOf(e.GetAttribute("stawka"), StringComparison.Ordinal);
                            if (akcja == "sprzedaz" && p_Pamiec.CzyOtwartyParagon && e.GetAttribute("stawka").Length == 1 && p_Pamiec.CzyStawkaAktywna(stawka))
                                p_Pamiec.DodajPozycje(e.GetAttribute("nazwa"), Liczba(e.GetAttribute("ilosc")), Liczba(e.GetAttribute("cena")), stawka, 0);
                            break;
                        }
                    case "raport":
                        if (e.GetAttribute("typ") == "dobowy" && !p_Pamiec.CzyOtwartyParagon)
                        {
                            DateTime data;
                            if (!DateTime.TryParseExact(e.GetAttribute("data"), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                                data = DateTime.Today;
                            p_Pamiec.RaportDobowy(data);
                        }
                        break;
                    case "wydruk_niefiskalny":
                        if (p_Pamiec.CzyOtwartyParagon) break;
                        p_Pamiec.OtworzWydrukNiefiskalny();
                        foreach (XmlElement linia in e.ChildNodes.OfType<XmlElement>().Where(l => l.Name == "linia"))
                            p_Pamiec.DodajLinieNiefiskalna(linia.InnerText);
                        p_Pamiec.ZamknijWydrukNiefiskalny(true);
                        break;
                    case "stawki_ptu":
                        if (akcja == "ustaw" && p_Pamiec.CzySumyDoboweZerowe)
                        {
                            foreach (XmlElement s in e.ChildNodes.OfType<XmlElement>())
                            {
                                int stawka = PamiecFiskalna.LITERY.IndexOf(s.GetAttribute("nazwa"), StringComparison.Ordinal);
                                if (s.GetAttribute("nazwa").Length != 1 || stawka < 0) continue;
                                string tekst = s.InnerText.Trim();
                                p_Pamiec.UstawStawke(stawka, tekst == "wolny" ? 100m : tekst.EndsWith("%") ? Liczba(tekst.TrimEnd('%')) : (decimal?)null);
                            }
                        }
                        break;
                }
            }
            return czyPytanie ? odpowiedz.OuterXml : null;
        }

        private static XmlElement Informacja(XmlDocument p_Odpowiedz, XmlElement p_Pytanie, PamiecFiskalna p_Pamiec)
        {
            XmlElement info = p_Odpowiedz.CreateElement("informacja");
            info.SetAttribute("akcja", p_Pytanie.GetAttribute("akcja"));
            if (p_Pytanie.GetAttribute("akcja") == "wersja")
            {
                // The version and date are fixed values here, whereas a real printer reports its
                // own firmware.
                info.SetAttribute("wersja", "HD E 1.00");
                info.SetAttribute("data", "01-01-2020");
                return info;
            }
            Dictionary<string, string> wartosci = new Dictionary<string, string>
            {
                { "numer_unikatowy", p_Pamiec.NumerUnikatowy },
                { "numer_ostatniego_paragonu", p_Pamiec.IloscParagonow.ToString() },
                { "ilosc_paragonow", p_Pamiec.IloscParagonow.ToString() },
                { "zafiskalizowana", "tak" },
                { "data", DateTime.Now.ToString("dd-MM-yyyy HH:mm") }
            };
            foreach (XmlAttribute a in p_Pytanie.Attributes)
                if (a.Value == "?" && wartosci.ContainsKey(a.Name)) info.SetAttribute(a.Name, wartosci[a.Name]);
            for (int i = 0; i < 7; i++)
            {
                if (!p_Pamiec.CzyStawkaAktywna(i)) continue;
                XmlElement totalizer = p_Odpowiedz.CreateElement("totalizer");
                totalizer.SetAttribute("nazwa", PamiecFiskalna.LITERY[i].ToString());
                totalizer.InnerText = PamiecFiskalna.Kwota(p_Pamiec.SumaDobowa(i));
                info.AppendChild(totalizer);
            }
            return info;
        }

        private static decimal Liczba(string p_strTekst)
        {
            decimal liczba;
            return decimal.TryParse(p_strTekst, NumberStyles.Number, CultureInfo.InvariantCulture, out liczba) ? liczba : 0;
        }
    }
}
