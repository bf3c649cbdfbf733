/*
 * Shows a tickable list of rows from the ListaWartosci table, each with ID, OpisPola, CzyWybrany
 * and IDNadrzedny. Callers fill the dataset, may narrow it with UstawFiltrowanie, set ticks with
 * ZaznaczWybrane or ZaznaczWszystkie, and read the choice back as a list, a quoted ID string or
 * names. When no row is ticked, WybraneIDLista, WybraneID and WybraneNazwy treat every row as
 * chosen. A list linked by WskazNadrzedny copies ticks from its parent's matching rows whenever
 * the parent raises ZmianaWartosci, then raises its own, so chains of lists cascade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zestawienia.DataSety;
using Narzedzia;

namespace DanePobrane
{
	public partial class ListaWyboruBazowa : UserControl
	{
		/// <summary>
		/// Toggle state for tick-all/clear-all: false means the next toggle ticks every visible
		/// row.
		/// </summary>
		bool Zaznaczenie = false;
		/// <summary>
		/// Parent list whose ticks drive this one; null leaves the list independent.
		/// </summary>
		ListaWyboruBazowa Nadrzedny = null;

		public string Naglowek
		{
			get
			{
				return colOpisPola.Caption;
			}
			set
			{
				colOpisPola.Caption = value;
			}
		}

		/// <summary>
		/// Zawężenie listy wyboru do wierszy o wskazanych ID
		/// </summary>
		/// <param name="ListaWybranych">Lista ID wierszy, które mają pozostać na liście</param>
		public void UstawFiltrowanie(params int[] ListaWybranych)
		{
			// Kept rows are copied into a new table and then swapped in, since rows cannot be
			// removed while Rows is being enumerated; an empty argument empties the list, and
			// duplicate IDs still add a row once because of the break.
			DSProsteWyswietlanieCombo.ListaWartosciDataTable ListaWartosciWspolna = new DSProsteWyswietlanieCombo.ListaWartosciDataTable();

			foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiesz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
			{
				//Jeśli ID jest w tablicy wybranych, to skopiuj do wspólnej
				for (int i = 0; i < ListaWybranych.Length; i++)
				{
					if (Wiesz1.ID == ListaWybranych[i])
					{
						ListaWartosciWspolna.AddListaWartosciRow(Wiesz1.ID, Wiesz1.OpisPola, Wiesz1.CzyWybrany, Wiesz1.IDNadrzedny);
						break;
					}
				}
			}

			dSProsteWyswietlanieCombo.ListaWartosci.Clear();
			dSProsteWyswietlanieCombo.ListaWartosci.Merge(ListaWartosciWspolna);
		}

		public void ZaznaczWybrane(string ListaWybranychID)
		{
			// Quotes are stripped so WybraneID or TylkoWybraneID output can be fed back in:
			// "'3S7S'" with separator S splits into "3", "7" and "", and the empty part fails
			// TryParse and is skipped.
			List<int> ListaWybranych = new List<int>();

			//Konwersja ciągu ID na listę
			string[] tID = ListaWybranychID.Replace("'", "").Split(DaneStale.Separator);
			int Liczba = 0;
			foreach (string TID1 in tID)
			{
				if (int.TryParse(TID1, out Liczba))
				{
					ListaWybranych.Add(Liczba);
				}
			}

			//Właściwe zaznaczanie
			foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
			{
				// This overload also clears every row not listed.
				if (ListaWybranych.Contains(Wiersz1.ID))
				{
					Wiersz1.CzyWybrany = true;
				}
				else
				{
					Wiersz1.CzyWybrany = false;
				}
			}
		}

		public void ZaznaczWybrane(List<int> ListaWybranych)
		{
			foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
			{
				// Unlike the string overload, this one only adds ticks; rows already ticked stay
				// ticked.
				if (ListaWybranych.Contains(Wiersz1.ID))
				{
					Wiersz1.CzyWybrany = true;
				}
			}
		}

		public void ZaznaczWszystkie()
		{
			foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
			{
				Wiersz1.CzyWybrany = true;
			}
		}
		
		public bool CzyCosWybrali
		{
			// Counts ticked rows with DataTable.Compute; true when at least one row is ticked.
			get
			{
				//Uwaga! Bez filtrowania dodatkowego, wymaga jednego wybranego
				if (Convert.ToInt32(dSProsteWyswietlanieCombo.ListaWartosci.Compute("Count(ID)", "CzyWybrany=true")) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public List<int> WybraneIDLista
		{
			get
			{
				List<int> Lista = new List<int>();

				//Uwaga! Bez filtrowania dodatkowego, wymaga jednego wybranego
				bool CzyCosWybralili = CzyCosWybrali;
				foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
				{
					// With nothing ticked every row's ID is returned.
					if (Wiersz1.CzyWybrany || !CzyCosWybralili)
					{
						Lista.Add(Wiersz1.ID);
					}
				}

				return Lista;
			}
		}

		public string WybraneID
		{
			get
			{
				// Each ID is followed by the separator and the whole is wrapped in quotes: ticks
				// on 3 and 7 give "'3S7S'"; nothing ticked lists every ID; an empty table gives
				// "''".
				string _WybraneID = "'";
				bool CzyCosWybralili = false;

				if (Convert.ToInt32(dSProsteWyswietlanieCombo.ListaWartosci.Compute("Count(ID)", "CzyWybrany=true")) > 0)
				{
					CzyCosWybralili = true;
				}
				else
				{
					CzyCosWybralili = false;
				}

				foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
				{
					if (Wiersz1.CzyWybrany || !CzyCosWybralili)
					{
						_WybraneID = _WybraneID + Wiersz1.ID.ToString().Trim() + DaneStale.Separator;
					}
				}
				_WybraneID = _WybraneID + "'";

				return _WybraneID;
			}
		}

		/// <summary>
		/// Zwraca zestaw wybranych ID do filtrowania po zaznaczeniach
		/// </summary>
		public string TylkoWybraneID
		{
			get
			{
				// Unlike WybraneID, nothing ticked gives "''" here rather than every ID.
				string _WybraneID = "'";

				foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
				{
					if (Wiersz1.CzyWybrany)
					{
						_WybraneID = _WybraneID + Wiersz1.ID.ToString().Trim() + DaneStale.Separator;
					}
				}
				_WybraneID = _WybraneID + "'";

				return _WybraneID;
			}
		}

		public string WybraneNazwy
		{
			get
			{
				string _WybraneNazwy = string.Empty;
				bool CzyCosWybralili = false;

				if (Narzedzia.WalkaZNullami.Int2Int(dSProsteWyswietlanieCombo.ListaWartosci.Compute("Count(ID)", "CzyWybrany=true")) > 0)
				{
					CzyCosWybralili = true;
				}
				else
				{
					// With no ticks a localised text is returned instead of the names.
					return Napisy.Napis("Wybrano wszystkie");
				}

				foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
				{
					if (Wiersz1.CzyWybrany || !CzyCosWybralili)
					{
						// Each name is followed by ';', so ticks on "A" and "B" give "A;B;".
						_WybraneNazwy = _WybraneNazwy + Wiersz1.OpisPola.ToString().Trim() + ";";
					}
				}

				return _WybraneNazwy; ;
			}
		}

		public ListaWyboruBazowa()
		{
			InitializeComponent();

			// These override the designer captions, with the name caption localised through
			// Napisy.
			colCzyWybrany.Caption = " ";
			colOpisPola.Caption = Napisy.Napis("Nazwa");
			Widok.Images = ListaObrazkow;
			// Index 0 matches Zaznaczenie being false; the toggle switches it to 1 and back.
			colCzyWybrany.ImageIndex = 0;
			colCzyWybrany.ImageAlignment = StringAlignment.Center;
		}

		public void WskazNadrzedny(ListaWyboruBazowa pNadrzedny)
		{
			Nadrzedny = pNadrzedny;
			if (Nadrzedny != null)
			{
				Nadrzedny.ZmianaWartosci += new EventHandler(ZmianaWartosciObsluga);
			}
		}

		#region Events - Handling

		/// <summary>
		/// Zakończenie trwania wyboru
		/// </summary>
		public event EventHandler ZmianaWartosci;

		private void btnZaznacz_Click(object sender, EventArgs e)
		{
			// Only rows the view currently shows (after the auto-filter row) are changed, so
			// filtered-out rows keep their ticks.
			if (Zaznaczenie == false)
			{
				for (int i = 0; i < Widok.RowCount; i++)
				{
					((DataRowView)Widok.GetRow(i)).Row["CzyWybrany"] = true;
				}
				Zaznaczenie = true;
				colCzyWybrany.ImageIndex = 1;
			}
			else
			{
				for (int i = 0; i < Widok.RowCount; i++)
				{
					((DataRowView)Widok.GetRow(i)).Row["CzyWybrany"] = false;
				}
				Zaznaczenie = false;
				colCzyWybrany.ImageIndex = 0;
			}

			if (ZmianaWartosci != null)
			{
				ZmianaWartosci(this, EventArgs.Empty);
			}
		}

		#endregion

		public void ZmianaWartosciObsluga(object sender, EventArgs e)
		{
			if (Nadrzedny != null)
			{
				DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz = null;

				foreach (DSProsteWyswietlanieCombo.ListaWartosciRow Wiersz1 in dSProsteWyswietlanieCombo.ListaWartosci.Rows)
				{
					// Looks up the parent row whose ID equals this row's IDNadrzedny; rows with no
					// match keep their tick.
					Wiersz = Nadrzedny.dSProsteWyswietlanieCombo.ListaWartosci.FindByID(Wiersz1.IDNadrzedny);
					if (Wiersz != null)
					{
						Wiersz1.CzyWybrany = Wiersz.CzyWybrany;
					}
				}
			}

			// Raised even without a parent, so lists depending on this one update too.
			if (ZmianaWartosci != null)
			{
				ZmianaWartosci(this, EventArgs.Empty);
			}
		}

		private void Widok_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// The new value is written to the row while still being edited, so listeners see it at
			// once; the range check skips negative handles such as the auto-filter row.
			if (e.RowHandle < Widok.RowCount && e.RowHandle >= 0)
			{
				((DataRowView)Widok.GetRow(e.RowHandle)).Row["CzyWybrany"] = Convert.ToBoolean(e.Value);
			}
			
			if (ZmianaWartosci != null)
			{
				ZmianaWartosci(this, EventArgs.Empty);
			}
		}

		private void Widok_EndSorting(object sender, EventArgs e)
		{
		}

		private void Widok_StartSorting(object sender, EventArgs e)
		{
			//Ustawienie domyślne na odczyt - i tak sortowanie by nie działało na widocznym + nie zadziała odczyt po zakończeniu wyboru czyli zanik ilości wyswietlanych pól
			if (colCzyWybrany.SortOrder == DevExpress.Data.ColumnSortOrder.None)
			{
				// Sorting by any other column goes ahead normally.
				return;
			}
			try
			{
				// A click on the tick column header is turned into the select-all/clear-all toggle instead of a sort.
				colCzyWybrany.SortOrder = DevExpress.Data.ColumnSortOrder.None;
			}
			catch { };
			// A sort request on the tick column becomes the tick-all/clear-all toggle.
			btnZaznacz_Click(sender, e);
		}
	}
}
