/*
 * Builds DevExpress grid columns for common fields such as prices, quantities, dates, names,
 * personal identifiers and descriptions, so callers pass only the bound field, a position and
 * sometimes a precision or an editable flag. Each method forwards to one of BudowniczyKolumn's
 * numeric, date or text builders, adding a caption, a numeric mask where one applies, and a
 * trailing number. Shorter overloads chain to a fuller one and fill in defaults, mostly read-only.
 * The last two methods take their caption and settings from the caller and replace the column's
 * editor with one built by BudowniczyRepozytoriumZALTAREN. The public static caption fields are
 * shared by every caller.
 */
using DevExpress.XtraGrid.Columns;
using Kontrolki.ZALTARENGrid.Enumeratory;
using System.Windows.Forms;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Builds grid columns with fixed captions and fixed numeric arguments through
    /// BudowniczyKolumn. Captions are translated through NapisyKontrolek.Napis on every call unless
    /// noted otherwise.
    /// </summary>
    public static class BudowniczyKolumnZALTAREN
    {
        /// <summary>
        /// These are public and not readonly, so reassigning one changes every column built
        /// afterwards.
        /// </summary>
        public static string KOLUMNA_NAZWA_PLU = "IDTowaru";
        /// <summary>
        /// A static initializer, so this caption is translated once when the type is first used and
        /// not again.
        /// </summary>
        public static string KOLUMNA_NAZWA_TOWARU = NapisyKontrolek.Napis("Nazwa");
        /// <summary>
        /// The PLU caption is used as is, without translation.
        /// </summary>
        public static string KOLUMNA_PLU = "PLU";

        /// <summary>
        /// Chains through the bool overload, which adds the default precision, so this call ends in
        /// the four-argument version with StaleKontrolek.IloscCyfrDziesietnychDlaKwot and read-only
        /// true.
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie)
        {
            // Overloads without tylkoDoOdczytu build read-only columns.
            return BudujKolumneCena(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Keeps the caller's precision and fixes read-only. For example, precyzja 4 gives a
        /// read-only column with the Price mask and precision 4.
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie, int precyzja)
        {
            return BudujKolumneCena(poleBindowane, pozycjaWGridzie, precyzja, true);
        }

        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            // The default precision comes from StaleKontrolek.IloscCyfrDziesietnychDlaKwot.
            return BudujKolumneCena(poleBindowane, pozycjaWGridzie, StaleKontrolek.IloscCyfrDziesietnychDlaKwot, tylkoDoOdczytu);
        }

        /// <summary>
        /// Every BudujKolumneCena overload ends here. The caption is translated and the trailing 90
        /// is passed to the builder unchanged.
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Cena"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Price, precyzja, 90);

            return kolumna;
        }

        /// <summary>
        /// Has no shorter overloads, so callers must always give both precision and editability.
        /// </summary>
        public static GridColumn BudujKolumneProcentVAT(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            // The VAT percentage uses the same Price mask as prices, with the caller's precision.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Procent VAT"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Price, precyzja, 90);

            return kolumna;
        }

        /// <summary>
        /// Passes true, so the default date column is read-only.
        /// </summary>
        public static GridColumn BudujKolumneData(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneData(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Date columns pass no mask or precision to the builder. Both date methods here pass the
        /// trailing 80.
        /// </summary>
        public static GridColumn BudujKolumneData(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneDaty(NapisyKontrolek.Napis("Data"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, 80);
        }

        /// <summary>
        /// Apart from the caption and the missing tylkoDoOdczytu parameter, this matches
        /// BudujKolumneData, including the trailing 80.
        /// </summary>
        public static GridColumn BudujKolumneDataWaznosci(string poleBindowane, int pozycjaWGridzie)
        {
            // Always read-only; no editable overload exists.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneDaty(NapisyKontrolek.Napis("Data ważności"), poleBindowane, pozycjaWGridzie, true, 80);

            return kolumna;
        }

        /// <summary>
        /// The column is always read-only, and the trailing value is 60.
        /// </summary>
        public static GridColumn BudujKolumneIdKontrahenta(string poleBindowane, int pozycjaWGridzie)
        {
            // The customer number is built as a read-only text column, not a numeric one.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), poleBindowane, pozycjaWGridzie, true, 60);

            return kolumna;
        }

        /// <summary>
        /// Uses the Quantity mask with the caller's precision. Unlike the price columns, no
        /// overload supplies a default precision or a read-only default.
        /// </summary>
        public static GridColumn BudujKolumneIlosc(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Quantity, precyzja, 90);

            return kolumna;
        }

        public static GridColumn BudujKolumneIloscJMZ(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            // Precision is fixed at 6 with the Number mask, unlike the other quantity columns.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość JMZ"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Number, 6, 90);

            return kolumna;
        }

        /// <summary>
        /// The first name, surname, full name, town and PESEL columns are all fixed as read-only
        /// text columns, and none has an editable overload.
        /// </summary>
        public static GridColumn BudujKolumneImie(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię"), poleBindowane, pozycjaWGridzie, true, 80);

            return kolumna;
        }

        /// <summary>
        /// Uses one translated caption for the combined value, with the trailing 180 instead of the
        /// 80 and 100 used for the separate name parts.
        /// </summary>
        public static GridColumn BudujKolumneImieINazwisko(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię i nazwisko"), poleBindowane, pozycjaWGridzie, true, 180);
        }

        public static GridColumn BudujKolumneMiejscowosc(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miejscowość"), poleBindowane, pozycjaWGridzie, true, 110);

            return kolumna;
        }

        /// <summary>
        /// Has the same translated caption as BudujKolumneNazwa but passes 200 instead of 120 and
        /// is always read-only, so the two differ only in that number and editability.
        /// </summary>
        public static GridColumn BudujKolumneNazwaKontrahenta(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), poleBindowane, pozycjaWGridzie, true, 200);

            return kolumna;
        }

        public static GridColumn BudujKolumneNazwa(string poleBindowane, int pozycjaWGridzie)
        {
            // Passes true, so the default name column is read-only.
            return BudujKolumneNazwa(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// bTylkoDoOdczytu has the same role as tylkoDoOdczytu in the other overloads and goes to
        /// the builder unchanged.
        /// </summary>
        public static GridColumn BudujKolumneNazwa(string poleBindowane, int pozycjaWGridzie, bool bTylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), poleBindowane, pozycjaWGridzie, bTylkoDoOdczytu, 120);
        }

        /* Sztuczna kolumna nazwy towaru przygotowana w celach bindowania. */
        public static GridColumn BudujKolumneNazwaTowaru(string artNazwaNazwaKolumny)
        {
            // Fixed at position 2 with the static caption. The argument is the bound field name.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(KOLUMNA_NAZWA_TOWARU, artNazwaNazwaKolumny, 2, true, 200);

            // Napis is not called here, so the caption is whatever KOLUMNA_NAZWA_TOWARU holds at
            // call time, including any value a caller has assigned to it.
            return kolumna;
        }

        public static GridColumn BudujKolumneNazwisko(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwisko"), poleBindowane, pozycjaWGridzie, true, 100);

            return kolumna;
        }

        /// <summary>
        /// The tax identifier is a read-only text column with the trailing 85.
        /// </summary>
        public static GridColumn BudujKolumneNIP(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("NIP"), poleBindowane, pozycjaWGridzie, true, 85);

            return kolumna;
        }

        /// <summary>
        /// Passes 40, the smallest trailing value in this class.
        /// </summary>
        public static GridColumn BudujKolumneNr(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nr"), poleBindowane, pozycjaWGridzie, true, 40);
        }

        /// <summary>
        /// Has the same caption and trailing 200 as BudujKolumneOpisEdytowalny and differs from it
        /// only in the read-only flag.
        /// </summary>
        public static GridColumn BudujKolumneOpis(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), poleBindowane, pozycjaWGridzie, true, 200);
        }

        public static GridColumn BudujKolumneOpisEdytowalny(string poleBindowane, int pozycjaWGridzie)
        {
            // The only description column that is editable.
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), poleBindowane, pozycjaWGridzie, false, 200);
        }

        /// <summary>
        /// Read-only text, so leading zeros in the stored value are not lost to numeric formatting.
        /// </summary>
        public static GridColumn BudujKolumnePESEL(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("PESEL"), poleBindowane, pozycjaWGridzie, true, 110);

            return kolumna;
        }

        /* Ustawia odpowiedni header i rozmiary kolumny, koniecznie przekazac ID towaru */
        public static GridColumn BudujKolumnePlu(string artIDNazwaKolumny)
        {
            // Fixed at position 1 with the untranslated PLU caption. The argument is the bound
            // field name.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(KOLUMNA_PLU, artIDNazwaKolumny, 1, true, 50);

            // Position 1 here and position 2 in BudujKolumneNazwaTowaru place these two fixed
            // columns next to each other.
            return kolumna;
        }

        public static GridColumn BudujKolumneRabat(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            // The discount uses the Quantity mask, not the Price mask.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Rabat"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Quantity, precyzja, 60);

            return kolumna;
        }

        /// <summary>
        /// Passes true, so the default abbreviation column is read-only.
        /// </summary>
        public static GridColumn BudujKolumneSkrot(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneSkrot(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Abbreviations and symbols share the trailing 60 and have an editable overload.
        /// </summary>
        public static GridColumn BudujKolumneSkrot(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, 60);

            return kolumna;
        }

        /// <summary>
        /// Passes true, so the default symbol column is read-only.
        /// </summary>
        public static GridColumn BudujKolumneSymbol(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneSymbol(poleBindowane, pozycjaWGridzie, true);
        }

        public static GridColumn BudujKolumneSymbol(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, 60);
        }

        /// <summary>
        /// Precision is required and read-only is filled in as true.
        /// </summary>
        public static GridColumn BudujKolumneWartosc(string poleBindowane, int pozycjaWGridzie, int precyzja)
        {
            return BudujKolumneWartosc(poleBindowane, pozycjaWGridzie, precyzja, true);
        }

        /// <summary>
        /// Uses the same Price mask and trailing 90 as the price columns, so only the caption
        /// differs.
        /// </summary>
        public static GridColumn BudujKolumneWartosc(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Wartość"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Price, precyzja, 90);
        }

        public static GridColumn BudujKolumneZawartosc(string poleBindowane, int pozycjaWGridzie, int precyzja)
        {
            // Passes true, so the default content column is read-only.
            return BudujKolumneZawartosc(poleBindowane, pozycjaWGridzie, precyzja, true);
        }

        /// <summary>
        /// Uses the Price mask like the value and price columns, with the caller's precision.
        /// </summary>
        public static GridColumn BudujKolumneZawartosc(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"), poleBindowane, pozycjaWGridzie, tylkoDoOdczytu, NumericMask.Price, precyzja, 90);

            return kolumna;
        }

        /// <summary>
        /// The caption is passed through as given, without Napis, unlike the fixed-caption methods
        /// above.
        /// </summary>
        public static GridColumn BudujKolumneJmm(string caption, string fieldName, int position, bool isReadOnly, BindingSource repositorySource, string sourceDisplayMember, string sourceValueMember)
        {
            // Uses the BudowniczyKolumn overload without a trailing number.
            GridColumn column = BudowniczyKolumn.BudujKolumneTekstowa(caption, fieldName, position, isReadOnly);
            // The editor from the repository replaces the column's default editor.
            column.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumJednostekMiar(repositorySource, sourceDisplayMember, sourceValueMember);
            // The data source and the two member names go to the repository builder unchanged.
            return column;
        }

        /// <summary>
        /// Has the same shape as BudujKolumneJmm with an added tooltip, but its editor comes from
        /// BudujRepozytoriumWaluty.
        /// </summary>
        public static GridColumn BudujKolumneWaluty(string caption, string fieldName, int position, bool isReadOnly, BindingSource repositorySource, string sourceDisplayMember, string sourceValueMember, string ToolTip)
        {
            GridColumn column = BudowniczyKolumn.BudujKolumneTekstowa(caption, fieldName, position, isReadOnly);
            // Assigned after the text column is built, so this editor replaces the one
            // BudujKolumneTekstowa set up.
            column.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumWaluty(repositorySource, sourceDisplayMember, sourceValueMember);
            // Taken from the caller as is, with no translation.
            column.ToolTip = ToolTip;
            return column;
        }
    }
}
