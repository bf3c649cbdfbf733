/*
 * Static factory for DevExpress GridColumn objects. Every builder except BudujKolumneCzasuSmallint
 * starts from BudujKolumnePodstawowa, which sets caption, bound field, name, position, visibility,
 * edit and read-only flags and centred, wrapped headers. The builder then adds an editor
 * repository item, a display format or a width on top. Overloads taking a width call the shorter
 * overload first and then set Width. Columns come back detached, and the caller adds them to a
 * view.
 */
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Kontrolki.ZALTARENGrid.Enumeratory;

namespace Kontrolki.ZALTARENGrid
{
    public static class BudowniczyKolumn
    {
        /// <summary>
        /// Handles the Delete button that BudujKolumneDatyZCzasem appends; index 1 is that second
        /// button, so clicks on the editor's first button are ignored here.
        /// </summary>
        static void Handler_edit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (e.Button.Index == 1) {
                // The sender is the in-cell DateEdit created from the repository item; any other
                // sender type is skipped.
                var dateEdit = sender as DateEdit;
                if (dateEdit != null) {
                    // NullDate is cleared and null input is allowed before EditValue is set, so
                    // the null written next is kept as an empty cell value.
                    dateEdit.Properties.NullDate = null;
                    dateEdit.Properties.AllowNullInput = DefaultBoolean.True;
                    dateEdit.EditValue = null;
                }
            }
        }

        /// <summary>
        /// UseMaskAsDisplayFormat makes the cell show the HH:mm mask when it is not being edited as
        /// well, e.g. 14:05.
        /// </summary>
        public static GridColumn BudujKolumneCzasu(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            var timeEdit = new RepositoryItemTimeEdit();
            timeEdit.Mask.UseMaskAsDisplayFormat = true;
            timeEdit.Mask.MaskType = MaskType.DateTime;
            timeEdit.Mask.EditMask = "HH:mm";

            df.ColumnEdit = timeEdit;

            return df;
        }

        /// <summary>
        /// This column is unbound, and its values are not read from the source directly: for
        /// poleBindowane "Start" it gets FieldName "UBStart", Tag "Start" and Name "colStart". The
        /// rest of the setup copies BudujKolumnePodstawowa, so changes to one need mirroring in the
        /// other.
        /// </summary>
        public static GridColumn BudujKolumneCzasuSmallint(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            var df = new GridColumn();
            df.Caption = naglowek;
            df.Tag = poleBindowane;
            df.FieldName = "UB" + poleBindowane;
            df.Name = string.Format("col{0}", poleBindowane);
            df.VisibleIndex = pozycja;
            // A negative pozycja hides the column; any other value shows it at that index.
            df.Visible = pozycja >= 0 ? true : false;
            df.OptionsColumn.AllowEdit = !czyTylkoDoOdczytu;
            df.OptionsColumn.AllowFocus = !czyTylkoDoOdczytu;
            df.OptionsColumn.ReadOnly = czyTylkoDoOdczytu;
            df.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            df.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Top;
            df.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            df.OptionsColumn.AllowSort = DefaultBoolean.True;
            df.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            var timeEdit = new RepositoryItemTimeEdit();
            timeEdit.Mask.UseMaskAsDisplayFormat = true;
            timeEdit.Mask.MaskType = MaskType.DateTime;
            timeEdit.Mask.EditMask = "HH:mm";
            df.ColumnEdit = timeEdit;
            return df;
        }


