/*
 * Holds one payment-form record. The DataRow constructor copies every FPL_ column by name into
 * plain properties. The parameterless constructor leaves numbers and flags at their defaults and
 * strings empty. Neither constructor fills Nominaly or Limity, so whoever builds the object must
 * populate them afterwards; LimitDlaGrupyOperatorow then reads Limity by operator group key. Every
 * property is a bare get/set over a private field with no validation, so any assigned value is
 * stored as is.
 */
using System.Collections.Generic;
using Narzedzia;
using System.Data;

namespace DanePobrane
{
    public class FormaPlatnosciKlasa
    {
        /// <summary>
        /// The byte-typed identifiers and FPL_TerminPlatnosciDni can only hold 0 to 255, so any
        /// wider value has to be narrowed before it reaches these fields.
        /// </summary>
        private byte m_FPL_ID;
        private byte m_FPL_Nr;
        private byte m_FPL_FPTID;
        private byte m_FPL_TZRID;
        private byte m_FPL_TerminPlatnosciDni;
        private byte m_FPL_WALID;
        private byte m_FPL_SAUID;
        /// <summary>
        /// FPL_IlePunktowKosztujeGrosz and FPL_IleGroszyKosztujePunkt are stored independently, and
        /// nothing in this class keeps the two consistent with each other.
        /// </summary>
        private int m_FPL_FRBID;
        private int m_FPL_Order;
        private int m_FPL_IlePunktowKosztujeGrosz;
        private int m_FPL_IleGroszyKosztujePunkt;
        private int m_FPL_Odleglosc;
        private bool m_FPL_CzyPrzypisanaDoSSP;
        private bool m_FPL_CzyWymagaPodaniaNominalow;
        private bool m_FPL_CzyWymagaPodaniaNumeru;
        private bool m_FPL_CzyZastrzezona;
        private bool m_FPL_CzyPreAutoryzacja;
        private bool m_FPL_CzyHotelS4H;
        private bool m_FPL_CzyOpisujeStraty = false;
        private bool m_FPL_CzyPytacOKwoteWPos = false;

        /// <summary>
        /// Returns the FormaPlatnosciLimit stored in Limity under OPGID, or null when that key is
        /// absent, so callers must check for null before use. Example: with Limity holding keys 2
        /// and 5, OPGID 3 gives null and OPGID 5 gives the entry added under 5.
        /// </summary>
        public FormaPlatnosciLimit LimitDlaGrupyOperatorow(int OPGID)
        {
            FormaPlatnosciLimit vRetVal = new FormaPlatnosciLimit();
            if (!Limity.TryGetValue(OPGID, out vRetVal))
            {
                return null;
            }
            // A null value stored under an existing key also comes back as null, so it cannot be
            // told apart from a missing key.
            return vRetVal;
        }

        #region Propeties

        public byte FPL_ID
        {
            get { return m_FPL_ID; }
            set { m_FPL_ID = value; }
        }

        public byte FPL_Nr
        {
            get { return m_FPL_Nr; }
            set { m_FPL_Nr = value; }
        }

        public byte FPL_FPTID
        {
            get { return m_FPL_FPTID; }
            set { m_FPL_FPTID = value; }
        }

        public byte FPL_TZRID
        {
            get { return m_FPL_TZRID; }
            set { m_FPL_TZRID = value; }
        }

        public byte FPL_TerminPlatnosciDni
        {
            get { return m_FPL_TerminPlatnosciDni; }
            set { m_FPL_TerminPlatnosciDni = value; }
        }

        public byte FPL_WALID
        {
            get { return m_FPL_WALID; }
            set { m_FPL_WALID = value; }
        }

        public byte FPL_SAUID
        {
            get { return m_FPL_SAUID; }
            set { m_FPL_SAUID = value; }
        }

        /// <summary>
        /// The four string properties read fields that are declared further down and start as
        /// string.Empty; assigning null through a setter stores null unchanged.
        /// </summary>
        public string FPL_Skrot
        {
            get { return m_FPL_Skrot; }
            set { m_FPL_Skrot = value; }
        }

        public string FPL_Nazwa
        {
            get { return m_FPL_Nazwa; }
            set { m_FPL_Nazwa = value; }
        }

        public string FPL_Opis
        {
            get { return m_FPL_Opis; }
            set { m_FPL_Opis = value; }
        }

        public string FPL_NazwaTypuPlatnosci
        {
            get { return m_FPL_NazwaTypuPlatnosci; }
            set { m_FPL_NazwaTypuPlatnosci = value; }
        }

        public int FPL_FRBID
        {
            get { return m_FPL_FRBID; }
            set { m_FPL_FRBID = value; }
        }

        public int FPL_Order
        {
            get { return m_FPL_Order; }
            set { m_FPL_Order = value; }
        }

        public int FPL_IlePunktowKosztujeGrosz
        {
            get { return m_FPL_IlePunktowKosztujeGrosz; }
            set { m_FPL_IlePunktowKosztujeGrosz = value; }
        }

        public int FPL_IleGroszyKosztujePunkt
        {
            get { return m_FPL_IleGroszyKosztujePunkt; }
            set { m_FPL_IleGroszyKosztujePunkt = value; }
        }

        public int FPL_Odleglosc
        {
            get { return m_FPL_Odleglosc; }
            set { m_FPL_Odleglosc = value; }
        }

        public bool FPL_CzyPrzypisanaDoSSP
        {
            get { return m_FPL_CzyPrzypisanaDoSSP; }
            set { m_FPL_CzyPrzypisanaDoSSP = value; }
        }

        public bool FPL_CzyWymagaPodaniaNominalow
        {
            get { return m_FPL_CzyWymagaPodaniaNominalow; }
            set { m_FPL_CzyWymagaPodaniaNominalow = value; }
        }

