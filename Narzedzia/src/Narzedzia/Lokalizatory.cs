/*
 * Supplies Polish interface texts to DevExpress editors and bars by overriding their localizers'
 * lookup methods. Lokalizatory covers editor, message box and text menu strings. BarLokalizator
 * covers toolbar customization strings and also supplies its own customization control. Each
 * listed identifier maps to a fixed Polish phrase passed through Napisy.Napis. Any identifier not
 * listed falls back to the library's default text plus a bracketed tag with the numeric
 * identifier, so untranslated strings still show readable text and reveal which identifier they
 * came from.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars;

namespace Narzedzia
{
	public class Lokalizatory : Localizer
	{
		/// <summary>
		/// Called for each built-in editor text identifier; listed identifiers get a Polish phrase
		/// and all others take the default branch.
		/// </summary>
		public override string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.InvalidValueText: return Napisy.Napis("Niepoprawna wartość");
				case StringId.DateEditToday: return Napisy.Napis("Dzisiaj");
				case StringId.OK: return Napisy.Napis("Zatwierdź");
				case StringId.Cancel: return Napisy.Napis("Anuluj");
				// The {0} and {1} placeholders must be kept in the returned text, because the
				// navigator fills them with the current record number and the record count.
				case StringId.NavigatorTextStringFormat: return Napisy.Napis("Rekord {0} z {1}");								// (21L)
				case StringId.LookUpEditValueIsNull: return Napisy.Napis("Wartość nieprzypisana");								// (35L)
				case StringId.ColorTabCustom: return Napisy.Napis("Niestandardowe");										// (44L)
				case StringId.ColorTabWeb: return Napisy.Napis("Webowe");												// (45L)
				case StringId.ColorTabSystem: return Napisy.Napis("Systemowe");											// (46L)
				case StringId.XtraMessageBoxOkButtonText: return Napisy.Napis("Zatwierdź");
				case StringId.XtraMessageBoxCancelButtonText: return Napisy.Napis("Anuluj");
				case StringId.XtraMessageBoxYesButtonText: return Napisy.Napis("Tak");									// (61L)
				case StringId.XtraMessageBoxNoButtonText: return Napisy.Napis("Nie");										// (62L)
				case StringId.XtraMessageBoxAbortButtonText: return Napisy.Napis("Przerwij");								// (63L)
				case StringId.XtraMessageBoxRetryButtonText: return Napisy.Napis("Ponów");									// (64L)
				case StringId.XtraMessageBoxIgnoreButtonText: return Napisy.Napis("Ignoruj");								// (65L)
				case StringId.TextEditMenuUndo: return Napisy.Napis("Cofnij");											// (66L)
				case StringId.TextEditMenuCut: return Napisy.Napis("Wytnij");											// (67L)
				case StringId.TextEditMenuCopy: return Napisy.Napis("Kopiuj");											// (68L)
				case StringId.TextEditMenuPaste: return Napisy.Napis("Wklej");											// (69L)
				case StringId.TextEditMenuDelete: return Napisy.Napis("Usuń");											// (70L)
				case StringId.TextEditMenuSelectAll: return Napisy.Napis("Wybierz wszystko");							// (71L)
				case StringId.FilterShowAll: return Napisy.Napis("Pokaż wszystko");										// (72L)

				// For an identifier whose numeric value is 5, the result is the library's default
				// string followed by [L5].
				default: return base.GetLocalizedString(id) + "[L" + ((int)id).ToString() + "]";
			}


		}

	}

	public class BarLokalizator : BarLocalizer
	{
		/// <summary>
		/// Makes the bar localizer build MyCustomizationControl instead of the library's own
		/// customization control.
		/// </summary>
		protected override CustomizationControl CreateCustomizationControl()
		{
			return new MyCustomizationControl();
		}

		public override string GetLocalizedString(BarString str)
		{
			switch (str)
			{
				case BarString.None: return Napisy.Napis("----");
				case BarString.AddOrRemove: return Napisy.Napis("Dodaj lub usuń przyciski");							// 2L
				case BarString.ResetBar: return Napisy.Napis("Czy na pewno przywrócić domyślne ustawienia.");	// 3L
				case BarString.ResetBarCaption: return Napisy.Napis("Resetowanie dostosowania");	// 4L
				case BarString.ResetButton: return Napisy.Napis("Resetuj pasek narzędzi.");	// 5L
				// The ellipsis is appended after the lookup, so the phrase passed to Napisy.Napis
				// is Dostosuj without the dots.
				case BarString.CustomizeButton: return Napisy.Napis("Dostosuj") + "...";										// 6L
				case BarString.ToolbarNameCaption: return Napisy.Napis("Nazwa paska narzędzi");						// 8L
				case BarString.NewToolbarCaption: return Napisy.Napis("Nowy pasek narzędzi");					// 9L
				case BarString.RenameToolbarCaption: return Napisy.Napis("Zmiana nazwy paska narzędzi");			// 11L
				case BarString.CustomizeWindowCaption: return Napisy.Napis("Dostosowywanie");									// 12L
				case BarString.MenuAnimationSystem: return Napisy.Napis("domyślnie");									// 13L
				case BarString.MenuAnimationNone: return Napisy.Napis("brak");											// 14L
				case BarString.MenuAnimationSlide: return Napisy.Napis("slajdy");										// 15L
				case BarString.MenuAnimationFade: return Napisy.Napis("cienie");										// 16L
				case BarString.MenuAnimationUnfold: return Napisy.Napis("rozwijanie");									// 17L
				case BarString.MenuAnimationRandom: return Napisy.Napis("losowe");										// 18L
				case BarString.Name: return Napisy.Napis("Podaj nazwę nowego pasek narzędzi.");							// 30L
				case BarString.NameMenu: return Napisy.Napis("Podaj nazwę nowego menu.");									// 31L
				case BarString.NameStatusBar: return Napisy.Napis("Podaj nazwę nowego pasek statusu.");						// 32L
				// This uses the same fallback as the editor localizer, but the tag starts with BL,
				// so bar and editor strings that share a numeric value can be told apart.
				default: return base.GetLocalizedString(str) + "[BL" + ((int)str).ToString() + "]";
			}


		}




	}

}
