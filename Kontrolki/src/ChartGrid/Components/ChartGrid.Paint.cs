/*
 * Paints each chart cell by hand, and holds helpers that clear edit marks, free booked intervals
 * and filter the rows bound to the pivot. The paint handler finds the list entry behind a cell
 * through IDRekordu in row 0 of its drill-down source. It then paints layers in order, each over
 * the last: background, holiday colour, hover cross, hatch for closed free cells, separator line,
 * reservation shape and selection gradient. The filter method swaps bsZrodloDanych.DataSource for
 * a LINQ query over TablicaDanych, which makes the pivot rebind to the narrower set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraPivotGrid;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.Components
{
    public partial class ChartGrid
    {
        #region Event Handlers dla komórek diagramu

        private void HandlerChartGridCustomDrawCell( object sender, PivotCustomDrawCellEventArgs e )
        {
            using ( PivotDrillDownDataSource pivotDataSource = e.CreateDrillDownDataSource() )
            {
                KomorkaGrafikaDane selectedGridItem = ZnajdzKomorkeGrafikaPrzezNumerWiersza( pivotDataSource, 0 );
                // With no entry the event is left unhandled, so the pivot draws the cell itself.
                if ( selectedGridItem == null )
                {
                    return;
                }

                // Kolory wg ustawien uzytkownika ustawiane w zaleznosci od stanu klawisza lub typu naliczania                
                ChartGridAppearance appearance = UstawKoloryDoRysowania( selectedGridItem );

                // Rysowanie tła komórki
                var backgroundBrush = new SolidBrush( UstawieniaKolorowGrafika.BackgroundColor );
                // Colours come from the provider's appearance settings, so
                // ZrodloDanychObiektUniwersalny has to be set before the first paint.
                e.Graphics.FillRectangle( backgroundBrush, e.Bounds );

                // Rysowanie tła komórek odpowiadających niedzielom
                if ( CzyGrafikMiejscHotelowych || m_RodzajWidoku == EnumRodzajWidokuDiagramu.Zasoby )
                {
                    if ( selectedGridItem.CzySwieto )
                    {
                        e.Graphics.FillRectangle( new SolidBrush( UstawieniaKolorowGrafika.WeekendDaysColor ), e.Bounds );
                    }
                }

                // Rysowanie tła komórki po najechaniu na nią mysza

                if ( ( ( selectedGridItem.ZASID == ZASIDBiezacePolozenieMyszy && ( selectedGridItem.NumerMiejsca == MiejsceBiezacePolozenieMyszy || !CzyRezerwacjeHostelowe ) ) || ( selectedGridItem.BookingDate == DataBookinguBiezacePolozenieMyszy ) ) )
                {
                    // A cell is highlighted when it has the pointer's resource (and the same place
                    // when hostel bookings are on) or the pointer's booking date, so one row and
                    // one column light up.
                    e.Graphics.FillRectangle( new SolidBrush( UstawieniaKolorowGrafika.CursorColor ), e.Bounds );
                }

                // Rysowanie tła komórki jeśli nie jest zajęta
                if ( !selectedGridItem.IsBooked && !selectedGridItem.CzyOtwarty )
                {
                    // Free cells whose CzyOtwarty is false get a diagonal hatch in the grid
                    // colours.
                    e.GraphicsCache.FillRectangle( new HatchBrush( System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, UstawieniaKolorowGrafika.ResourceGridForeColor, UstawieniaKolorowGrafika.ResourceGridBackColor ), e.Bounds );
                }

                if ( IsDrawSeparatorAllowed( e.ColumnIndex, selectedGridItem.Interval ) )
                {
                    e.Graphics.DrawLine( new Pen( UstawieniaKolorowGrafika.VerticatSpearatorColor ), e.Bounds.Left, e.Bounds.Top, e.Bounds.Left, e.Bounds.Bottom );
                }

                //Rysowanie rezerwacji
                if ( ( selectedGridItem.IsBooked && !selectedGridItem.CzyArchiwalna ) || ( ( selectedGridItem.IsBooked && selectedGridItem.CzyArchiwalna && _bCzyPokazywacArchiwalneRezerwacje ) || selectedGridItem.CzyModyfikowany ) )
                {
                    // Active bookings are drawn, archived ones only with the archive switch on,
                    // and preview cells (CzyModyfikowany) in every case.
                    RysowanieRezerwacji( e.GraphicsCache, e.Bounds, selectedGridItem, appearance );
                }

                // Shading selected cell.
                if ( !IsReadOnly && TrybEdycji == EnumTrybEdycjiDiagramu.Brak && !selectedGridItem.CzyZajetaDoZaznaczania && e.Selected )
                {
                    // Selection shading appears only in editable, non-edit mode, and only on cells
                    // whose CzyZajetaDoZaznaczania is false.
                    e.GraphicsCache.FillRectangle( new System.Drawing.Drawing2D.LinearGradientBrush( e.Bounds, UstawieniaKolorowGrafika.SelectionFirstColor, UstawieniaKolorowGrafika.SelectionSecondColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical ), e.Bounds );
                }

                if ( IsReadOnly )
                {
                    // Read-only mode clears the selection while painting each cell, so a selection
                    // never stays visible.
                    DeselectCells();
                }

                // Marking the event handled stops the pivot's default drawing from covering these
                // layers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Chooses the cells that get a vertical line at their left edge. With minute slots this is
        /// the first slot of each hour: at ChartInterval 15 the slots 0, 15, 30 and 45 give a line
        /// only before 0. In the room layout every even column index gets one, which marks off
        /// pairs of columns.
        /// </summary>
        private bool IsDrawSeparatorAllowed( int columnIndex, int selectedInterval )
        {
            if ( ChartInterval != 0 && selectedInterval == 0 )
            {
                return true;
            }

            return ( ChartInterval == 0 && columnIndex % 2 == 0 );
        }

        #endregion

        /// <summary>
        /// Clears CzyModyfikowany on every entry that has it, which removes preview and just-booked
        /// shading.
        /// </summary>
        private void UnselectAllResources()
        {
            foreach ( KomorkaGrafikaDane bookingInfo in TablicaDanych.Where( K => K.CzyModyfikowany ) )
            {
                bookingInfo.CzyModyfikowany = false;
            }
        }

        /// <summary>
        /// Walks from bookedFrom in steps of ChartInterval minutes (60 in the room layout),
        /// including the end slot, and marks each found cell free and unmodified; slots with no
        /// matching cell are skipped. Example with 30-minute slots from 10:00 to 11:30: Minutes
        /// gives 30/30 = 1 and Hours gives 60/30 = 2, so the count is 3 and the loop visits four
        /// cells, 10:00 through 11:30.
        /// </summary>
        private void DeleteResource( int resourceId, DateTime bookedFrom, DateTime bookedTo, byte Miejsce )
        {
            TimeSpan counter = bookedTo - bookedFrom;
            DateTime dateTime = bookedFrom;

            int ile = ChartInterval == 0 ? 60 : ChartInterval;
            int minuty = ile == 60 ? 0 : counter.Minutes / ile;
            int iloscInterwalowDoUsuniecia = counter.Days * 24 * 60 / ile + counter.Hours * 60 / ile + minuty;
            for ( int i = 0; i <= iloscInterwalowDoUsuniecia; i++ )
            {
                KomorkaGrafikaDane resource = GetChartGridResource( resourceId, dateTime, Miejsce );
                dateTime = dateTime.AddMinutes( ile );
                if ( resource != null )
                {
                    resource.CzyModyfikowany = false;
                    resource.IsBooked = false;
                }
            }
        }

        /// <summary>
        /// Metoda stosowana do filtrowania wierszy w grafiku (Widok pokoje)
        /// </summary>

        public void UstawFiltrowanieDiagramu()
        {
            if ( TablicaDanych != null && TablicaDanych.Count > 0 )
            {
                // Checked in this order: floor with resource type, floor alone, type alone, name,
                // otherwise everything. A floor of 0 counts as a filter, so callers pass a
                // negative floor to turn the floor filter off.
                if ( _filtrPietro >= 0 && _filtrRodzajZasobu > 0 )
                {
                    bsZrodloDanych.DataSource = TablicaDanych.Where( item => item.ZAS_NrPietra == _filtrPietro && item.ROZID == _filtrRodzajZasobu );
                }
                else if ( _filtrPietro >= 0 )
                {
                    bsZrodloDanych.DataSource = TablicaDanych.Where( item => item.ZAS_NrPietra == _filtrPietro );
                }
                else if ( _filtrRodzajZasobu > 0 )
                {
                    bsZrodloDanych.DataSource = TablicaDanych.Where( item => item.ROZID == _filtrRodzajZasobu );
                }
                else if ( _filtrNazwazasobu.Length > 0 )
                {
                    // The name filter is a substring match. With commas, two or three parts are
                    // ORed, and any other count leaves the current source in place. Parts are not
                    // trimmed one by one, so "10, 20" looks for " 20" including its space.
                    if ( !_filtrNazwazasobu.Contains( "," ) )
                    {
                        bsZrodloDanych.DataSource = TablicaDanych.Where( item => item.ZAS_Nazwa.Contains( _filtrNazwazasobu ) );
                    }
                    else
                    {
                        string[] Podzielone = _filtrNazwazasobu.Trim().Split( ',' );

                        if ( Podzielone.Length == 2 )
                        {
                            bsZrodloDanych.DataSource = TablicaDanych.Where( item => ( item.ZAS_Nazwa.Contains( Podzielone[0] ) || item.ZAS_Nazwa.Contains( Podzielone[1] ) ) );
                        }
                        else if ( Podzielone.Length == 3 )
                        {
                            bsZrodloDanych.DataSource = TablicaDanych.Where( item => ( item.ZAS_Nazwa.Contains( Podzielone[0] ) || item.ZAS_Nazwa.Contains( Podzielone[1] ) || item.ZAS_Nazwa.Contains( Podzielone[2] ) ) );
                        }
                    }
                }
                else
                {
                    bsZrodloDanych.DataSource = TablicaDanych;
                }
            }
        }
    }
}
