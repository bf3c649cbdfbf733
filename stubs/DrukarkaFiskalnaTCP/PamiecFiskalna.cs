// Stand-in part: the fiscal memory of the printer stand-in, shared by both protocols. It holds the PTU (VAT) rates A-G,
// the open receipt, the day's totals per rate and the receipt counter, and appends each printed document to the record
// file (UTF-8, fields separated by TAB, amounts with a dot):
//   PARAGON <number> <system number>             RAPORT DOBOWY <date> <receipts in the day>
//   POZYCJA <name> <quantity> <price> <rate> <value>
//   PTU <rate> <percent or zw> <gross> <tax>     (one line per rate used, for a receipt and for the daily report)
//   SUMA <gross> <tax>
//   ANULOWANY <system number>                    (a receipt cancelled before its end)
//   WYDRUK NIEFISKALNY / LINIA <text>... / KONIEC  (a non-fiscal printout: orders, card slips)
// The tax of a rate is gross * p / (100 + p), rounded to the grosz; an exempt rate has none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DrukarkaFiskalnaTCP
{
    public class PamiecFiskalna
    {
        public const string LITERY = "ABCDEFG";
        //stawka 100 = zwolniona, null = nieaktywna (jak w drukarce po fiskalizacji)
        private readonly decimal?[] m_Stawki = { 23m, 8m, 5m, 0m, 100m, null, null };
        private readonly decimal[] m_SumyDobowe = new decimal[7];
        private List<Pozycja> m_Paragon = null;
        private StringBuilder m_WydrukNiefiskalny = null;
        private int m_iParagonowWDobie = 0;
        private readonly string m_strPlikZapisu;

        public readonly object Blokada = new object();
        public string NumerUnikatowy { get; private set; }
        public int IloscParagonow { get; private set; }
        public bool CzyOtwartyParagon { get { return m_Paragon != null; } }
        public bool CzyOtwartyWydrukNiefiskalny { get { return m_WydrukNiefiskalny != null; } }

        private class Pozycja
        {
            public string Nazwa;
            public decimal Ilosc, Cena, Wartosc;
            public int Stawka;
        }

        public PamiecFiskalna(string p_strPlikZapisu, string p_strNumerUnikatowy)
        {
            m_strPlikZapisu = p_strPlikZapisu;
            NumerUnikatowy = p_strNumerUnikatowy;
        }

        public bool CzyStawkaAktywna(int p_iStawka)
        {
            return p_iStawka >= 0 && p_iStawka < 7 && m_Stawki[p_iStawka].HasValue;
        }

        public bool CzySumyDoboweZerowe
        {
            get { return m_SumyDobowe.All(s => s == 0); }
        }

        public decimal SumaDobowa(int p_iStawka)
        {
            return m_SumyDobowe[p_iStawka];
        }

        /// <summary>Percent of the rate, 100 for exempt, null for an inactive one.</summary>
        public void UstawStawke(int p_iStawka, decimal? p_Procent)
        {
            m_Stawki[p_iStawka] = p_Procent;
        }

        public void OtworzParagon()
        {
            m_Paragon = new List<Pozycja>();
        }

        public void DodajPozycje(string p_strNazwa, decimal p_Ilosc, decimal p_Cena, int p_iStawka, decimal p_Rabat)
        {
            m_Paragon.Add(new Pozycja
            {
                Nazwa = p_strNazwa, Ilosc = p_Ilosc, Cena = p_Cena, Stawka = p_iStawka,
                Wartosc = Math.Round(p_Ilosc * p_Cena, 2, MidpointRounding.AwayFromZero) - p_Rabat
            });
        }

        public decimal SumaParagonu
        {
            get { return m_Paragon == null ? 0 : m_Paragon.Sum(p => p.Wartosc); }
        }

        /// <summary>Ends the open receipt: gives it the next number, adds it to the day and records it.</summary>
        public int ZamknijParagon(string p_strNumerSystemowy)
        {
            IloscParagonow++;
            m_iParagonowWDobie++;
            decimal[] brutto = new decimal[7];
            foreach (Pozycja p in m_Paragon) brutto[p.Stawka] += p.Wartosc;
            StringBuilder zapis = new StringBuilder();
            Linia(zapis, "PARAGON", IloscParagonow.ToString(), p_strNumerSystemowy);
            foreach (Pozycja p in m_Paragon)
                Linia(zapis, "POZYCJA", p.Nazwa, Liczba(p.Ilosc), Kwota(p.Cena), LITERY[p.Stawka].ToString(), Kwota(p.Wartosc));
            for (int i = 0; i < 7; i++) m_SumyDobowe[i] += brutto[i];
            ZapiszPtu(zapis, brutto);
            m_Paragon = null;
            Zapisz(zapis);
            return IloscParagonow;
        }

        public void AnulujParagon(string p_strNumerSystemowy)
        {
            if (m_Paragon == null) return;
            m_Paragon = null;
            StringBuilder zapis = new StringBuilder();
            Linia(zapis, "ANULOWANY", p_strNumerSystemowy);
            Zapisz(zapis);
        }

        public void OtworzWydrukNiefiskalny()
        {
            m_WydrukNiefiskalny = new StringBuilder();
            Linia(m_WydrukNiefiskalny, "WYDRUK NIEFISKALNY");
        }

        public void DodajLinieNiefiskalna(string p_strTekst)
        {
            Linia(m_WydrukNiefiskalny, "LINIA", p_strTekst);
        }

        /// <summary>Ends the open non-fiscal printout and records it; p_bCzyDrukowac false drops it (cancelled).</summary>
        public void ZamknijWydrukNiefiskalny(bool p_bCzyDrukowac)
        {
            if (m_WydrukNiefiskalny == null) return;
            Linia(m_WydrukNiefiskalny, "KONIEC");
            if (p_bCzyDrukowac) Zapisz(m_WydrukNiefiskalny);
            m_WydrukNiefiskalny = null;
        }

        /// <summary>Daily report: the day's totals per rate, then zeroed; false (nothing printed) for an empty day.</summary>
        public bool RaportDobowy(DateTime p_Data)
        {
            if (CzySumyDoboweZerowe) return false;
            StringBuilder zapis = new StringBuilder();
            Linia(zapis, "RAPORT DOBOWY", p_Data.ToString("yyyy-MM-dd"), m_iParagonowWDobie.ToString());
            ZapiszPtu(zapis, m_SumyDobowe);
            Array.Clear(m_SumyDobowe, 0, 7);
            m_iParagonowWDobie = 0;
            Zapisz(zapis);
            return true;
        }

        private void ZapiszPtu(StringBuilder p_Zapis, decimal[] p_Brutto)
        {
            decimal suma = 0, podatek = 0;
            for (int i = 0; i < 7; i++)
            {
                if (p_Brutto[i] == 0) continue;
                decimal procent = m_Stawki[i] ?? 0;
                decimal vat = procent >= 100 ? 0 : Math.Round(p_Brutto[i] * procent / (100 + procent), 2, MidpointRounding.AwayFromZero);
                Linia(p_Zapis, "PTU", LITERY[i].ToString(), procent >= 100 ? "zw" : Liczba(procent), Kwota(p_Brutto[i]), Kwota(vat));
                suma += p_Brutto[i];
                podatek += vat;
            }
            Linia(p_Zapis, "SUMA", Kwota(suma), Kwota(podatek));
        }

        private void Zapisz(StringBuilder p_Zapis)
        {
            File.AppendAllText(m_strPlikZapisu, p_Zapis.ToString(), new UTF8Encoding(false));
        }

        private static void Linia(StringBuilder p_Zapis, params string[] p_Pola)
        {
            p_Zapis.Append(string.Join("\t", p_Pola)).Append('\n');
        }

        public static string Kwota(decimal p_Kwota)
        {
            return p_Kwota.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static string Liczba(decimal p_Liczba)
        {
            return p_Liczba.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
