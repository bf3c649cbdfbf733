using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki.ZALTARENGrid.Enumeratory;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Podstawowe repozytoria (edytory kolumn) i widoki list, z których budują
    /// BudowniczyKolumn i BudowniczyRepozytoriumZALTAREN.
    /// </summary>
    public static class BudowniczyRepozytorium
    {
        /// <summary>
        /// Lista wyboru pokazująca poleNazwy i zwracająca poleWartosci. Opcjonalna lista ma drugi
        /// przycisk (indeks 1), który zeruje wybór (HandlerRepositoryDeleteItemButtonClick).
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumPodstawowe(string nazwa, string poleNazwy, string poleWartosci, bool opcjonalna = false)
        {
            RepositoryItemGridLookUpEditLista rep = new RepositoryItemGridLookUpEditLista();
            rep.Name = nazwa;
            rep.DisplayMember = poleNazwy;
            rep.ValueMember = poleWartosci;
            rep.NullText = string.Empty;
            rep.TextEditStyle = TextEditStyles.Standard;
            rep.PopupFilterMode = PopupFilterMode.Contains;
            rep.ImmediatePopup = true;
            rep.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            if (opcjonalna)
            {
                rep.AllowNullInput = DefaultBoolean.True;
                rep.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                rep.ButtonClick += new ButtonPressedEventHandler(BudowniczyRepozytoriumZALTAREN.HandlerRepositoryDeleteItemButtonClick);
            }
            return rep;
        }

        /// <summary>
        /// Widok listy w rozwijanym oknie: zaznacza cały wiersz, bez panelu grupowania;
        /// czyFiltr włącza wiersz filtra nad listą.
        /// </summary>
        public static GridViewLista BudujPodstawowyWidokRepozytorium(bool czyFiltr)
        {
            GridViewLista widok = new GridViewLista();
            widok.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            widok.OptionsSelection.EnableAppearanceFocusedCell = false;
            widok.OptionsView.ShowGroupPanel = false;
            widok.OptionsView.ShowAutoFilterRow = czyFiltr;
            return widok;
        }

        /// <summary>
        /// Pole liczbowe z maską wg rodzaju i liczby miejsc po przecinku, np. (AnyValue, 2) daje
        /// "n2", (Currency, 2) daje "c2", (OnlyPositive, 2) daje "#,##0.00".
        /// </summary>
        public static RepositoryItemTextEdit BudujRepozytoriumNumeryczne(NumericMask maska, int precyzja, bool czyNull = false)
        {
            RepositoryItemTextEdit rep = new RepositoryItemTextEdit();
            string strMaska;
            switch (maska)
            {
                case NumericMask.OnlyPositive:
                    strMaska = precyzja > 0 ? "#,##0." + new string('0', precyzja) : "#,##0";
                    break;
                case NumericMask.TylkoDodatnieBezPokazywaniaZer:
                    strMaska = precyzja > 0 ? "#,##0." + new string('#', precyzja) : "#,##0";
                    break;
                case NumericMask.Currency:
                case NumericMask.PieniezneWalutowe:
                    strMaska = "c" + precyzja;
                    break;
                default:
                    strMaska = "n" + precyzja;
                    break;
            }
            rep.Mask.MaskType = MaskType.Numeric;
            rep.Mask.EditMask = strMaska;
            rep.AllowNullInput = czyNull ? DefaultBoolean.True : DefaultBoolean.False;
            return rep;
        }

        /// <summary>
        /// Wielowierszowe pole tekstowe.
        /// </summary>
        public static RepositoryItemMemoEdit BudujRepozytoriumRichText()
        {
            RepositoryItemMemoEdit rep = new RepositoryItemMemoEdit();
            rep.WordWrap = true;
            return rep;
        }

        /// <summary>
        /// Sam przycisk danego rodzaju (bez pola tekstowego); kliknięcie woła handler.
        /// </summary>
        public static RepositoryItemButtonEdit BudujRepozytoriumPrzycisku(EventHandler handler, ButtonPredefines rodzaj)
        {
            RepositoryItemButtonEdit rep = new RepositoryItemButtonEdit();
            rep.TextEditStyle = TextEditStyles.HideTextEditor;
            rep.Buttons.Add(new EditorButton(rodzaj));
            if (handler != null)
            {
                rep.ButtonClick += new ButtonPressedEventHandler(handler);
            }
            return rep;
        }
    }
}
