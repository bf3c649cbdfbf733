/*
 * Creates the pivot fields that lay out the chart: resource rows, time columns and data fields,
 * with their captions, widths, order and formatting. ChartInterval 0 gives the room layout, with a
 * status column and, for hostel bookings, a place column. Any other value gives resource groups
 * with Hour and Interval columns. Hidden fields IDRekordu, SortOrder, KolejnoscZasobu, ZASID,
 * RZN_ID and RZL_ID carry values that the handlers read back through drill-down sources and the
 * custom sort. Column-field Tags record which SelectionResourcePlace a cell belongs to.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using Kontrolki.ChartGrid.Enums;
using Kontrolki.ChartGrid.EventArguments;
using Kontrolki.ChartGrid.CustomFieldFormatter;

#endregion

namespace Kontrolki.ChartGrid.Components
{
    public partial class ChartGrid
    {
        private void UstawienieBazoweKolumnTabeli()
        {
            // Tworzenie grupy zasobow
            _fieldRodzajZasobow = Fields.Add( "ROZ_Nazwa", PivotArea.RowArea );
            _fieldZasob = Fields.Add( "ZAS_Nazwa", PivotArea.RowArea );

            if ( CzyGrafikMiejscHotelowych )
            {
                // A configured width of 0 or less falls back to 75 pixels. The room column below
                // follows the same pattern with 100.
                _fieldRodzajZasobow.Width = m_iSzerokoscKolumnyRodzajZasobu > 0 ? m_iSzerokoscKolumnyRodzajZasobu : 75;
                _fieldRodzajZasobow.Caption = NapisyKontrolek.Napis( "Standardy" );
                // Expandable only with hostel bookings; ZwinMiejsca collapses and expands this
                // field.
                _fieldRodzajZasobow.Options.AllowExpand = ( CzyRezerwacjeHostelowe ? DefaultBoolean.True : DefaultBoolean.False );

                _fieldZasob.Caption = NapisyKontrolek.Napis( "Pokoje" );
                // Custom mode hands ordering to HandlerChartGridCustomFieldSort, which compares
                // KolejnoscZasobu while UseCustomSortOrder is on.
                _fieldZasob.SortMode = PivotSortMode.Custom;
                _fieldZasob.Width = m_iSzerokoscKolumnyPokoj > 0 ? m_iSzerokoscKolumnyPokoj : 100;
                _fieldZasob.Options.AllowExpand = DefaultBoolean.False;

                _fieldStatus = Fields.Add( "RoomStatus", PivotArea.RowArea );
                _fieldStatus.Caption = NapisyKontrolek.Napis( "S" );
                _fieldStatus.Visible = true;
                _fieldStatus.Name = "fieldRoomStatus";
                // Derived from the cell width: the default 50 gives 25.
                _fieldStatus.Width = m_iSzerokoscKomorkiHotel - 25;
                _fieldStatus.Options.AllowExpand = DefaultBoolean.False;

                _fieldMiejsce = Fields.Add( "NumerMiejsca", PivotArea.RowArea );
                _fieldMiejsce.Caption = NapisyKontrolek.Napis( "M" );
                _fieldMiejsce.Visible = true;
                _fieldMiejsce.Name = "fieldNumerMiejsca";
                _fieldMiejsce.Width = m_iSzerokoscKomorkiHotel - 25;
                _fieldMiejsce.AreaIndex = 1;
                _fieldMiejsce.Options.AllowExpand = DefaultBoolean.False;
                _fieldMiejsce.Visible = CzyRezerwacjeHostelowe;
                _fieldZasob.AreaIndex = 0;

                // The resulting row field order is Zasob, Status, RodzajZasobow, Miejsce for
                // hostel bookings and Zasob, RodzajZasobow, Status otherwise.
                if ( CzyRezerwacjeHostelowe )
                {
                    _fieldStatus.AreaIndex = 1;
                    _fieldRodzajZasobow.AreaIndex = 2;
                    _fieldMiejsce.AreaIndex = 3;
                }else
                {
                    _fieldRodzajZasobow.AreaIndex = 1;
                    _fieldStatus.AreaIndex = 2;
                }

            }
            else
            {
                // Outside the room layout the group comes first and is custom sorted on SortOrder,
                // and both levels can be expanded.
                _fieldRodzajZasobow.Width = m_iSzerokoscKolumnyGrupaZasobow > 0 ? m_iSzerokoscKolumnyGrupaZasobow : 100;
                _fieldRodzajZasobow.SortMode = PivotSortMode.Custom;
                _fieldRodzajZasobow.Caption = NapisyKontrolek.Napis( "Grupa zasobów" );
                _fieldRodzajZasobow.Options.AllowExpand = DefaultBoolean.True;

                _fieldZasob.Caption = NapisyKontrolek.Napis( "Zasoby" );
                _fieldZasob.Width = m_iSzerokoscKolumnyZasob > 0 ? m_iSzerokoscKolumnyZasob : 150;
                _fieldZasob.Options.AllowExpand = DefaultBoolean.True;

                _fieldRodzajZasobow.AreaIndex = 0;
                _fieldZasob.AreaIndex = 1;
            }

            // Dodawanie kolumny IDREKORDU uzywanego w procedurach sortujacych
            _fieldIDRekordu = Fields.Add( "IDRekordu", PivotArea.RowArea );
            // Holds each entry's index in TablicaDanych. ZnajdzKomorkeGrafikaPrzezNumerWiersza and
            // GetBookingInfoByCellPoint read it from row 0 of a drill-down source to find the
            // entry behind a pivot cell.
            _fieldIDRekordu.Visible = false;

            // This and KolejnoscZasobu below are the hidden ints that
            // HandlerChartGridCustomFieldSort compares for the group and resource fields.
            PivotGridField fieldSortuj = Fields.Add( "SortOrder", PivotArea.RowArea );
            fieldSortuj.Visible = false;

            PivotGridField fieldSortujZas = Fields.Add( "KolejnoscZasobu", PivotArea.RowArea );
            fieldSortujZas.Visible = false;

            // Dodajemy ID zasobu aby zaznaczenie zasobow bylo indentyczne a nie po nazwie zasobu
            fieldSortuj = Fields.Add( "ZASID", PivotArea.RowArea );
            // Read from drill-down rows when a row value is clicked, so the click event gets the
            // resource id as well as its name.
            fieldSortuj.Caption = string.Empty;
            fieldSortuj.Visible = false;

            // Dodawanie pola Period jako Columna
            _fieldPeriod = Fields.Add( "Period", PivotArea.ColumnArea );
            // GetBookingInfoByCellPoint casts this Tag back to SelectionResourcePlace to tell
            // which column field a cell belongs to.
            _fieldPeriod.Caption = NapisyKontrolek.Napis( "Dni" );
            _fieldPeriod.Tag = SelectionResourcePlace.Day;
            // 100 wide in minute layouts and 50 in the room layout, where the day cannot be
            // expanded.
            _fieldPeriod.Width = ChartInterval != 0 ? 100 : 50;
            _fieldPeriod.ValueFormat.FormatType = FormatType.DateTime;
            _fieldPeriod.ValueFormat.FormatString = "dddd dd-MM-yyyy";
            _fieldPeriod.Options.AllowExpand = ChartInterval == 0 ? DefaultBoolean.False : DefaultBoolean.True;

            // With an hour mode set, Period uses PeriodFormatter instead of the date pattern,
            // centred and wrapped over two lines.
            if ( ChartGridHourMode != EnumHourMode.None )
            {
                _fieldPeriod.ValueFormat.FormatType = FormatType.Custom;
                _fieldPeriod.ValueFormat.Format = new PeriodFormatter();
                _fieldPeriod.Appearance.Value.TextOptions.WordWrap = WordWrap.Wrap;
                _fieldPeriod.Appearance.Value.TextOptions.HAlignment = HorzAlignment.Center;
                _fieldPeriod.ColumnValueLineCount = 2;
            }

            // 1440 minutes is one whole day per column, so no Hour field is added and each day
            // shows as its day number and short day name.
            if ( ChartInterval == 1440 )
            {
                _fieldPeriod.Options.AllowExpand = DefaultBoolean.False;
                _fieldPeriod.ValueFormat.FormatString = "dd ddd";
                _fieldPeriod.Appearance.Value.TextOptions.WordWrap = WordWrap.Wrap;
                _fieldPeriod.Appearance.Value.TextOptions.HAlignment = HorzAlignment.Center;
                _fieldPeriod.ColumnValueLineCount = 2;
            }
            else
            {
                // Dodawanie pola hour jako Columna
                fieldSortuj = Fields.Add( "Hour", PivotArea.ColumnArea );
                fieldSortuj.Caption = NapisyKontrolek.Napis( "Godziny" );
                fieldSortuj.Tag = SelectionResourcePlace.Hour;
                // Width follows SzerokoscKomorkiHotel: the default 50 gives 25 with a minute
                // interval and 30 without. The SzerokoscKomorkiHotel setter applies the same rule
                // later.
                fieldSortuj.Width = ChartInterval != 0 ? m_iSzerokoscKomorkiHotel - 25 : m_iSzerokoscKomorkiHotel - 20;
                fieldSortuj.SortOrder = PivotSortOrder.Ascending;
                fieldSortuj.Options.AllowExpand = DefaultBoolean.False;

                if ( ChartGridHourMode != EnumHourMode.None )
                {
                    fieldSortuj.ValueFormat.FormatType = FormatType.Custom;
                    fieldSortuj.ValueFormat.Format = FormatterBuilder.BuildFormatter( ChartGridHourMode );
                }
            }

            // Hidden; the double-click handler reads RZN_ID from drill-down rows.
            fieldSortuj = Fields.Add( "RZN_ID", PivotArea.ColumnArea );
            fieldSortuj.Visible = false;

            fieldSortuj = Fields.Add( "RZL_ID", PivotArea.ColumnArea );
            fieldSortuj.Visible = false;

            // Minute slots exist only with a non-zero ChartInterval. GetBookingDate combines this
            // Interval value with Hour and Period.
            if ( HasIntervalInMinutes )
            {
                fieldSortuj = Fields.Add( "Interval", PivotArea.ColumnArea );
                fieldSortuj.Caption = NapisyKontrolek.Napis( "Przedział czasowy" );
                fieldSortuj.Tag = SelectionResourcePlace.Interval;
                fieldSortuj.SortOrder = PivotSortOrder.Ascending;

                fieldSortuj.Width = m_iSzerokoscKomorkiHotel - 25;
                // An integer on the first line of a file with this name overrides the width; the
                // relative name resolves against the current directory. A missing file or a line
                // that does not parse keeps the width derived from the cell setting.
                string fileName = "minuty.txt";

                if ( System.IO.File.Exists( fileName ) )
                {
                    using ( System.IO.StreamReader sr = new System.IO.StreamReader( fileName ) )
                    {
                        int width = 0;

                        if ( int.TryParse( sr.ReadLine(), out width ) )
                        {
                            fieldSortuj.Width = width;
                        }
                    }
                }

                fieldSortuj.Options.AllowExpand = DefaultBoolean.False;
            }

            // Dodawanie "tymaczasowego" klawisza na grafik hotelowy, które jest potrzebne podczas obliczania Rezerwacji z godzinami na przedziały czasowe
            Fields.Add( "IsBooked", PivotArea.DataArea );

            //Dodawanie dodatkowych "tymaczasowych" klawiszy
            fieldSortuj = Fields.Add( "IsFirstBookedPeriod", PivotArea.DataArea );
            // These two flags travel as hidden data-area fields beside the visible IsBooked.
            fieldSortuj.Visible = false;

            fieldSortuj = Fields.Add( "IsLastBookedPeriod", PivotArea.DataArea );
            fieldSortuj.Visible = false;
        }

        #region Cell Manipulation

        /// <summary>
        /// Empties the pivot's selection rectangle. The paint handler calls it for every cell in
        /// read-only mode, and the TrybEdycji setter calls it on return to Brak.
        /// </summary>
        public void DeselectCells()
        {
            Cells.Selection = Rectangle.Empty;
        }

        #endregion
    }
}
