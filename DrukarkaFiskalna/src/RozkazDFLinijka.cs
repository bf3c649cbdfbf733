/*
 * Holds one line of a fiscal printer order: name, PKWiU, unit, quantity, gross and base prices,
 * VAT rate number, printer number, PLU, and flags for returnable packaging and advances. It also
 * keeps the Powiazania entries added by DodajPowiazanie. Setters adjust values as they store them:
 * quantity and prices go through the rounding helpers, the rate is raised to at least 1, and
 * NazwaTowaru replaces forbidden characters and pads short names. Value, base value and discount
 * are computed on every read, so they follow the current quantity and prices. The full
 * constructors may also put the rate letter in front of the name, depending on a global setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Zawiera jedną linijkę rozkazu zapłaty paragonem.
    /// Uwaga - ilość może być liczbą ujemną
    /// </summary>
    public class RozkazDFLinijka
    {
        private string m_NazwaTowaru = string.Empty;
        private string m_PKWiU = string.Empty;
        private string m_JM = string.Empty;
        private string m_NazwaTowaruBezNormalizacji = string.Empty;
        private decimal m_Ilosc;                            //tabela nie zawiera oryginalnych wartości - do deklaracji nie używaj tych wartości
        private decimal m_CenaBrutto;                       //tabela nie zawiera oryginalnych wartości - do deklaracji nie używaj tych wartości
        private decimal m_CenaPodstawowa;                   //tabela nie zawiera oryginalnych wartości - do deklaracji nie używaj tych wartości
        private decimal m_KwotaRozliczonejZaliczki;         //tabela nie zawiera oryginalnych wartości - do deklaracji nie używaj tych wartości
        private byte m_StawkaVAT;
        /// <summary>
        /// A new line targets printer 1 unless NumerDF is set.
        /// </summary>
        private byte m_NumerDF = (byte)1;
        private bool m_CzyOpakowanieZwrotne;
        private bool m_CzyZaliczka;
        private bool m_CzyRozliczenieZaliczki;
        private int m_PLU;
        /// <summary>
        /// Public and appended to directly by DodajPowiazanie; entries are kept in insertion order,
        /// duplicates included.
        /// </summary>
        public List<RozkazDFPowiazanie> Powiazania = new List<RozkazDFPowiazanie>();

        /// <summary>
        /// Normalizuje nazwę
        /// </summary>
        /// <param name="Nazwa">Nazwa towaru</param>
        /// <returns></returns>
        protected string NormalizujNazwe(string Nazwa)
        {
            // Null gives an empty string, and no padding is applied in that case. Otherwise the
            // name is trimmed, and each character found in
            // GlownaPetla.ListaZnakowZabronionychDlaDF is replaced by a dot.
            if (Nazwa == null)
            {
                return string.Empty;
            }

            Nazwa = Nazwa.Trim();
            string _Bufor = string.Empty;

            for (int i = 0; i < Nazwa.Length; i++)
            {
                if (GlownaPetla.ListaZnakowZabronionychDlaDF.Contains(Nazwa[i]))
                
                {
                    _Bufor += ".";
                }
                else
                {
                    _Bufor += Nazwa[i];
                }
            }

            // Names of ten characters or fewer are padded with dots to exactly ten, so 'Milk'
            // becomes 'Milk......'. Longer names are returned whole, with no upper limit here.
            if (_Bufor.Length > 10)
            {
                return _Bufor;
            }
            else
            {
                return _Bufor.PadRight(10, '.');
            }
        }

        /// <summary>
        /// Zwraca hashset z numerami dsl towarów, do których należy zadanie
        /// </summary>
        /// <returns></returns>
        public HashSet<long> SkrotPowiazan()
        {
            // Duplicate DSLID values collapse to one entry, and an empty Powiazania gives an empty
            // set.
            HashSet<long> Wynik = new HashSet<long>();
            foreach (RozkazDFPowiazanie powiazanie in Powiazania)
            {
                if (!Wynik.Contains(powiazanie.DSLID))
                {
                    Wynik.Add(powiazanie.DSLID);
                }
            }
            return Wynik;
        }

        /// <summary>
        /// Zwraca wartość towaru pomnożoną przez ilość. Nie ma znaczenia, czy towar jest zwracany czy nie
        /// </summary>
        public decimal WartoscDodatnia
        {
            get
            {
                // Math.Abs makes returns count as positive. Quantity -2 at price 3.50 gives 7
                // here, while Wartosc gives -7.
                return Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(Math.Abs(m_Ilosc) * m_CenaBrutto);
            }
        }

        /// <summary>
        /// Zwraca wartość towaru pomnożoną przez ilość
        /// </summary>
        public decimal Wartosc
        {
            get
            {
                // The sign follows the quantity, so a return line gives a negative value.
                return Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(m_Ilosc * m_CenaBrutto);
            }
        }

        /// <summary>
        /// Zwraca wartość podstawową towaru pomnożoną przez ilość
        /// </summary>
        public decimal WartoscPodstawowa
        {
            get
            {
                return Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(m_Ilosc * m_CenaPodstawowa);
            }
        }

        /// <summary>
        /// Za dawania jest wymagany, gdy jest rabat
        /// </summary>
        public decimal Rabat
        {
            get
            {
                // Each product is rounded before subtracting, and a negative difference is
                // reported as 0. Example: quantity 2, base 10.00 and gross 8.50 give 20 - 17 = 3.
                // A return of -2 gives -20 - (-17) = -3, so 0 is returned.
                decimal ret = Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(m_Ilosc * m_CenaPodstawowa);

                ret -= Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(m_Ilosc * m_CenaBrutto);
                if (ret > 0)
                {
                    return ret;
                }

                return 0;
            }
        }

        public string NazwaTowaru
        {
            get 
            {
                return m_NazwaTowaru;
            }
            set
            {
                // The normalised form is stored, so reading NazwaTowaru back can differ from what
                // was assigned.
                m_NazwaTowaru = NormalizujNazwe(value);
            }
        }

        public string NazwaTowaruBezNormalizacji
        {
            get
            {
                return m_NazwaTowaruBezNormalizacji;
            }
            set
            {
                // Stored exactly as given. The text-only constructor sets just this name and
                // leaves NazwaTowaru empty.
                m_NazwaTowaruBezNormalizacji = value;
            }
        }

        public string PKWiU
        {
            get
            {
                return m_PKWiU;
            }
            set
            {
                m_PKWiU = value;
            }
        }

        public decimal Ilosc
        {
            get
            {
                return m_Ilosc;
            }
            set
            {
                // Quantity goes through ZaokraglijIlosc, while prices go through ZaokraglijKwote.
                m_Ilosc = Narzedzia.ZaokraglanieLiczb.ZaokraglijIlosc(value);
            }
        }

        public decimal CenaBrutto
        {
            get
            {
                return m_CenaBrutto;
            }
            set
            {
                m_CenaBrutto = Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(value);
            }
        }

        public decimal CenaPodstawowa
        {
            get
            {
                return m_CenaPodstawowa;
            }
            set
            {
                // The base price is the one used by WartoscPodstawowa and Rabat.
                m_CenaPodstawowa = Narzedzia.ZaokraglanieLiczb.ZaokraglijKwote(value);
            }
        }

        public byte NumerDF
        {
            get
            {
                return m_NumerDF;
            }
            set
            {
                m_NumerDF = value;
            }
        }

        public byte StawkaVAT
        {
            get 
            {
                return m_StawkaVAT;
            }
            set
            {
                m_StawkaVAT = value;
                // Only 0 is below 1 for a byte, so any assignment leaves a rate number from 1 to
                // 255.
                if (m_StawkaVAT < 1)
                {
                    m_StawkaVAT = 1;
                }
            }
        }

        public char StawkaVATLiterami
        {
            get
            {
                // Numbers 1 to 7 map to A to G, and anything else, including 8, falls back to A.
                // StawkaVATOpis differs only in mapping 8 to H.
                switch (m_StawkaVAT)
                {
                    case 1:
                        {
                            return 'A';
                        }
                    case 2:
                        {
                            return 'B';
                        }
                    case 3:
                        {
                            return 'C';
                        }
                    case 4:
                        {
                            return 'D';
                        }
                    case 5:
                        {
                            return 'E';
                        }
                    case 6:
                        {
                            return 'F';
                        }
                    case 7:
                        {
                            return 'G';
                        }
                    default:
                        {
                            return 'A';
                        }
                }
            }
        }

        public bool CzyOpakowanieZwrotne
        {
            get 
            {
                return m_CzyOpakowanieZwrotne;
            }
            set 
            {
                m_CzyOpakowanieZwrotne = value;
            }
        }

        /// <summary>
        /// Each call appends an entry even when its DSLID is already present; only SkrotPowiazan
        /// merges duplicates.
        /// </summary>
        public void DodajPowiazanie(long p_DSLID, byte p_KtoraCzesc, decimal p_Ilosc)
        {
            RozkazDFPowiazanie linijkaDF = new RozkazDFPowiazanie(p_DSLID, p_KtoraCzesc, p_Ilosc);

            Powiazania.Add(linijkaDF);
        }
    
        /// <summary>
        /// Leaves every field at its initial value: empty strings, zero amounts, printer 1 and rate
        /// 0. The rate stays 0 because the setter that raises it to 1 is never called.
        /// </summary>
        public RozkazDFLinijka()
        {
        }

        /// <summary>
        /// Builds a text-only line. The string goes to NazwaTowaruBezNormalizacji, quantity is 1
        /// and prices are 0. The rate is assigned 0, which its setter raises to 1. PLU stays 0 and
        /// JM stays empty.
        /// </summary>
        public RozkazDFLinijka(string p_strNapis, byte p_byNumerDF)
        {
            CzyZaliczka = false;
            CzyRozliczenieZaliczki = false;

            NazwaTowaruBezNormalizacji = p_strNapis;
            PKWiU = string.Empty;
            Ilosc = 1;
            CenaBrutto = 0;
            CenaPodstawowa = 0;
            NumerDF = p_byNumerDF;
            StawkaVAT = 0;
            CzyOpakowanieZwrotne = false;
        }

        /// <summary>
        /// Uwaga, w tym konstruktorze nie ma kontroli czy ilości lub ceny są prawidłowe
        /// </summary>
        /// <param name="p_NazwaTowaru">Nazwa towaru</param>        
        /// <param name="p_PKWiU">PKWiU - w większości przypadków wymagane do faktury VAT. W wersji pełnej danych o kasach wymagana jest dokładność 9 cyfr, więc szczegóły w dokumentacji</param>        
        /// <param name="p_Ilosc">Ilość</param>        
        /// <param name="p_CenaBrutto">Cena brutto</param>        
        /// <param name="p_CenaPodstawowa">Cena brutto (ale bez rabatu)</param>        
        /// <param name="p_NumerDF">Numer drukarki fiskalnej</param>        
        /// <param name="p_StawkaVAT">Stawka VAT - nazwa towaru będzie zmieniona odpowiednio</param>        
        /// <param name="p_CzyOpakowanieZwrotne">Opakowanie zwrotne prawie zawsze jest niefiskalizowane</param>
        public RozkazDFLinijka(string p_NazwaTowaru, string p_PKWiU, decimal p_Ilosc, decimal p_CenaBrutto, decimal p_CenaPodstawowa, byte p_NumerDF, byte p_StawkaVAT, bool p_CzyOpakowanieZwrotne)
        {
            CzyZaliczka = false;
            CzyRozliczenieZaliczki = false;

            // Assigning through the property normalises the name before the rate letter may be
            // added.
            NazwaTowaru = p_NazwaTowaru;
            PKWiU = p_PKWiU;
            Ilosc = p_Ilosc;
            CenaBrutto = p_CenaBrutto;
            CenaPodstawowa = p_CenaPodstawowa;
            NumerDF = p_NumerDF;
            StawkaVAT = p_StawkaVAT;
            CzyOpakowanieZwrotne = p_CzyOpakowanieZwrotne;
            // PLU is fixed at 0 and the unit at 'szt'; the longer constructor takes both as
            // arguments.
            PLU = 0;
            JM = "szt";

            // When CzyKontrolaSchodkaPodatkowego is off, the rate letter goes in front of the
            // already normalised name. The field is written directly, so the name is not
            // normalised again. Example: rate 2 and name 'Bread' give 'BBread.....'.
            if (!Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego)
            {
                m_NazwaTowaru = StawkaVATOpis + m_NazwaTowaru;
            }
        }

        /// <summary>
        /// Same steps as the previous constructor, except that PLU and JM come from the arguments.
        /// </summary>
        public RozkazDFLinijka(string p_NazwaTowaru, string p_PKWiU, decimal p_Ilosc, decimal p_CenaBrutto, decimal p_CenaPodstawowa, byte p_NumerDF, byte p_StawkaVAT, bool p_CzyOpakowanieZwrotne, int p_PLU, string p_JM)
        {
            CzyZaliczka = false;
            CzyRozliczenieZaliczki = false;

            NazwaTowaru = p_NazwaTowaru;
            PKWiU = p_PKWiU;
            Ilosc = p_Ilosc;
            CenaBrutto = p_CenaBrutto;
            CenaPodstawowa = p_CenaPodstawowa;
            NumerDF = p_NumerDF;
            StawkaVAT = p_StawkaVAT;
            CzyOpakowanieZwrotne = p_CzyOpakowanieZwrotne;
            PLU = p_PLU;
            JM = p_JM;

            if (!Narzedzia.Parametry.CzyKontrolaSchodkaPodatkowego)
            {
                m_NazwaTowaru = StawkaVATOpis + m_NazwaTowaru;
            }
        }

        /// <summary>
        /// Reads through the StawkaVAT property. 1 to 8 give A to H, and any other value gives A.
        /// </summary>
        public char StawkaVATOpis
        {
            get
            {
                switch (StawkaVAT)
                {
                    case 1:
                        {
                            return 'A';
                        }
                    case 2:
                        {
                            return 'B';
                        }
                    case 3:
                        {
                            return 'C';
                        }
                    case 4:
                        {
                            return 'D';
                        }
                    case 5:
                        {
                            return 'E';
                        }
                    case 6:
                        {
                            return 'F';
                        }
                    case 7:
                        {
                            return 'G';
                        }
                    case 8:
                        {
                            return 'H';
                        }
                    default:
                        {
                            return 'A';
                        }
                }
            }
        }

        /// <summary>
        /// Stored as given, with no rounding, unlike the quantity and price setters.
        /// </summary>
        public decimal KwotaRozliczonejZaliczki
        {
            get
            {
                return m_KwotaRozliczonejZaliczki;
            }
            set
            {
                m_KwotaRozliczonejZaliczki = value;
            }
        }

        /// <summary>
        /// Both constructors that take arguments set this and CzyRozliczenieZaliczki to false; the
        /// parameterless constructor leaves them at their default of false as well.
        /// </summary>
        public bool CzyZaliczka
        {
            get
            {
                return m_CzyZaliczka;
            }
            set
            {
                m_CzyZaliczka = value;
            }
        }

        public bool CzyRozliczenieZaliczki
        {
            get
            {
                return m_CzyRozliczenieZaliczki;
            }
            set
            {
                m_CzyRozliczenieZaliczki = value;
            }
        }

        public int PLU
        {
            get
            {
                return m_PLU;
            }
            set
            {
                m_PLU = value;
            }
        }

        public string JM
        {
            get
            {
                return m_JM;
            }
            set
            {
                m_JM = value;
            }
        }
    }
}