        public bool FPL_CzyWymagaPodaniaNumeru
        {
            get { return m_FPL_CzyWymagaPodaniaNumeru; }
            set { m_FPL_CzyWymagaPodaniaNumeru = value; }
        }

        public bool FPL_CzyZastrzezona
        {
            get { return m_FPL_CzyZastrzezona; }
            set { m_FPL_CzyZastrzezona = value; }
        }

        public bool FPL_CzyPreAutoryzacja
        {
            get { return m_FPL_CzyPreAutoryzacja; }
            set { m_FPL_CzyPreAutoryzacja = value; }
        }

        public bool FPL_CzyHotelS4H
        {
            get { return m_FPL_CzyHotelS4H; }
            set { m_FPL_CzyHotelS4H = value; }
        }

        public bool FPL_CzyOpisujeStraty
        {
            get { return m_FPL_CzyOpisujeStraty; }
            set { m_FPL_CzyOpisujeStraty = value; }
        }

        public bool FPL_CzyPytacOKwoteWPos
        {
            get { return m_FPL_CzyPytacOKwoteWPos; }
            set { m_FPL_CzyPytacOKwoteWPos = value; }
        }

        #endregion

        /// <summary>
        /// These start empty, so an object made with the parameterless constructor returns ""
        /// rather than null from FPL_Skrot, FPL_Nazwa, FPL_Opis and FPL_NazwaTypuPlatnosci.
        /// </summary>
        private string m_FPL_Skrot = string.Empty;
        private string m_FPL_Nazwa = string.Empty;
        private string m_FPL_Opis = string.Empty;
        private string m_FPL_NazwaTypuPlatnosci = string.Empty;

        /// <summary>
        /// A public mutable list that callers fill; nothing here reads it or checks it against
        /// FPL_CzyWymagaPodaniaNominalow.
        /// </summary>
        public List<decimal> Nominaly = new List<decimal>();
        /// <summary>
        /// Keyed by operator group id and kept in ascending key order. SortedList.Add throws
        /// ArgumentException on a duplicate key, so each group holds at most one limit.
        /// </summary>
        public SortedList<int, FormaPlatnosciLimit> Limity = new SortedList<int, FormaPlatnosciLimit>();

        /// <summary>
        /// Leaves every field at its initializer or type default, for callers that set the
        /// properties by hand.
        /// </summary>
        public FormaPlatnosciKlasa() { }

        /// <summary>
        /// Reads each of the 24 FPL_ columns by name through the WalkaZNullami converter that
        /// matches the property's type. The DataRow string indexer throws ArgumentException if a
        /// column is missing from the row's table, so the query feeding this constructor must
        /// return all of them. Nominaly and Limity stay empty.
        /// </summary>
        public FormaPlatnosciKlasa(DataRow W)
        {
            FPL_ID = WalkaZNullami.Byte2Byte(W["FPL_ID"]);
            FPL_Nr = WalkaZNullami.Byte2Byte(W["FPL_Nr"]);
            FPL_Skrot = WalkaZNullami.String2String(W["FPL_Skrot"]);
            FPL_Nazwa = WalkaZNullami.String2String(W["FPL_Nazwa"]);
            FPL_FPTID = WalkaZNullami.Byte2Byte(W["FPL_FPTID"]);
            FPL_FRBID = WalkaZNullami.Int2Int(W["FPL_FRBID"]);
            FPL_TZRID = WalkaZNullami.Byte2Byte(W["FPL_TZRID"]);
            FPL_TerminPlatnosciDni = WalkaZNullami.Byte2Byte(W["FPL_TerminPlatnosciDni"]);
            FPL_Opis = WalkaZNullami.String2String(W["FPL_Opis"]);
            FPL_NazwaTypuPlatnosci = WalkaZNullami.String2String(W["FPL_NazwaTypuPlatnosci"]);
            FPL_WALID = WalkaZNullami.Byte2Byte(W["FPL_WALID"]);
            FPL_CzyPrzypisanaDoSSP = WalkaZNullami.Bool2Bool(W["FPL_CzyPrzypisanaDoSSP"]);
            FPL_CzyWymagaPodaniaNominalow = WalkaZNullami.Bool2Bool(W["FPL_CzyWymagaPodaniaNominalow"]);
            FPL_SAUID = WalkaZNullami.Byte2Byte(W["FPL_SAUID"]);
            FPL_CzyWymagaPodaniaNumeru = WalkaZNullami.Bool2Bool(W["FPL_CzyWymagaPodaniaNumeru"]);
            FPL_CzyZastrzezona = WalkaZNullami.Bool2Bool(W["FPL_CzyZastrzezona"]);
            FPL_Order = WalkaZNullami.Int2Int(W["FPL_Order"]);
            FPL_CzyPreAutoryzacja = WalkaZNullami.Bool2Bool(W["FPL_CzyPreAutoryzacja"]);
            FPL_IlePunktowKosztujeGrosz = WalkaZNullami.Int2Int(W["FPL_IlePunktowKosztujeGrosz"]);
            FPL_IleGroszyKosztujePunkt = WalkaZNullami.Int2Int(W["FPL_IleGroszyKosztujePunkt"]);
            FPL_Odleglosc = WalkaZNullami.Int2Int(W["FPL_Odleglosc"]);
            FPL_CzyHotelS4H = WalkaZNullami.Bool2Bool(W["FPL_CzyHotelS4H"]);
            FPL_CzyOpisujeStraty = WalkaZNullami.Bool2Bool(W["FPL_CzyOpisujeStraty"]);
            FPL_CzyPytacOKwoteWPos = WalkaZNullami.Bool2Bool(W["FPL_CzyPytacOKwoteWPos"]);
        }
    }
}
