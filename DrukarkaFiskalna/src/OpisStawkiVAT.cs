/*
 * Holds one VAT rate's settings for a fiscal printer: its number, symbol, percentage, start date,
 * and exempt, not-subject and farmer flags. Objects are built from a database row with those
 * column names, from explicit values, or empty. Litera maps the rate number to the printer's rate
 * letter.
 */
using System;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Opis sawki VAT w Posnet lub w Zonie
    /// </summary>
    public class OpisStawkiVAT
    {
        /// <summary>
        /// Derived from VAT_Nr on each read; it has no setter.
        /// </summary>
        public char Litera
        {
            get
            {

                // Numbers 1 to 7 map to the letters A to G; for example, VAT_Nr 3 gives 'C'.
                switch (m_VAT_Nr)
                {
                    case 1:
                        return 'A' ;
                    case 2:
                        return 'B';
                    case 3:
                        return 'C';
                    case 4:
                        return 'D';
                    case 5:
                        return 'E';
                    case 6:
                        return 'F';
                    case 7:
                        return 'G';
                }

                // Any other number, including the default 0, yields 'X'.
                return 'X';
            }
        }

        /// <summary>
        /// Each field backs the matching VAT_ property with no validation.
        /// </summary>
        int m_VAT_ID;
        int m_VAT_Okres;
        byte m_VAT_Nr;
        /// <summary>
        /// The symbol starts empty rather than null, and the start date at DateTime.MinValue, until
        /// they are set.
        /// </summary>
        string m_VAT_Symbol = string.Empty;
        decimal m_VAT_Procent;
        DateTime m_VAT_DataOd = DateTime.MinValue;
        bool m_VAT_CzyZwolniona;
        bool m_VAT_CzyNiePodlega;
        bool m_VAT_CzyStawkaDlaRolnika;

        public int VAT_ID
        {
            get { return m_VAT_ID; }
            set { m_VAT_ID = value; }
        }

        /// <summary>
        /// Numer stawki z lit. A do G
        /// </summary>
        public byte VAT_Nr
        {
            get { return m_VAT_Nr; }
            // Values outside 1 to 7 are stored but make Litera return 'X'.
            set { m_VAT_Nr = value; }
        }

        /// <summary>
        /// Numer okresu w Zonie lub 1 dla Posneta
        /// </summary>
        public int VAT_Okres
        {
            get { return m_VAT_Okres; }
            set { m_VAT_Okres = value; }
        }

        /// <summary>
        /// Symbol wyswietlany
        /// </summary>
        public string VAT_Symbol
        {
            get { return m_VAT_Symbol; }
            set { m_VAT_Symbol = value; }
        }

        /// <summary>
        /// Procentowa wartosc stawki VAT
        /// </summary>
        public decimal VAT_Procent
        {
            get { return m_VAT_Procent; }
            set { m_VAT_Procent = value; }
        }

        /// <summary>
        /// Z Data od ktorej obowiazuje stawka VAT
        /// </summary>
        public DateTime VAT_DataOd
        {
            get { return m_VAT_DataOd; }
            set { m_VAT_DataOd = value; }
        }

        /// <summary>
        /// Stawka zwolniona
        /// </summary>
        public bool VAT_CzyZwolniona
        {
            get{return m_VAT_CzyZwolniona;}
            set { m_VAT_CzyZwolniona = value; }
        }

        /// <summary>
        /// Stawka niepodlegajaca
        /// </summary>
        public bool VAT_CzyNiePodlega
        {
            get { return m_VAT_CzyNiePodlega; }
            set { m_VAT_CzyNiePodlega = value; }
        }

        /// <summary>
        /// Stawka dla rolnika
        /// </summary>
        public bool VAT_CzyStawkaDlaRolnika
        {
            get { return m_VAT_CzyStawkaDlaRolnika; }
            set { m_VAT_CzyStawkaDlaRolnika = value; }
        }

        /// <summary>
        /// Tworz z DataRow
        /// </summary>
        /// <param name="W"></param>
        public OpisStawkiVAT(System.Data.DataRow W)
        {
            // A null row leaves every property at its default: zero numbers, an empty symbol,
            // DateTime.MinValue and false flags.
            if (W == null)
            {
                return;
            }

            // Each column is looked up by name, so a row without one of these nine columns makes
            // the DataRow indexer throw ArgumentException.
            VAT_ID = Narzedzia.WalkaZNullami.Int2Int(W["VAT_ID"]);
            VAT_Nr = Narzedzia.WalkaZNullami.Byte2Byte(W["VAT_Nr"]);
            VAT_Symbol = Narzedzia.WalkaZNullami.String2String(W["VAT_Symbol"]);
            VAT_Procent = Narzedzia.WalkaZNullami.Decimal2Decimal(W["VAT_Procent"]);
            VAT_DataOd = Narzedzia.WalkaZNullami.DateTime2DateTime(W["VAT_DataOd"]);
            VAT_CzyZwolniona = Narzedzia.WalkaZNullami.Bool2Bool(W["VAT_CzyZwolniona"]);
            VAT_CzyNiePodlega = Narzedzia.WalkaZNullami.Bool2Bool(W["VAT_CzyNiePodlega"]);
            VAT_Okres = Narzedzia.WalkaZNullami.Int2Int(W["VAT_Okres"]);
            VAT_CzyStawkaDlaRolnika = Narzedzia.WalkaZNullami.Bool2Bool(W["VAT_CzyStawkaDlaRolnika"]);
        }

        /// <summary>
        /// Leaves all fields at their defaults; properties can be set afterwards.
        /// </summary>
        public OpisStawkiVAT()
        {

        }

        /// <summary>
        /// Start date and the farmer flag are not set here and keep their defaults.
        /// </summary>
        public OpisStawkiVAT(int ID, int Okres, byte Nr, string Symbol, decimal Procent, bool Zwolniona, bool NiePodlega)
        {
            VAT_ID = ID;
            VAT_Okres = Okres;
            VAT_Nr = Nr;
            // The symbol is stored as given, so passing null replaces the empty-string default.
            VAT_Symbol = Symbol;
            VAT_Procent = Procent;
            VAT_CzyZwolniona = Zwolniona;
            VAT_CzyNiePodlega = NiePodlega;
        }
    }
}
