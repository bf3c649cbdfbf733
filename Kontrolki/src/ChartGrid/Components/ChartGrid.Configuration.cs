/*
 * Holds the chart's edit mode, the mouse and drag state that the mouse, paint and tooltip handlers
 * share, a few public switches, and the events through which the host does the actual booking
 * work. Setting TrybEdycji to Brak discards the drag start point, the edited object and the cell
 * selection. OnLoaded builds the control outside the designer in a fixed order: context menu,
 * event subscriptions, pivot fields, then field options. The last step changes options only on the
 * fields the step before it created.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using Kontrolki.ChartGrid.Enums;
using Kontrolki.ChartGrid.EventArguments;

#endregion

namespace Kontrolki.ChartGrid.Components
{
    public partial class ChartGrid
    {
        /// <summary>
        /// Write-only switch. The paint handler draws archived bookings only when it is on, and
        /// Initialize passes it to the data provider for objects that are not hotels.
        /// </summary>
        public bool CzyPokazywacArchiwalneRezerwacje
        {
            set { _bCzyPokazywacArchiwalneRezerwacje = value; }
        }

        private bool _bSzybkaRezerwacjaNaDzien;

        public bool SzybkaRezerwacjaNaDzien
        {
            get { return _bSzybkaRezerwacjaNaDzien; }
            set { _bSzybkaRezerwacjaNaDzien = value; }
        }

        private EnumTrybEdycjiDiagramu _TrybEdycji;
        private bool _bCzyPokazywacArchiwalneRezerwacje;
        private bool _bReagujNaPPM = true;
        private bool _zablokujOdswiezanie;

        /// <summary>
        /// Clone of the cell that MouseDown grabbed in an edit mode. While it is null, MouseMove
        /// draws no drag preview and MouseUp has no booking to send.
        /// </summary>
        private KomorkaGrafikaDane EdytowanyObiektDiagramu;

        /// <summary>
        /// IDRekordu of the cell where the drag preview was last rebuilt. MouseMove recomputes the
        /// preview only when the pointer reaches a different record.
        /// </summary>
        private int OstatniePoleNaJakimStojeMysza;
        private DateTime DataPoczatkuPrzenoszenia = DateTime.MinValue;
        private DateTime DataKoncaPrzenoszenia = DateTime.MinValue;
        /// <summary>
        /// Hover position that MouseMove resets and then rewrites on every move. The paint handler
        /// highlights cells that share the resource or the date, which gives a cross under the
        /// pointer.
        /// </summary>
        private DateTime DataBookinguBiezacePolozenieMyszy;
        /// <summary>
        /// Screen point of the mouse-down that started a drag. MouseUp hit-tests it to check that
        /// the drag began on a cell.
        /// </summary>
        private Point _beginMouseLocation;
        private int ZASIDBiezacePolozenieMyszy;
        private byte MiejsceBiezacePolozenieMyszy;
        private bool _isShiftPressed;
        private bool _isScrollBarInitialized;

        public bool ZablokujOdswiezanie
        {
            get { return _zablokujOdswiezanie; }
            set { _zablokujOdswiezanie = value; }
        }

        public bool ReagujNaPPM
        {
            get { return _bReagujNaPPM; }
            set { _bReagujNaPPM = value; }
        }

        public EnumTrybEdycjiDiagramu TrybEdycji
        {
            get { return _TrybEdycji; }
            set
            {
                _TrybEdycji = value;
                // The flag is true exactly while the mode is ZmianaDlugosci, until KeyUp clears
                // it.
                if (_TrybEdycji == EnumTrybEdycjiDiagramu.ZmianaDlugosci)
                {
                    _isShiftPressed = true;
                }
                else
                {
                    _isShiftPressed = false;
                }
                // Leaving edit mode clears the selection, the drag start point and the edited
                // object, so the next MouseDown starts a new drag from nothing.
                if (_TrybEdycji == EnumTrybEdycjiDiagramu.Brak)
                {
                    DeselectCells();
                    _beginMouseLocation = Point.Empty;
                    EdytowanyObiektDiagramu = null;
                }
            }
        }

        public event EventHandler<DataRowAreaClickedEventArgs> KlikniecieWObszarPokazywaniaStatusowPokoi;
        public event EventHandler<ChartGridShowContextMenuEventArgs> ChartGridShowContextMenu;
        public event EventHandler<ReservationToolTipInfoEventArgs> ShowReservationTooltip;
        public event EventHandler<ChartGridScrollBarChanged> ScrollBarValueChanged;
        public event EventHandler<PrzesuwanieNaGrafikuEventArgs> ChartGridResourceDateChanged;
        public event EventHandler ZadanieInformacjiOPokoju;
        public event EventHandler ZmianaTrybuEdycji;

        private void HScrollBar_MouseClick( object sender, MouseEventArgs e )
        {
            // Edge clicks are reported only outside edit mode and only when something subscribes.
            if ( _TrybEdycji != EnumTrybEdycjiDiagramu.Brak || ScrollBarValueChanged == null )
            {
                return;
            }

            int sbSlot = 0;

            // Only left clicks within 15 pixels of either end count as arrow clicks. With Left 0
            // and Width 500, X below 15 gives slot 1, X above 485 gives slot 2, and anything
            // between stays 0.
            if ( e.Button == MouseButtons.Left )
            {
                if ( e.X < HScrollBar.Left + 15 )
                {
                    sbSlot = 1;
                }
                if ( e.X > HScrollBar.Left + HScrollBar.Width - 15 )
                {
                    sbSlot = 2;
                }
            }
            int sbslotPlust = sbSlot;
            switch ( sbslotPlust )
            {
                case 0:
                    break;

                case 1: //Slot ze strzałka w lewo
                    // Raised only when the bar is already at 0, so the click could not scroll
                    // further left. The first argument is true for the left end.
                    if ( HScrollBar.Value == 0 )
                    {
                        ScrollBarValueChanged( this, new ChartGridScrollBarChanged( true, HScrollBar.Maximum ) );
                    }
                    break;

                case 2: //Slot ze strzałka w prawo
                    // Raised when one more page would pass Maximum. With Maximum 100 and
                    // LargeChange 20, Value 81 gives 101 and raises the event; Value 80 gives 100
                    // and does not.
                    if ( HScrollBar.Value + HScrollBar.LargeChange > HScrollBar.Maximum )
                    {
                        ScrollBarValueChanged( this, new ChartGridScrollBarChanged( false, HScrollBar.Maximum ) );
                    }

                    break;
            }
        }

        /// <summary>
        /// A WinForms scrollbar reaches at most Maximum - LargeChange + 1, so this is true at the
        /// right end. Maximum 100, LargeChange 20 and Value 81 give 101 on both sides.
        /// </summary>
        private bool IsHScrollMax()
        {
            return HScrollBar.Maximum + 1 == HScrollBar.LargeChange + HScrollBar.Value;
        }

        private bool IsHScrollMin()
        {
            return HScrollBar.Value == 0;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            if ( base.DesignMode )
            {
                return;
            }

            InitializeContextMenu();
            InitializeEventHandlers();
            UstawienieBazoweKolumnTabeli();
            SetColumnAppearance();
        }

        #region Event Handlers

        private bool _useCustomSortOrder;

        public bool UseCustomSortOrder
        {
            get => _useCustomSortOrder;
            set => _useCustomSortOrder = value;
        }

        /// <summary>
        /// The booking handlers raise these in the order BeforeBookResources, BookResources,
        /// AfterBookResources. Setting Cancel in the first one stops the other two.
        /// </summary>
        public event EventHandler<ResourceBookingInfoEventArgs> BeforeBookResources;
        public event EventHandler<ResourceBookingInfoEventArgs> BookResources;
        public event EventHandler<ResourceBookingChangingEventArgs> BookingResourceChanging;
        public event EventHandler<ResourceBookingInfoEventArgs> AfterBookResources;
        /// <summary>
        /// Subscribers set CancelBooking on the cells to be cleared, and the delete handler then
        /// marks those intervals free locally.
        /// </summary>
        public event EventHandler<ResourceBookingInfoEventArgs> DeleteBookedResources;

        #endregion
    }
}
