/*
 * Configures DevExpress grid look-up editors of type GridLookUpEditLista as searchable pick lists,
 * one static method per kind of record. Each method binds a data source, names the field shown as
 * text and the field stored as the value, sizes the popup, builds a new GridViewLista from columns
 * made by BudowniczyKolumn, and, in all but one method, gives a list of field names to a new
 * CustomRepositoryFilter. Every method then switches the editor to typed input with Contains
 * matching and binds Space as the popup key. No state is shared between the methods, so each call
 * fully replaces the editor's source, members and popup view, and calling one twice builds a
 * second view. Most methods throw ArgumentException on a null editor or source, while five return
 * quietly on a null editor and bind whatever source they are given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.ViewInfo;
using DevExpress.XtraGrid;
using Kontrolki.ZALTARENGrid.Enumeratory;
using Kontrolki.ZALTARENGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.XtraCharts;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Commands;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTreeList.Columns;

namespace Kontrolki
{
    /// <summary>
    /// Contains only static methods and no fields, so the methods can be called in any order and on
    /// any number of editors, and nothing set by one call is kept for the next.
    /// </summary>
    public class ProviderDanych
    {

        #region Artykuły
        /// <summary>
        /// Sets up a stock-article pick list. The value is NumerTowaru and the text shown is Nazwa.
        /// Either argument being null throws ArgumentException.
        /// </summary>
        public static void WypelnijDaneArtykulamiStanowMagazynowych(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // DisplayMember and ValueMember below are field names resolved against the rows of
            // this BindingSource, so its rows must expose fields named exactly Nazwa and
            // NumerTowaru; the caller keeps the BindingSource itself.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "Nazwa";
            lista.Properties.ValueMember = "NumerTowaru";
            lista.Properties.PopupFormMinSize = new Size(550, 400);
            // Setting the size equal to the minimum size opens the popup at the smallest size it
            // may be shrunk to.
            lista.Properties.PopupFormSize = new Size(550, 400);

            // A new view object is made on every call, so an editor configured twice ends up with
            // the second view, and the columns of the first are not reused.
            GridViewLista dataLookUpGridView1 = new GridViewLista();
            // Adds a per-column filter row at the top of the popup grid.
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            // One variable is reused for every column: each builder call returns a GridColumn,
            // which is added to the view before the variable is overwritten by the next call.
            GridColumn column;
            // NumerTowaru, the stored value, is built with -1 as the third argument, while the
            // columns after it receive 0 through 5 in order; it also passes 0 where the later
            // numeric columns pass 3.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Numer Towaru"), "NumerTowaru", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            // NumerDoPrezentacji is a separate field from NumerTowaru: this number is shown and is
            // in the search list, while NumerTowaru is what the editor stores after a choice.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"), "NumerDoPrezentacji", 0, true, NumericMask.Calkowita, 0, 120);
            dataLookUpGridView1.Columns.Add(column);
            // Nazwa is also the field the editor shows after a choice, so this column lets the
            // user match a popup row to the text that will appear in the box.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true, 160);
            dataLookUpGridView1.Columns.Add(column);
            // The stock, price and content columns all pass NumericMask.Calkowita together with 3
            // and a width of 90; of the three, only Stan is also in the search list below.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Stan JMZ"), "Stan", 2, true, NumericMask.Calkowita, 3, 90);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Cena JMZ"), "CenaZakupu", 3, true, NumericMask.Calkowita, 3, 90);
            dataLookUpGridView1.Columns.Add(column);

            // JMZawartosci is the only text column after Nazwa and gets the narrowest width in
            // this view, 60.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JMZawartosci", 4, true, 60);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"), "Zawartosc", 5, true, NumericMask.Calkowita, 3, 90);
            dataLookUpGridView1.Columns.Add(column);
            // Assign the view only after all its columns are added, so the popup is built with the
            // full column set.
            lista.Properties.View = dataLookUpGridView1;

            // Three of the seven view fields go into the list: NumerDoPrezentacji, Nazwa and Stan;
            // NumerTowaru, CenaZakupu, JMZawartosci and Zawartosc are left out of it.
            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "NumerDoPrezentacji", "Nazwa", "Stan" });
            // These are the columns handed to the filter for typed text; they need not match the
            // visible columns.
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            // Standard style lets the user type into the editor instead of only picking from the
            // list.
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // Contains matches the typed text anywhere in a value, not only at its start.
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            // Space is bound as the key that opens and closes the popup, so a space cannot be
            // typed as part of the search text.
            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Metoda do wypełniania danymi artykułów list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneArtykulowDokumentu(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // This list stores the row ID instead of an article number, so two rows with the same
            // NazwaTowaru still give distinct values and the editor can tell them apart.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "NazwaTowaru";
            lista.Properties.ValueMember = "ID";
            // The popup is fixed at 380 by 400, narrower than the stock list, and does not depend
            // on the editor's width.
            lista.Properties.PopupFormMinSize = new Size(380, 400);
            lista.Properties.PopupFormSize = new Size(380, 400);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            // ID gets a caption passed through NapisyKontrolek.Napis and -1 as its position
            // argument; NazwaTowaru, Posilek and Wariant follow at 0, 1 and 2.
            column = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa towaru"), "NazwaTowaru", 0, true, 130);
            dataLookUpGridView1.Columns.Add(column);
            column = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Posiłek"), "Posilek", 1, true, 70);
            dataLookUpGridView1.Columns.Add(column);
            column = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Wariant"), "Wariant", 2, true, 70);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            // ID is not in the search list, so only the name, Posilek and Wariant fields are given
            // to the filter object.
            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "NazwaTowaru", "Posilek", "Wariant" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Sets up a stored-article pick list over VARM_ fields. The value is VARM_ARTID and the
        /// text shown is VARM_Nazwa. Either argument being null throws.
        /// </summary>
        public static void WypelnijDaneArtykulowMagazynowanych(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // This overload accepts any object rather than a BindingSource, so a DataTable,
            // DataView or list can be bound directly; only a null reference is rejected, and an
            // empty source is accepted.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "VARM_Nazwa";
            // VARM_ARTID is stored while VARM_Nazwa is shown; VARM_Nr is built as a column and
            // searched, but is never the editor's value.
            lista.Properties.ValueMember = "VARM_ARTID";
            lista.Properties.PopupFormMinSize = new Size(380, 400);
            lista.Properties.PopupFormSize = new Size(380, 400);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            // The key column's caption is the raw field name, not a text from
            // NapisyKontrolek.Napis, unlike the captions of the columns built after it.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("VARM_ARTID", "VARM_ARTID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "VARM_Nr", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "VARM_Nazwa", 1, true, 120);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kategoria"), "VARM_NazwaKategorii", 2, true, 90);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // The three search fields are the three columns built at positions 0 to 2; VARM_ARTID,
            // built with -1, is left out.
            listaKolumn.AddRange(new string[] { "VARM_Nr", "VARM_Nazwa", "VARM_NazwaKategorii" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Sets up a pick list of all articles over VART_ fields. The value is VART_ARTID. Either
        /// argument being null throws.
        /// </summary>
        public static void WypelnijDaneArtykulowWszystkich(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // Mirrors the VARM_ list field for field under the VART_ prefix, but this method
            // requires a BindingSource rather than any object.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "VART_Nazwa";
            lista.Properties.ValueMember = "VART_ARTID";
            lista.Properties.PopupFormMinSize = new Size(380, 400);
            lista.Properties.PopupFormSize = new Size(380, 400);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("VART_ARTID", "VART_ARTID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "VART_Nr", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "VART_Nazwa", 1, true, 120);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kategoria"), "VART_NazwaKategorii", 2, true, 90);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // The same three search fields as the VARM_ list, under the VART_ prefix, with the key
            // VART_ARTID again left out.
            listaKolumn.AddRange(new string[] { "VART_Nr", "VART_Nazwa", "VART_NazwaKategorii" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        #endregion

        #region Cennik
        /// <summary>
        /// Metoda do wypełniania danymi cen list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneCenami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            lista.Properties.DataSource = dataSource;
            // The price serves as both display and stored value, so the editor's value is the
            // price itself, not a row key. Rows with the same price give the same value.
            lista.Properties.DisplayMember = "CEL_Cena";
            lista.Properties.ValueMember = "CEL_Cena";
            // The popup width follows the editor's width at the time of this call. For example, a
            // 120-wide editor gives a 200-wide popup. Calling this before layout uses the width
            // the editor has at that moment.
            lista.Properties.PopupFormMinSize = new Size(lista.Width + 80, 150);
            // Both sizes use the same expression, so the popup opens at its minimum width; since
            // the Size is computed once here, resizing the editor later changes neither value.
            lista.Properties.PopupFormSize = new Size(lista.Width + 80, 150);

            // ShowAutoFilterRow is not set on this view, unlike the article lists, so the view
            // keeps its default for the filter row.
            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            // CEL_Zawartosc and CEL_Cena are both built as text columns of width 50, even though
            // the price is also the editor's stored value.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Zawartość"), "CEL_Zawartosc", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Cena"), "CEL_Cena", 1, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            // Opis is the one field of this list without the CEL_ prefix; the rows must still
            // provide it under exactly this name.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "Opis", 1, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // The price leads the search list, followed by the content and description fields, so
            // every built column is in the list.
            listaKolumn.AddRange(new string[] { "CEL_Cena", "CEL_Zawartosc", "Opis" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Rozmiary w cenniku
        /// <summary>
        /// Metoda do wypełniania danymi rozmiarów list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneRozmiarami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // CTL_ID is stored and CTL_Nazwa shown, and the view built below has only the
            // CTL_Nazwa column; no key column is added for CTL_ID.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "CTL_Nazwa";
            lista.Properties.ValueMember = "CTL_ID";
            // Example: an editor 100 wide gives a popup of 180 by 150; the height stays 150
            // whatever the number of rows.
            lista.Properties.PopupFormMinSize = new Size(lista.Width + 80, 150);
            lista.Properties.PopupFormSize = new Size(lista.Width + 80, 150);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Rozmiar"), "CTL_Nazwa", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // A single search field, CTL_Nazwa, which is also the single column of the view.
            listaKolumn.AddRange(new string[] { "CTL_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Stawki VAT

        /// <summary>
        /// Metoda do wypełniania danymi stawek VAT list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneStawkamiVAT(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // Nr_VAT is stored while VAT_Nr_Symbol is shown, and both are required field names in
            // the rows of the source.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "VAT_Nr_Symbol";
            lista.Properties.ValueMember = "Nr_VAT";
            // Same width rule as the CTL_ list: editor width plus 80, fixed height 150; an editor
            // 150 wide gives 230 by 150.
            lista.Properties.PopupFormMinSize = new Size(lista.Width + 80, 150);
            lista.Properties.PopupFormSize = new Size(lista.Width + 80, 150);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            // Here the stored field is a visible text column at position 0 rather than a key built
            // with -1, so Nr_VAT is both shown in the popup and searched.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nr VAT"), "Nr_VAT", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol VAT"), "VAT_Nr_Symbol", 1, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "Nr_VAT", "VAT_Nr_Symbol" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        #endregion

        #region Cenniki


        /// <summary>
        /// Binds a filtered view of the given source, so only rows whose CEN_CzyZablokowany is
        /// false reach the popup; CEN_ID is stored and CEN_Nazwa shown. A null editor or source
        /// throws ArgumentException, and its message is not passed through NapisyKontrolek.Napis
        /// here.
        /// </summary>
        public static void WypelnijDaneCennikami(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException("Brak podanego argumentu listy bądź żródła danych");


            // The new BindingSource wraps the caller's object with an empty data member, so the
            // list is the source object itself and the filter below is set on this wrapper, not on
            // a property of the editor.
            BindingSource dane = new BindingSource(dataSource, "");
            // The filter is a string expression evaluated by the underlying list and takes effect
            // only when that list supports filtering, as a DataTable or DataView does. Example: of
            // three rows with CEN_CzyZablokowany false, true and false, two appear in the popup.
            dane.Filter = "CEN_CzyZablokowany = false";

            lista.Properties.DataSource = dane;
            lista.Properties.DisplayMember = "CEN_Nazwa";
            lista.Properties.ValueMember = "CEN_ID";
            lista.Properties.PopupFormMinSize = new Size(360, 200);
            lista.Properties.PopupFormSize = new Size(360, 200);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("CEN_ID", "CEN_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column)         ;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "CEN_Skrot", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "CEN_Nazwa", 1, true, 90);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // CEN_Nr is in the search list though no column is built for it, while CEN_ID is built
            // as the key but not searched.
            listaKolumn.AddRange(new string[] { "CEN_Nr", "CEN_Skrot", "CEN_Nazwa"});
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Dokumenty Sprzedaży
        /// <summary>
        /// Metoda do wypełniania danymi dokumentów sprzedaży dla rozchodu
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneDokumentamiSprzedazyDlaDokumentuRozchodu(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "NazwaTowaru";
            // The stored value is the sales line id DSL_ID, while the goods name is shown.
            lista.Properties.ValueMember = "DSL_ID";
            // The popup is fixed at 490 by 400 whatever the editor's width.
            lista.Properties.PopupFormMinSize = new Size(490, 400);
            lista.Properties.PopupFormSize = new Size(490, 400);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            // DSL_ID, the stored value, is built with -1 as its position argument, while the
            // fields shown after it take 0 to 4.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("DSL_ID", "DSL_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"), "NumerTowaru", 0, true, NumericMask.Calkowita, 0, 120);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa Towaru"), "NazwaTowaru", 1, true, 160);
            dataLookUpGridView1.Columns.Add(column);
            // Ilosc, Zawartosc and Cena pass NumericMask.Calkowita with 3 and width 90, the same
            // arguments the stock list uses for its quantity fields.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość JMZ"), "Ilosc", 2, true, NumericMask.Calkowita, 3, 90);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"), "Zawartosc", 3, true, NumericMask.Calkowita, 3, 90);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Cena"), "Cena", 4, true, NumericMask.Calkowita, 3, 90);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // Five search fields, four of them numeric; NumerTowaru is searched here although
            // DSL_ID, not the article number, is the value the editor stores.
            listaKolumn.AddRange(new string[] { "NumerTowaru", "NazwaTowaru", "Zawartosc", "Cena", "Ilosc" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Formy Płatności
        /// <summary>
        /// Metoda do wypełniania danymi form płatności list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneFormamiPlatnosci(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // FPL_ID is stored and FPL_Nazwa shown; the source may be any non-null object.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "FPL_Nazwa";
            lista.Properties.ValueMember = "FPL_ID";
            // A fixed 400 by 250 popup, the same size the FRB_ list below uses.
            lista.Properties.PopupFormMinSize = new Size(400, 250);
            lista.Properties.PopupFormSize = new Size(400, 250);

            // ShowAutoFilterRow is left unset for this view, unlike the article and contact lists.
            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("FPL_ID", "FPL_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "FPL_Skrot", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "FPL_Nazwa", 1, true, 150);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // FPL_ID is not in the search list; only the short code and the name are given to the
            // filter object.
            listaKolumn.AddRange(new string[] { "FPL_Skrot", "FPL_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Formy Rabatowania
        /// <summary>
        /// Metoda do wypełniania danymi form rabatowania list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneFormamiRabatowania(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // Same layout as the FPL_ list plus a percent column: FRB_ID is stored and FRB_Nazwa
            // shown.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "FRB_Nazwa";
            lista.Properties.ValueMember = "FRB_ID";
            lista.Properties.PopupFormMinSize = new Size(400, 250);
            lista.Properties.PopupFormSize = new Size(400, 250);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("FRB_ID", "FRB_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "FRB_Skrot", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "FRB_Nazwa", 1, true, 150);
            dataLookUpGridView1.Columns.Add(column);
            // The discount percent is shown with a currency mask and 2 decimals.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Procent rabatu"), "FRB_ProcentRabatu", 2, true, NumericMask.PieniezneWalutowe, 2, 80);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // The percent field is in the search list next to the short code and name, so all
            // three columns built at positions 0 to 2 are listed.
            listaKolumn.AddRange(new string[] { "FRB_Skrot", "FRB_Nazwa", "FRB_ProcentRabatu" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Grupy Dokumentów
        /// <summary>
        /// Metoda do wypełniania danymi grup dokumentów list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneGrupamiDokumentow(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // DOG_ID is stored but no column is built for it; the view holds only the DOG_Skrot
            // and DOG_Nazwa columns.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "DOG_Nazwa";
            lista.Properties.ValueMember = "DOG_ID";
            // 230 by 320 is the size shared by several short lists in this class, among them the
            // SSP_, MAG_, LOK_, SSG_, KAT_ and KOG_ ones.
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            // DOG_Skrot takes the -1 position argument that the key column takes in other lists,
            // and neither text column here is passed a width.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "DOG_Skrot", -1, true);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "DOG_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // DOG_Skrot is searched even though it is built with -1 as its position, next to
            // DOG_Nazwa at 0.
            listaKolumn.AddRange(new string[] { "DOG_Skrot", "DOG_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Jednostki miary
        /// <summary>
        /// Metoda do wypełniania danymi jednostek miary list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneJednostkamiMiary(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "JEM_Nazwa";
            lista.Properties.ValueMember = "JEM_ID";
            // The popup is exactly as wide as the editor at the time of the call.
            lista.Properties.PopupFormMinSize = new Size(lista.Width, 220);
            // Example: an editor 150 wide gives a popup of 150 by 220; changing the editor's width
            // afterwards leaves the popup size as set here.
            lista.Properties.PopupFormSize = new Size(lista.Width, 220);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            // JEM_ID is built as the key column; JEM_Nazwa is the only field at position 0 and the
            // only one in the search list.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("JEM_ID", "JEM_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "JEM_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "JEM_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Kasy Księgowe
        /// <summary>
        /// Metoda do wypełniania danymi kas list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneKasami(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // SSP_ID is stored and SSP_Nazwa shown; the source may be any non-null object.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "SSP_Nazwa";
            lista.Properties.ValueMember = "SSP_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("SSP_ID", "SSP_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "SSP_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // The search list names SSP_Nr and SSP_Skrot, which have no columns in this view; only
            // SSP_Nazwa is both built and searched.
            listaKolumn.AddRange(new string[] { "SSP_Nr", "SSP_Skrot", "SSP_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Kontrahenci
        /// <summary>
        /// Metoda do wypełniania danymi kontrahentów list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneKontrahentami(GridLookUpEditLista lista, BindingSource dataSource,bool CzyPokazywacKod)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // Binds contacts with KON_ID as the stored value and KON_Nazwa as the shown text.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "KON_Nazwa";
            lista.Properties.ValueMember = "KON_ID";
            // 600 by 500 is the largest popup size in this class, shared with the delivery variant
            // of the contact list below.
            lista.Properties.PopupFormMinSize = new Size(600, 500);
            lista.Properties.PopupFormSize = new Size(600, 500);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            // KON_ID is built with -1 as its position argument whatever CzyPokazywacKod is, so the
            // switch moves only the contact columns that follow.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("KON_ID", "KON_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            // Running position counter shared by the contact columns; its start depends on whether
            // the code column takes slot 0.
            int indeks = 0;
            // Post-increment hands out consecutive positions. With CzyPokazywacKod true: Skrót 0,
            // Nazwa 1, NIP 2, Miasto 3. With false: Skrót gets -2, and Nazwa, NIP and Miasto get
            // 0, 1 and 2.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "KON_Skrot", CzyPokazywacKod ? indeks++ : -2, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            // The column captioned Nazwa is bound to KON_OpisDoWyszukiwania, while DisplayMember
            // is KON_Nazwa, so the text of a popup row and the editor's text after choosing it can
            // differ.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "KON_OpisDoWyszukiwania", indeks++, true, 120);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("NIP"), "KON_NIP", indeks++, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miasto"), "KON_Miasto", indeks++, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            // The counter is spent by now: with CzyPokazywacKod true indeks ends at 4, with false
            // at 3, and it is not used again.
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // The search columns follow the same switch, so the short code is searched only when
            // its column is shown.
            if (CzyPokazywacKod)
            {
                listaKolumn.AddRange(new string[] { "KON_Skrot", "KON_OpisDoWyszukiwania", "KON_NIP", "KON_Miasto" });
            }
            else
            {
                listaKolumn.AddRange(new string[] { "KON_OpisDoWyszukiwania", "KON_NIP", "KON_Miasto" });
            }
            // The filter object receives four or three names depending on the switch; KON_Nazwa,
            // the displayed field, is in neither list.
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Delivery variant: the shown text is KON_OpisDoWyszukiwania instead of the plain name,
        /// and the stored value is still KON_ID.
        /// </summary>
        public static void WypelnijDaneKontrahentamiDoDeliverki(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "KON_OpisDoWyszukiwania";
            lista.Properties.ValueMember = "KON_ID";
            // The same fixed 600 by 500 popup as the main contact list.
            lista.Properties.PopupFormMinSize = new Size(600, 500);
            lista.Properties.PopupFormSize = new Size(600, 500);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("KON_ID", "KON_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            // KON_Skrot is at position 0 and KON_OpisDoWyszukiwania at 1; the full-name,
            // KON_Nazwa, NIP and Miasto columns are all passed -1.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "KON_Skrot", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię i nazwisko"), "KON_ImieiNazwisko", -1, true, 100);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "KON_Nazwa", -1, true, 120);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("NIP"), "KON_NIP", -1, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miasto"), "KON_Miasto", -1, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            // The caption is the field name itself passed through NapisyKontrolek.Napis, and this
            // column, bound to the display field, sits at position 1 after the short code.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("KON_OpisDoWyszukiwania"), "KON_OpisDoWyszukiwania", 1, true, 90);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // KON_Miasto is built as a column but left out of the search list, while
            // KON_ImieiNazwisko and KON_Nazwa, both built with -1, are in it.
            listaKolumn.AddRange(new string[] { "KON_Skrot", "KON_ImieiNazwisko", "KON_Nazwa", "KON_NIP", "KON_OpisDoWyszukiwania" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion




        /// <summary>
        /// Configures a list over MAG_ fields, storing MAG_ID and showing MAG_Nazwa; unlike the
        /// throwing methods it checks only the editor, not the source.
        /// </summary>
        public static void WypelnijDaneMagazynami(GridLookUpEditLista lista, object zrodloDanych)
        {
            // Unlike most fillers here, a missing editor is ignored rather than rejected, and a
            // null data source is accepted and bound as is.
            if (lista == null)
                return;

            // Because zrodloDanych is bound without a check, a null source leaves the editor with
            // its members and view set but with no rows to choose from.
            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "MAG_Nazwa";
            lista.Properties.ValueMember = "MAG_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            // The key column here gets the caption ID through NapisyKontrolek.Napis, not the raw
            // field name that most throwing methods use for their key.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "MAG_ID",-1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "MAG_Nazwa",0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // MAG_Nr and MAG_Skrot are named for search without columns in this view, and MAG_ID
            // is built but not searched.
            listaKolumn.AddRange(new string[] { "MAG_Nr", "MAG_Skrot", "MAG_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Same shape as the MAG_ list over LOK_ fields: LOK_ID stored, LOK_Nazwa shown, a null
        /// editor ignored.
        /// </summary>
        public static void WypelnijDaneLokalami(GridLookUpEditLista lista, object zrodloDanych)
        {
            // A null editor returns silently, and a null source is bound without a check.
            if (lista == null)
                return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "LOK_Nazwa";
            lista.Properties.ValueMember = "LOK_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "LOK_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "LOK_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // Search fields LOK_Nr, LOK_Skrot and LOK_Nazwa; of these only LOK_Nazwa has a column
            // in the view.
            listaKolumn.AddRange(new string[] { "LOK_Nr", "LOK_Skrot", "LOK_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #region Moce Uprawnien
        /// <summary>
        /// Metoda do wypełniania danymi mocy uprawnień list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneMocamiUprawnien(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // No search-column list is built for this editor, unlike the other fillers.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "OMU_Nazwa";
            lista.Properties.ValueMember = "OMU_ID";
            // 125 is the lowest fixed popup height in this class; the width of 250 does not follow
            // the editor.
            lista.Properties.PopupFormMinSize = new Size(250, 125);
            lista.Properties.PopupFormSize = new Size(250, 125);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("OMU_ID", "OMU_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            // OMU_Nazwa, the displayed field, is the only column at position 0 and is given width
            // 50.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "OMU_Nazwa", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            // Typed input and Contains matching are still set, even though no
            // CustomRepositoryFilter is created for this editor.
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion
        #region Operatorzy
        /// <summary>
        /// Metoda do wypełniania danymi operatorów list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneOperatorami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            lista.Properties.DataSource = dataSource;
            // The login is both the shown text and the stored value, so logins must be distinct
            // for a selection to map back to one operator.
            lista.Properties.DisplayMember = "OPR_Login";
            lista.Properties.ValueMember = "OPR_Login";
            // The two sizes are set in the opposite order to the other methods, but both get the
            // same 400 by 300, so they end up equal.
            lista.Properties.PopupFormSize = new Size(400, 300);
            lista.Properties.PopupFormMinSize = new Size(400, 300);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            dataLookUpGridView1.OptionsView.ShowAutoFilterRow = true;
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Login"), "OPR_Login", 0, true, 70);
            // The popup lists operators sorted by login ascending.
            column.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            dataLookUpGridView1.Columns.Add(column);
            // OPR_Imie is passed 0 as its position argument, the same as OPR_Login, and
            // OPR_Nazwisko gets 1.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię"), "OPR_Imie", 0, true, 130);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwisko"), "OPR_Nazwisko", 1, true, 130);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // All three built fields are in the search list, so an operator can be looked up by
            // login or by either name field.
            listaKolumn.AddRange(new string[] { "OPR_Login", "OPR_Imie", "OPR_Nazwisko" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion
        #region Receptury
        /// <summary>
        /// Metoda do wypełniania danymi receptur list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneRecepturami(GridLookUpEditLista lista, DataTable dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException("Brak podanego argumentu listy bądź żródła danych");

            // This overload binds a DataTable directly rather than a BindingSource.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "REN_Nazwa";
            lista.Properties.ValueMember = "REN_ID";
            // 320 wide, 230 high: the explicit widths 80, 150 and 90 set on the three visible
            // columns below add up to 320.
            lista.Properties.PopupFormMinSize = new Size(320, 230);
            lista.Properties.PopupFormSize = new Size(320, 230);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("REN_ID", "REN_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "REN_Skrot", 0, true);
            // The width is set after building because this builder overload takes no width
            // argument.
            column.Width = 80;
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "REN_Nazwa", 1, true);
            column.Width = 150;
            dataLookUpGridView1.Columns.Add(column);
            // The only call to BudujKolumneZaznaczenie in this class; like the text columns here,
            // it gets its width of 90 after it is built.
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Domyślna"), "REN_CzyDomyslna", 2, true);
            column.Width = 90;
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // REN_CzyDomyslna and REN_ID are left out of the search list; only the code and the
            // name are given.
            listaKolumn.AddRange(new string[] { "REN_Skrot", "REN_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion

        #region Rodzaje Dokumentów
        /// <summary>
        /// Metoda do wypełniania danymi rodzajów dokumentów list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneRodzajamiDokumentowKB(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // DOR_Skrot, the short code, is what the editor shows, while DOR_ID is stored.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "DOR_Skrot";
            lista.Properties.ValueMember = "DOR_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 150);
            lista.Properties.PopupFormSize = new Size(230, 150);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("DOR_ID", "DOR_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "DOR_Skrot", 0, true, 70);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "DOR_Nazwa", 1, true, 160);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "DOR_Skrot", "DOR_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }


        /// <summary>
        /// Metoda do wypełniania danymi rodzajów dokumentów powiązanych list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneRodzajamiDokumentowPowiazanych(GridLookUpEditLista lista, BindingSource dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // Configured identically to the KB list above: same fields, sizes, columns and search
            // list, so a change meant for both has to be made in both.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "DOR_Skrot";
            lista.Properties.ValueMember = "DOR_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 150);
            lista.Properties.PopupFormSize = new Size(230, 150);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("DOR_ID", "DOR_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "DOR_Skrot", 0, true, 70);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "DOR_Nazwa", 1, true, 160);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "DOR_Skrot", "DOR_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        #endregion

        #region Waluty
        /// <summary>
        /// Metoda do wypełniania danymi walut list rozwijalnych
        /// </summary>
        /// <param name="lista">Lista do wypełnienia</param>
        /// <param name="dataSource">Zródło danych</param>
        public static void WypelnijDaneWalutami(GridLookUpEditLista lista, object dataSource)
        {
            //sprawdzanie czy podano listę aby uniknąc błędu wyskakującego na kontrolę
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            // No popup size is set here, so the popup keeps the control's own size settings.
            lista.Properties.DataSource = dataSource;
            // WAL_Skrot, the short code, is shown and WAL_ID stored; the source may be any
            // non-null object.
            lista.Properties.DisplayMember = "WAL_Skrot";
            lista.Properties.ValueMember = "WAL_ID";

            // No filter row and no column widths are given; WAL_Skrot and WAL_Nazwa take positions
            // 0 and 1 after the key.
            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("WAL_ID", "WAL_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "WAL_Skrot", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "WAL_Nazwa", 1, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            // The short code and name are searched; WAL_ID is not.
            List<string> listaKolumn = new List<string>();
            listaKolumn.AddRange(new string[] { "WAL_Skrot", "WAL_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion
        #region Grupy Żywieniowe

        /// <summary>
        /// Configures a ZGZ_ list with ZGZ_ID stored, ZGZ_Nazwa shown and a fixed 350 by 250 popup;
        /// a null editor or source throws ArgumentException.
        /// </summary>
        public static void WypelnijGrupamiZywieniowymi(GridLookUpEditLista lista, BindingSource dataSource)
        {
            // The same check as the other BindingSource methods, so the caller must have a source
            // ready before configuring the editor.
            if (lista == null || dataSource == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));

            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "ZGZ_Nazwa";
            lista.Properties.ValueMember = "ZGZ_ID";
            // 350 by 250 is used by no other method in this class.
            lista.Properties.PopupFormMinSize = new Size(350, 250);
            lista.Properties.PopupFormSize = new Size(350, 250);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna("ZGZ_ID", "ZGZ_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "ZGZ_Skrot", 0, true, 50);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "ZGZ_Nazwa", 1, true, 100);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // Both built text columns are searched; ZGZ_ID is not.
            listaKolumn.AddRange(new string[] { "ZGZ_Skrot", "ZGZ_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        #endregion

        /// <summary>
        /// An SSG_ list with the quiet null handling of the MAG_ list: SSG_ID stored, SSG_Nazwa
        /// shown, a null editor ignored and a null source bound as is.
        /// </summary>
        public static void WypelnijDaneGrupamiStanowiskSprzedazy(GridLookUpEditLista lista, object zrodloDanych)
        {
            // A null editor returns silently, and a null source is bound without a check.
            if (lista == null)
                return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "SSG_Nazwa";
            lista.Properties.ValueMember = "SSG_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "SSG_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "SSG_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // SSG_Nr and SSG_Skrot are named for search though only SSG_Nazwa has a column.
            listaKolumn.AddRange(new string[] { "SSG_Nr", "SSG_Skrot", "SSG_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        #region Kategorie
        /// <summary>
        /// A KAT_ list on the same pattern: KAT_ID stored, KAT_Nazwa shown, a null editor ignored.
        /// </summary>
        public static void WypelnijDaneKategoriami(GridLookUpEditLista lista, object zrodloDanych)
        {
            // A null editor returns silently, and a null source is bound without a check.
            if (lista == null)
                return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "KAT_Nazwa";
            lista.Properties.ValueMember = "KAT_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "KAT_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "KAT_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // KAT_Nr and KAT_Skrot are named for search without columns in this view.
            listaKolumn.AddRange(new string[] { "KAT_Nr", "KAT_Skrot", "KAT_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }
        #endregion
        #region Grupy Kontrahentów

        /// <summary>
        /// A KOG_ list on the same pattern: KOG_ID stored, KOG_Nazwa shown, a null editor ignored.
        /// </summary>
        public static void WypelnijDaneGrupamiKontrahentow(GridLookUpEditLista lista, object zrodloDanych)
        {
            // A null editor returns silently, and a null source is bound without a check.
            if (lista == null)
                return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "KOG_Nazwa";
            lista.Properties.ValueMember = "KOG_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista dataLookUpGridView1 = new GridViewLista();
            GridColumn column;
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "KOG_ID", -1, true, NumericMask.Calkowita, 0);
            dataLookUpGridView1.Columns.Add(column);
            column = ZALTARENGrid.BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "KOG_Nazwa", 0, true);
            dataLookUpGridView1.Columns.Add(column);
            lista.Properties.View = dataLookUpGridView1;

            List<string> listaKolumn = new List<string>();
            // KOG_Skrot is searched but has no column; unlike the MAG_, LOK_, SSG_ and KAT_ lists,
            // no _Nr field is in this search list.
            listaKolumn.AddRange(new string[] { "KOG_Skrot", "KOG_Nazwa" });
            CustomRepositoryFilter repoFilter = new ZALTARENGrid.CustomRepositoryFilter(lista, listaKolumn);

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.Contains;

            lista.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
        }

        #endregion
    }
}
