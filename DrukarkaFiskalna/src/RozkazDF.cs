/*
 * Models one fiscal printer command while it waits in the queue: the operation kind, its lines,
 * the document, client and card payment header, and the result and retry state of attempts. Each
 * value lives in a private m_ field behind a public property, so Json.NET stores and restores the
 * whole object through its properties. Clone makes a deep copy by a JSON round trip.
 * PobierzNaglowek copies the header between commands field by field through reflection and leaves
 * each command's own lines alone. Before a stored command runs again, OdbierzPoZapisie stamps the
 * attempt time and clears the flags left by the previous attempt.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Rozkaz dla drukarki fiskalnej: rodzaj operacji, linijki oraz dane nagłówka (dokument, klient,
    /// płatność kartą) i wynik wykonania. Przechowywany w bazie lokalnej (Baza) i w tabeli DFN
    /// jako JSON (Json.NET), więc wszystkie dane są publicznymi właściwościami.
    /// </summary>
    public class RozkazDF : ICloneable
    {
        #region Pola
        /// <summary>
        /// Stays Brak when built by the parameterless constructor and no stored value overrides it.
        /// </summary>
        private EnumRodzajOperacji m_Rozkaz = EnumRodzajOperacji.Brak;
        /// <summary>
        /// Kept non-null: the Linijki setter swaps null for an empty list, and OdbierzPoZapisie
        /// repairs a null before use.
        /// </summary>
        private List<RozkazDFLinijka> m_Linijki = new List<RozkazDFLinijka>();
        private string m_Opis = string.Empty;
        private decimal m_KwotaZaplacona;
        //identyfikatory
        private long m_ID;
        private int m_DFNID;
        private long m_PFNID;
        private long m_DSRID;
        private long m_FVNID;
        private long m_DSNID;
        private int m_OPRID;
        //wynik i ponawianie
        private int m_NumerParagonu;
        private string m_KodKontrolny = string.Empty;
        private string m_Wynik = string.Empty;
        /// <summary>
        /// Number of attempts; OdbierzPoZapisie leaves it unchanged, so counting is up to the
        /// caller.
        /// </summary>
        private int m_IloscProbWykonaniaRozkazu;
        /// <summary>
        /// DateTime.MinValue means no attempt has been stamped yet.
        /// </summary>
        private DateTime m_OstatniaProbaWydruku = DateTime.MinValue;
        /// <summary>
        /// This flag and the next describe only the latest attempt and are cleared by
        /// OdbierzPoZapisie before each run.
        /// </summary>
        private bool m_CzyBladKrytyczny;
        private bool m_CzyUsunacRozkazZKolejki;
        //dokument i klient
        private string m_NumerRachunku = string.Empty;
        private string m_NumerFaktury = string.Empty;
        private string m_NIP = string.Empty;
        private string m_NazwaKlienta1 = string.Empty;
        private string m_NazwaKlienta2 = string.Empty;
        private string m_NazwaKlienta3 = string.Empty;
        private string m_Ulica = string.Empty;
        private string m_Miasto = string.Empty;
        /// <summary>
        /// Both dates default to the moment of construction; deserialization replaces them only
        /// when the JSON carries values.
        /// </summary>
        private DateTime m_DataWystawienia = DateTime.Now;
        private DateTime m_Termin = DateTime.Now;
        /// <summary>
        /// One copy unless set otherwise.
        /// </summary>
        private int m_IloscKopii = 1;
        private int m_NumerWydrukuFiskalnego;
        //sprzedaż
        private string m_FormaPlatnosci = string.Empty;
        private string m_DrugaFormaPlatnosci = string.Empty;
        private string m_Operator = string.Empty;
        private string m_NumerStolika = string.Empty;
        //płatność kartą
        private bool m_CzySprzedazNaKarteKredytowa;
        private bool m_CzyOdmowa;
        private bool m_CzyPreAutoryzacja;
        /// <summary>
        /// Read as two decimal digits: 1 means only the first payment form is a card, 10 only the
        /// second, and 11 both.
        /// </summary>
        private int m_KtoraFPJestKK;
        private decimal m_KwotaNaKarcie;
        /// <summary>
        /// The terminal's amount and the fields below are kept as raw text, separate from the
        /// decimal KwotaNaKarcie, and no format is checked.
        /// </summary>
        private string m_KwotaTransakcji = string.Empty;
        private string m_AID = string.Empty;
        private string m_MID = string.Empty;
        private string m_TID = string.Empty;
        private string m_KodAutoryzacji = string.Empty;
        private string m_Kryptogram = string.Empty;
        private string m_NazwaKartyKredytowej = string.Empty;
        private string m_NrTransakcji = string.Empty;
        private string m_NumerTransakcjiZTerminala = string.Empty;
        private string m_TrybOdczytuKarty = string.Empty;
        private string m_TrybPrzetwarzania = string.Empty;
        private string m_SposobAutoryzacjiTransakcji = string.Empty;
        private string m_UniewaznienieDotyczyTransakcji = string.Empty;
        private string m_PodmiotRealizujacyAutoryzacje = string.Empty;
        private string m_DCC_Kurs = string.Empty;
        private string m_DCC_Waluta = string.Empty;
        #endregion

        #region Konstruktory
        /// <summary>
        /// Konstruktor dla deserializacji
        /// </summary>
        public RozkazDF()
        {
        }

        /// <summary>
        /// Sets only the operation; every other field keeps its initializer value.
        /// </summary>
        public RozkazDF(EnumRodzajOperacji p_Rozkaz)
        {
            m_Rozkaz = p_Rozkaz;
        }
        #endregion

        #region Metody
        /// <summary>
        /// Przepisuje nagłówek (wszystko poza linijkami) z podanego rozkazu. Rodzaj operacji
        /// i identyfikatory też są przepisywane, bo części podzielonego rozkazu zapisują wynik
        /// do tego samego paragonu.
        /// </summary>
        public void PobierzNaglowek(RozkazDF p_Rozkaz)
        {
            // GetFields with Instance and NonPublic on typeof(RozkazDF) returns every private
            // field declared here, so a newly added m_ field is copied without further edits.
            // Value types are copied by value and strings by reference, which is harmless because
            // they are immutable. The lines are skipped by name, so renaming m_Linijki would start
            // sharing the source's list. p_Rozkaz must not be null, or GetValue throws.
            foreach (FieldInfo Pole in typeof(RozkazDF).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (Pole.Name != "m_Linijki") Pole.SetValue(this, Pole.GetValue(p_Rozkaz));
            }
        }

        /// <summary>
        /// Przygotowuje rozkaz pobrany z bazy lokalnej do wykonania: zapamiętuje czas próby
        /// i kasuje znaczniki poprzedniej próby.
        /// </summary>
        public void OdbierzPoZapisie()
        {
            m_OstatniaProbaWydruku = DateTime.Now;
            // Flags are cleared so that a result left by an earlier run cannot be read as this
            // run's outcome.
            m_CzyBladKrytyczny = false;
            m_CzyUsunacRozkazZKolejki = false;
            // Lets later steps iterate Linijki without checking for null.
            if (m_Linijki == null) m_Linijki = new List<RozkazDFLinijka>();
        }

        /// <summary>
        /// Głęboka kopia rozkazu (przez JSON, jak przy zapisie do bazy)
        /// </summary>
        public object Clone()
        {
            // Json.NET writes the public properties to text and reads them into a new object, so
            // the copy owns new lists and line objects and shares nothing with the source. Only
            // state exposed through properties survives, and every call serializes the whole
            // command, lines included.
            return JsonConvert.DeserializeObject<RozkazDF>(JsonConvert.SerializeObject(this));
        }
        #endregion

        #region Właściwości kolejki
        public EnumRodzajOperacji Rozkaz { get { return m_Rozkaz; } set { m_Rozkaz = value; } }
        /// <summary>
        /// Assigning null stores an empty list, so Linijki never returns null after a set.
        /// </summary>
        public List<RozkazDFLinijka> Linijki { get { return m_Linijki; } set { m_Linijki = value ?? new List<RozkazDFLinijka>(); } }
        /// <summary>
        /// String setters throughout store an empty string instead of null, so readers and JSON
        /// output never see null text.
        /// </summary>
        public string Opis { get { return m_Opis; } set { m_Opis = value ?? string.Empty; } }
        public decimal KwotaZaplacona { get { return m_KwotaZaplacona; } set { m_KwotaZaplacona = value; } }
        /// <summary>
        /// Klucz w bazie lokalnej (nadawany przez Baza.Dodaj)
        /// </summary>
        public long ID { get { return m_ID; } set { m_ID = value; } }
        public int DFNID { get { return m_DFNID; } set { m_DFNID = value; } }
        public long PFNID { get { return m_PFNID; } set { m_PFNID = value; } }
        public long DSRID { get { return m_DSRID; } set { m_DSRID = value; } }
        public long FVNID { get { return m_FVNID; } set { m_FVNID = value; } }
        public long DSNID { get { return m_DSNID; } set { m_DSNID = value; } }
        public int OPRID { get { return m_OPRID; } set { m_OPRID = value; } }
        /// <summary>
        /// Because PobierzNaglowek copies this field too, every command that takes its header from
        /// another ends up with the same receipt number.
        /// </summary>
        public int NumerParagonu { get { return m_NumerParagonu; } set { m_NumerParagonu = value; } }
        public string KodKontrolny { get { return m_KodKontrolny; } set { m_KodKontrolny = value ?? string.Empty; } }
        public string Wynik { get { return m_Wynik; } set { m_Wynik = value ?? string.Empty; } }
        public int IloscProbWykonaniaRozkazu { get { return m_IloscProbWykonaniaRozkazu; } set { m_IloscProbWykonaniaRozkazu = value; } }
        public DateTime OstatniaProbaWydruku { get { return m_OstatniaProbaWydruku; } set { m_OstatniaProbaWydruku = value; } }
        /// <summary>
        /// Ustawiany przez sterownik: błędu nie da się naprawić ponowieniem
        /// </summary>
        public bool CzyBladKrytyczny { get { return m_CzyBladKrytyczny; } set { m_CzyBladKrytyczny = value; } }
        public bool CzyUsunacRozkazZKolejki { get { return m_CzyUsunacRozkazZKolejki; } set { m_CzyUsunacRozkazZKolejki = value; } }
        #endregion

        #region Właściwości dokumentu
        public string NumerRachunku { get { return m_NumerRachunku; } set { m_NumerRachunku = value ?? string.Empty; } }
        public string NumerFaktury { get { return m_NumerFaktury; } set { m_NumerFaktury = value ?? string.Empty; } }
        public string NIP { get { return m_NIP; } set { m_NIP = value ?? string.Empty; } }
        public string NazwaKlienta1 { get { return m_NazwaKlienta1; } set { m_NazwaKlienta1 = value ?? string.Empty; } }
        public string NazwaKlienta2 { get { return m_NazwaKlienta2; } set { m_NazwaKlienta2 = value ?? string.Empty; } }
        public string NazwaKlienta3 { get { return m_NazwaKlienta3; } set { m_NazwaKlienta3 = value ?? string.Empty; } }
        public string Ulica { get { return m_Ulica; } set { m_Ulica = value ?? string.Empty; } }
        public string Miasto { get { return m_Miasto; } set { m_Miasto = value ?? string.Empty; } }
        public DateTime DataWystawienia { get { return m_DataWystawienia; } set { m_DataWystawienia = value; } }
        public DateTime Termin { get { return m_Termin; } set { m_Termin = value; } }
        public int IloscKopii { get { return m_IloscKopii; } set { m_IloscKopii = value; } }
        public int NumerWydrukuFiskalnego { get { return m_NumerWydrukuFiskalnego; } set { m_NumerWydrukuFiskalnego = value; } }
        public string FormaPlatnosci { get { return m_FormaPlatnosci; } set { m_FormaPlatnosci = value ?? string.Empty; } }
        public string DrugaFormaPlatnosci { get { return m_DrugaFormaPlatnosci; } set { m_DrugaFormaPlatnosci = value ?? string.Empty; } }
        public string Operator { get { return m_Operator; } set { m_Operator = value ?? string.Empty; } }
        public string NumerStolika { get { return m_NumerStolika; } set { m_NumerStolika = value ?? string.Empty; } }
        #endregion

        #region Właściwości płatności kartą
        /// <summary>
        /// The card data below is only stored here; nothing in this class checks that it agrees
        /// with FormaPlatnosci or KtoraFPJestKK.
        /// </summary>
        public bool CzySprzedazNaKarteKredytowa { get { return m_CzySprzedazNaKarteKredytowa; } set { m_CzySprzedazNaKarteKredytowa = value; } }
        public bool CzyOdmowa { get { return m_CzyOdmowa; } set { m_CzyOdmowa = value; } }
        public bool CzyPreAutoryzacja { get { return m_CzyPreAutoryzacja; } set { m_CzyPreAutoryzacja = value; } }
        /// <summary>
        /// Jedności: pierwsza forma płatności jest kartą, dziesiątki: druga
        /// </summary>
        public int KtoraFPJestKK { get { return m_KtoraFPJestKK; } set { m_KtoraFPJestKK = value; } }
        public decimal KwotaNaKarcie { get { return m_KwotaNaKarcie; } set { m_KwotaNaKarcie = value; } }
        public string KwotaTransakcji { get { return m_KwotaTransakcji; } set { m_KwotaTransakcji = value ?? string.Empty; } }
        public string AID { get { return m_AID; } set { m_AID = value ?? string.Empty; } }
        public string MID { get { return m_MID; } set { m_MID = value ?? string.Empty; } }
        public string TID { get { return m_TID; } set { m_TID = value ?? string.Empty; } }
        public string KodAutoryzacji { get { return m_KodAutoryzacji; } set { m_KodAutoryzacji = value ?? string.Empty; } }
        public string Kryptogram { get { return m_Kryptogram; } set { m_Kryptogram = value ?? string.Empty; } }
        public string NazwaKartyKredytowej { get { return m_NazwaKartyKredytowej; } set { m_NazwaKartyKredytowej = value ?? string.Empty; } }
        public string NrTransakcji { get { return m_NrTransakcji; } set { m_NrTransakcji = value ?? string.Empty; } }
        public string NumerTransakcjiZTerminala { get { return m_NumerTransakcjiZTerminala; } set { m_NumerTransakcjiZTerminala = value ?? string.Empty; } }
        public string TrybOdczytuKarty { get { return m_TrybOdczytuKarty; } set { m_TrybOdczytuKarty = value ?? string.Empty; } }
        public string TrybPrzetwarzania { get { return m_TrybPrzetwarzania; } set { m_TrybPrzetwarzania = value ?? string.Empty; } }
        public string SposobAutoryzacjiTransakcji { get { return m_SposobAutoryzacjiTransakcji; } set { m_SposobAutoryzacjiTransakcji = value ?? string.Empty; } }
        public string UniewaznienieDotyczyTransakcji { get { return m_UniewaznienieDotyczyTransakcji; } set { m_UniewaznienieDotyczyTransakcji = value ?? string.Empty; } }
        public string PodmiotRealizujacyAutoryzacje { get { return m_PodmiotRealizujacyAutoryzacje; } set { m_PodmiotRealizujacyAutoryzacje = value ?? string.Empty; } }
        public string DCC_Kurs { get { return m_DCC_Kurs; } set { m_DCC_Kurs = value ?? string.Empty; } }
        /// <summary>
        /// Empty text here and in DCC_Kurs means the values were never set, since null is turned
        /// into an empty string.
        /// </summary>
        public string DCC_Waluta { get { return m_DCC_Waluta; } set { m_DCC_Waluta = value ?? string.Empty; } }
        #endregion
    }
}