        /// <summary>
        /// The fixed yyyy-MM-dd pattern gives the same text in every culture, e.g. 2001-02-03.
        /// </summary>
        public static GridColumn BudujKolumneDaty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu) {
            var df = BudujKolumnePodstawowa(naglowek,poleBindowane,pozycja,czyTylkoDoOdczytu);
            df.DisplayFormat.FormatType = FormatType.DateTime;
            df.DisplayFormat.FormatString = "yyyy-MM-dd";
            return df;
        }

        /// <summary>
        /// "d" is the current culture's short date pattern, so the text varies with regional
        /// settings.
        /// </summary>
        public static GridColumn BudujKolumneDatyWOgolnymFormacie(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.DisplayFormat.FormatType = FormatType.DateTime;
            df.DisplayFormat.FormatString = "d";
            return df;
        }

        /// <summary>
        /// Width is applied after the date setup, so the width overload always matches the
        /// four-argument one apart from Width.
        /// </summary>
        public static GridColumn BudujKolumneDaty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc) {
            var df = BudujKolumneDaty(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.Width = szerokosc;
            return df;
        }

        /// <summary>
        /// Without czyMozliweUsuwanie the column keeps the grid's default editor, and only the
        /// display format is set.
        /// </summary>
        public static GridColumn BudujKolumneDatyZCzasem(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, bool czyMozliweUsuwanie) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.DisplayFormat.FormatType = FormatType.DateTime;
            df.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            
              if(czyMozliweUsuwanie){
                  var dateEdit = new RepositoryItemDateEdit();
                dateEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                dateEdit.ButtonClick += Handler_edit_ButtonClick;
                df.ColumnEdit = dateEdit;
              } 
            return df;
        }

        /// <summary>
        /// The "g" mask edits the culture's short date plus short time, and the column is always
        /// editable.
        /// </summary>
        public static GridColumn BudujKolumneDatyZEdytowanymCzasem(string naglowek, string poleBindowane, int pozycja) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, false);

            var dateEdit = new RepositoryItemDateEdit();
            dateEdit.Mask.UseMaskAsDisplayFormat = true;
            dateEdit.Mask.MaskType = MaskType.DateTime;
            dateEdit.Mask.EditMask = "g";

            df.ColumnEdit = dateEdit;

            return df;
        }

       /// <summary>
       /// Unlike the four-argument overload, this one uses a date editor with an HH:mm mask, and
       /// the column is always editable.
       /// </summary>
       public static GridColumn BudujKolumneCzasu(string naglowek, string poleBindowane, int pozycja) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja,false);

            var timeEdit = new RepositoryItemDateEdit();
            timeEdit.Mask.UseMaskAsDisplayFormat = true;
            timeEdit.Mask.MaskType = MaskType.DateTime;
            timeEdit.Mask.EditMask = "HH:mm";

            df.ColumnEdit = timeEdit;

            return df;
        }

        /// <summary>
        /// The decimal count and the display pattern both come from StaleKontrolek, so every amount
        /// column shares them.
        /// </summary>
        public static GridColumn BudujKolumneKwoty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            df.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumNumeryczne(NumericMask.Currency, StaleKontrolek.IloscCyfrDziesietnychDlaKwot);
            df.DisplayFormat.FormatType = FormatType.Numeric;
            df.DisplayFormat.FormatString = StaleKontrolek.MaskaDlaKwot;
            
            return df;
        }

        public static GridColumn BudujKolumneKwoty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc) {
            var df = BudujKolumneKwoty(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.Width = szerokosc;
            return df;
        }

        /// <summary>
        /// Delegates with p_bNullable false.
        /// </summary>
        public static GridColumn BudujKolumneNumeryczna(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, NumericMask maskaNumeryczna, int precyzja) {
            return BudujKolumneNumeryczna(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, maskaNumeryczna, precyzja, false);
        }

        /// <summary>
        /// p_bNullable is passed through to the repository item, so null handling depends on
        /// BudowniczyRepozytorium.
        /// </summary>
        public static GridColumn BudujKolumneNumeryczna(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, NumericMask maskaNumeryczna, int precyzja, bool p_bNullable)
        {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            
            df.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumNumeryczne(maskaNumeryczna, precyzja,p_bNullable);
            df.DisplayFormat.FormatType = FormatType.Numeric;
            // The pattern is built from precyzja: 2 gives "{0:N2}", so 1234.5 shows as 1,234.50
            // under an en-US culture.
            df.DisplayFormat.FormatString = "{0:N" + precyzja + "}";

            return df;
        }

        /// <summary>
        /// Goes through the non-nullable overload, so a column built with a width can't accept
        /// nulls this way.
        /// </summary>
        public static GridColumn BudujKolumneNumeryczna(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, NumericMask maska, int precyzja, int szerokosc) {
            var df = BudujKolumneNumeryczna(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, maska, precyzja);
            df.Width = szerokosc;
            return df;
        }

        /// <summary>
        /// FieldName is empty, so the column holds a button editor rather than data from the
        /// source.
        /// </summary>
        public static GridColumn BudujKolumnePrzycisku(string naglowek, int pozycja, EventHandler handler, ButtonPredefines p_btnkind, int szerokosc, bool czyOtrzymujeFokus) {
            var df = BudujKolumnePodstawowa(naglowek, string.Empty, pozycja, false);
            df.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumPrzycisku(handler, p_btnkind);
            df.Width = szerokosc;
            // MaxWidth equals Width, so the user can narrow the column but not widen it.
            df.MaxWidth = szerokosc;
            // Set after the base setup, so it replaces the base's AllowFocus, which is true
            // because the column is never read-only.
            df.OptionsColumn.AllowFocus = czyOtrzymujeFokus;
            return df;
        }

        /// <summary>
        /// No ColumnEdit is set, so the grid picks its default editor for the field's type.
        /// </summary>
        public static GridColumn BudujKolumneTekstowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu) {
            return BudujKolumnePodstawowa(naglowek,poleBindowane,pozycja,czyTylkoDoOdczytu);
        }


        public static GridColumn BudujKolumneTekstowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc) {
            var df = BudujKolumneTekstowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.Width = szerokosc;
            return df;
        }


        public static GridColumn BudujKolumneRichText(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc)
        {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.Width = szerokosc;
            // The rich-text editor is assigned after Width, but the order doesn't matter because
            // the two set separate properties.
            df.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumRichText();
            return df;
        }

        /// <summary>
        /// The caller-supplied editor is used as given; BudujKolumnePodstawowa with a repository
        /// assigns it after the base setup.
        /// </summary>
        public static GridColumn BudujKolumneTekstowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, RepositoryItem repozytorium) {
            return BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, repozytorium);
        }

        public static GridColumn BudujKolumneZaznaczenie(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            // The checkbox editor comes from BudowniczyRepozytoriumZALTAREN, not
            // BudowniczyRepozytorium like the other editors.
            df.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumZaznaczenia();
            return df;
        }

        public static GridColumn BudujKolumneZaznaczenie(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc) {
            var df = BudujKolumneZaznaczenie(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            df.Width = szerokosc;
            // Width and MaxWidth match, so the checkbox column can't be widened beyond szerokosc.
            df.MaxWidth = szerokosc;
            return df;
        }





        /// <summary>
        /// A read-only column is both non-editable and non-focusable; an editable one allows edit
        /// and focus, and every column allows sorting. Name is "col" plus the field name, e.g.
        /// "colKwota".
        /// </summary>
        static GridColumn BudujKolumnePodstawowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu) {
            var df = new GridColumn();
            df.Caption = naglowek;
            df.FieldName = poleBindowane;
            df.Name = string.Format("col{0}", poleBindowane);
            df.VisibleIndex = pozycja;
            df.Visible = pozycja >= 0 ? true : false;
            df.OptionsColumn.AllowEdit = !czyTylkoDoOdczytu;
            df.OptionsColumn.AllowFocus = !czyTylkoDoOdczytu;
            df.OptionsColumn.ReadOnly = czyTylkoDoOdczytu;
            df.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            df.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Top;
            df.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            df.OptionsColumn.AllowSort = DefaultBoolean.True;

            return df;
        }

        /// <summary>
        /// The editor is assigned after the base setup, so a null repozytorium leaves ColumnEdit
        /// null.
        /// </summary>
        static GridColumn BudujKolumnePodstawowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, RepositoryItem repozytorium) {
            var df = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu); 
            df.ColumnEdit = repozytorium;
            return df;
        }
    }
}
