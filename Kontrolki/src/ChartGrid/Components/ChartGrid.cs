/*
 * The core of the booking chart: a DevExpress pivot grid whose rows are resources and whose
 * columns are time slots. Initialize loads KomorkaGrafikaDane entries into TablicaDanych and binds
 * them through bsZrodloDanych. Pivot cells map back to entries through the hidden IDRekordu value,
 * which is the entry's list index. For drag editing, MouseDown snapshots a booking, MouseMove
 * marks a preview with CzyModyfikowany flags, and MouseUp sends the new dates. Booking, deletion
 * and changes go to event subscribers, while the control updates its local flags and repaints.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;
using DevExpress.XtraReports.UI;
using Kontrolki.ChartGrid.CustomFieldFormatter;
using Kontrolki.ChartGrid.Enums;
using Kontrolki.ChartGrid.EventArguments;

#endregion

namespace Kontrolki.ChartGrid.Components
{
    public partial class ChartGrid : PivotGridControl
    {
        /// <summary>
        /// Maps each resource name to its position among the resource field's row values. It reads
        /// values 0, 1, 2 and onward until it gets a null, an exception or 10000 reads, and fills
        /// the reverse map alongside. A name seen before keeps its first position, so positions
        /// count distinct names in display order. The result stays cached until Initialize empties
        /// the forward map; the reverse map is cleared only here, when the forward one is rebuilt.
        /// </summary>
        private SortedList<string, int> PosortowanaListaZasobow()
        {
            if ( m_PosortowanaListaZasobow.Count == 0 )
            {
                m_PosortowanaListaZasobowOdwrotna.Clear();
                int lp = 0;
                string nazwaZasobu = string.Empty;
                for ( int i = 0; i < 10000; i++ )
                {
                    try
                    {
                        nazwaZasobu = (string)GetFieldValue( _fieldZasob, i );

                        if ( nazwaZasobu == null )
                        {
                            break;
                        }

                        if ( !m_PosortowanaListaZasobow.ContainsKey( nazwaZasobu ) )
                        {
                            m_PosortowanaListaZasobow.Add( nazwaZasobu, lp );
                            m_PosortowanaListaZasobowOdwrotna.Add( lp, nazwaZasobu );

                            lp++;
                        }
                    }
                    catch ( Exception )
                    {
                        // Any exception from reading a row value also ends the scan.
                        break;
                    }
                }
            }

            return m_PosortowanaListaZasobow;
        }

        /// <summary>
        /// Room status descriptions keyed by colour code. The status column's display-text handler
        /// reaches them through StatusyPokoi.
        /// </summary>
        public SortedList<int, StatusPokoju> ListaOpisowStatusowPokoi = new SortedList<int, StatusPokoju>();
        /// <summary>
        /// Room status code to colour code; this is the first lookup for the status column text.
        /// </summary>
        public SortedList<int, int> StatusyPokoi = new SortedList<int, int>();
        /// <summary>
        /// Background colour for each SposobPotwierdzenia value, used by UstawKoloryDoRysowania.
        /// </summary>
        public SortedList<int, Color> ListaKolorowPotwierdzen = new SortedList<int, Color>();
        private SolidBrush platnoscBrush;
        private Rectangle platnoscRectangle;

        /// <summary>
        /// Number of cells of the dragged booking before and after the grabbed cell. MouseDown
        /// counts them (in days for the room layout) and MouseMove uses them to span the moved
        /// preview.
        /// </summary>
        private int IloscKomorekZLewej;
        private int IloscKomorekZPrawej;

        private EnumRodzajWidokuDiagramu m_RodzajWidoku;
        private string _filtrNazwazasobu = string.Empty;
        private int _filtrPietro;
        private int _filtrRodzajZasobu;
        private int _filtrLokal;
        /// <summary>
        /// Colour cache keyed by KodKoloru. It is cleared when RodzajKolorowNaGrafiku is set,
        /// because the same code can map to different colours in another mode.
        /// </summary>
        private SortedList<string, ChartGridAppearance> SchematyKolorow = new SortedList<string, ChartGridAppearance>();
        private EnumRodzajKolorowNaGrafiku _rodzajKolorowNaGrafiku;

        private Font _displayTextFont;
        private StringFormat _displayFontFormat;
        private ContextMenu _contextMenu;
        private ChartGridMenuItem _bookingMenuItem;
        private ChartGridMenuItem _deleteBooking;
        private IChartGridDataSource _chartGridResourceProvider;
        private ChartGridIntervalHelper _chartGridIntervalHelper;
        public PivotGridField _fieldRodzajZasobow;
        private PivotGridField _fieldStatus;
        public PivotGridField _fieldIDRekordu;
        private PivotGridField _fieldMiejsce;
        private PivotGridField _fieldPeriod;
        /// <summary>
        /// Smallest chart time unit in minutes, read from the parameters. The painter divides by it
        /// to work out how many cells a non-room booking spans.
        /// </summary>
        private short _shJednostkaNaGrafiku;
        public PivotGridField _fieldZasob;

        /// <summary>
        /// Sits between the data and the pivot. Filtering replaces its DataSource with a subset
        /// while the pivot stays bound to it.
        /// </summary>
        private BindingSource bsZrodloDanych = new BindingSource();
        private SortedList<string, int> m_PosortowanaListaZasobow = new SortedList<string, int>();
        private SortedList<int, string> m_PosortowanaListaZasobowOdwrotna = new SortedList<int, string>();
        /// <summary>
        /// Master list of chart cells. IDRekordu values index it, and the drag code addresses
        /// entries as TablicaDanych[IDRekordu].
        /// </summary>
        private List<KomorkaGrafikaDane> TablicaDanych = new List<KomorkaGrafikaDane>();

        private string NapisNrRezerwacji = NapisyKontrolek.Napis( "Nr rezerwacji" );
        private string NapisIloscPokoi = NapisyKontrolek.Napis( "Ilość Pokoi" );
        private string NapisIloscMiejsc = NapisyKontrolek.Napis( "Ilość miejsc" );
        private string NapisOdDnia = NapisyKontrolek.Napis( "Od" );
        private string NapisDoDnia = NapisyKontrolek.Napis( "Do" );
        private string NapisIloscDni = NapisyKontrolek.Napis( "Ilość dni" );

        public ChartGrid()
        {
            // Sets view options, the hour mode and the bold 10-point font used for reservation
            // labels. It also hooks the scrollbar click and installs an HTML-capable tooltip
            // controller whose handler builds the hover text.
            SetGridOptionsView();
            ChartGridHourMode = EnumHourMode.None;
            Appearance.FieldValue.TextOptions.HAlignment = HorzAlignment.Center;
            OptionsBehavior.HorizontalScrolling = PivotGridScrolling.CellsArea;
            OptionsSelection.EnableAppearanceFocusedCell = true;

            _displayTextFont = new Font( "Microsoft Sans Serif", 10f, FontStyle.Bold );
            _displayFontFormat = new StringFormat();
            _displayFontFormat.Alignment = StringAlignment.Near;
            _displayFontFormat.FormatFlags = StringFormatFlags.NoWrap;

            HScrollBar.MouseClick += HScrollBar_MouseClick;
            _shJednostkaNaGrafiku = ParametryKontrolek.NajmniejszaJednostkaGrafikaCzasu();

            ToolTipController = new ToolTipController();
            ToolTipController.AllowHtmlText = true;
            ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        /// <summary>
        /// Builds hover text only outside edit mode, and only over a cell that has a list entry.
        /// With no multi-selection it describes the hovered cell. Otherwise it summarises the
        /// selection, with the hovered cell taken as the end of the range.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo( object sender, ToolTipControllerGetActiveObjectInfoEventArgs e )
        {
            PivotGridHitInfo hitInfo = CalcHitInfo( e.ControlMousePosition );
            if ( hitInfo == null || hitInfo.HitTest != PivotGridHitTest.Cell || hitInfo.CellInfo == null || TrybEdycji != EnumTrybEdycjiDiagramu.Brak )
            {
                return;
            }

            KomorkaGrafikaDane komorka = DaneKomorkiGrida( hitInfo, false );
            if ( komorka == null )
            {
                return;
            }

            if ( Cells.MultiSelection.SelectedCells.Count == 0 )
            {
                // Name and date, plus the time for non-room cells. The booking number line appears
                // only for booked cells whose number is positive.
                string opis = komorka.ZAS_Nazwa + " " + komorka.BookingDate.ToString( "yyyy-MM-dd" ) + ( komorka.IsRoom ? "" : "  " + komorka.BookingDate.ToString( "HH:mm" ) );
                opis += "\r\n";
                opis += komorka.BookingNumber > 0 && komorka.IsBooked ? NapisNrRezerwacji + ": " + komorka.BookingNumber.ToString() + "\r\n" : "";
                if ( komorka.IsBooked )
                {
                    opis += "\r\n";
                    opis += komorka.OpisRezerwacji;
                }

                e.Info = new ToolTipControlInfo( opis, opis );
                return;
            }

            if ( Cells.MultiSelection.SelectedCells.IsEmpty )
            {
                return;
            }

            // Selected cells are grouped the same way as in HandlerMakeBookingClick: by ZASID, or
            // by ZASID and place for hostel bookings in the room layout. Distinct keys count
            // places and distinct ZASIDs count resources. dataOd ends as the earliest BookedFrom,
            // which GetBookingInfoByCellPoint sets to each cell's own date.
            IDictionary<string, List<KomorkaGrafikaDane>> komorkiWgMiejsc = new Dictionary<string, List<KomorkaGrafikaDane>>();
            List<int> listaZasobow = new List<int>();
            DateTime dataOd = DateTime.MaxValue;
            int iloscMiejsc = 0;
            bool czyZwiniety = false;
            string klucz = string.Empty;

            foreach ( Point punkt in Cells.MultiSelection.SelectedCells )
            {
                KomorkaGrafikaDane zaznaczona = GetBookingInfoByCellPoint( punkt, out czyZwiniety );
                if ( !CzyGrafikMiejscHotelowych || !CzyRezerwacjeHostelowe )
                {
                    klucz = zaznaczona.ZASID.ToString();
                }
                else
                {
                    klucz = zaznaczona.ZASID.ToString() + "-" + zaznaczona.NumerMiejsca.ToString();
                }

                if ( dataOd > zaznaczona.BookedFrom )
                {
                    dataOd = zaznaczona.BookedFrom;
                }

                if ( !listaZasobow.Contains( zaznaczona.ZASID ) )
                {
                    listaZasobow.Add( zaznaczona.ZASID );
                }

                if ( !komorkiWgMiejsc.ContainsKey( klucz ) )
                {
                    komorkiWgMiejsc.Add( klucz, new List<KomorkaGrafikaDane>() );
                    iloscMiejsc++;
                }

                komorkiWgMiejsc[klucz].Add( zaznaczona );
            }

            string tekst;
            // The hovered cell's IsRoom chooses the wording and date format for the whole
            // selection.
            if ( komorka.IsRoom )
            {
                tekst = NapisIloscPokoi + ": " + listaZasobow.Count.ToString();
            }
            else
            {
                tekst = "Lista zasobów: " + listaZasobow.Count.ToString();
            }
            tekst += "\r\n";

            if ( komorka.IsRoom && ( CzyGrafikMiejscHotelowych || CzyRezerwacjeHostelowe ) )
            {
                tekst += NapisIloscMiejsc + ": " + iloscMiejsc.ToString();
                tekst += "\r\n";
            }

            if ( komorka.IsRoom )
            {
                tekst += NapisOdDnia + ": " + dataOd.ToString( "yyyy.MM.dd" );
                tekst += "\r\n";
                tekst += NapisDoDnia + ": " + komorka.BookingDate.ToString( "yyyy.MM.dd" );
                tekst += "\r\n";
                // Whole days between the earliest selected date and the hovered date; an earliest
                // cell two days before the hovered one gives 2.
                tekst += NapisIloscDni + ": " + komorka.BookingDate.Date.Subtract( dataOd.Date ).TotalDays;
            }
            else
            {
                tekst += NapisOdDnia + ": " + dataOd.ToString( "HH:mm  yyyy.MM.dd " );
                tekst += "\r\n";
                tekst += NapisDoDnia + ": " + komorka.BookingDate.ToString( "HH:mm  yyyy.MM.dd" );
            }

            e.Info = new ToolTipControlInfo( tekst, tekst );
        }

        public bool CzyGrafikMiejscHotelowych
        {
            // True for the room layout, which ChartInterval 0 selects.
            get { return ( ChartInterval == 0 ); }
        }

        public BazowaListaDanychDiagramu ListaDanychDiagramu
        {
            get
            {
                // Null when no provider is set. The drag preview in MouseMove reads a row's cells
                // through this.
                if ( ZrodloDanychObiektUniwersalny == null )
                {
                    return null;
                }

                return ZrodloDanychObiektUniwersalny.DaneDiagramu;
            }
        }

        public string FiltrNazwaZasobu
        {
            // Stored trimmed. UstawFiltrowanieDiagramu uses it only when no floor or type filter
            // applies.
            set { _filtrNazwazasobu = value.Trim(); }
        }

        public int FiltrPietro
        {
            set { _filtrPietro = value; }
        }

        public int FiltrRodzajZasobu
        {
            set { _filtrRodzajZasobu = value; }
        }

        public int FiltrLokal
        {
            set { _filtrLokal = value; }
        }

        public EnumRodzajKolorowNaGrafiku RodzajKolorowNaGrafiku
        {
            get { return _rodzajKolorowNaGrafiku; }
            set
            {
                // Clearing the cache makes every KodKoloru recompute its colours under the new
                // mode.
                _rodzajKolorowNaGrafiku = value;
                SchematyKolorow.Clear();
            }
        }

        /// <summary>
        /// Shows the print screen.
        /// </summary>

        public void ShowPrintScreen()
        {
            // Captures the control's window as an image and previews a landscape report holding
            // it, zoomed into a 1000 by 600 picture box with 35-unit margins.
            var screenCapture = new ScreenCapture();
            Image bitmap = screenCapture.CaptureWindow( Handle );

            var report = new XtraReport();
            report.Landscape = true;
            report.Margins = new Margins( 35, 35, 35, 35 );
            var detailBand = new DetailBand();
            report.Bands.Add( detailBand );
            var xrPictureBox = new XRPictureBox();
            xrPictureBox.Image = bitmap;
            xrPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            xrPictureBox.Top = 0;
            xrPictureBox.Width = 1000;
            xrPictureBox.Height = 600;

            detailBand.Controls.Add( xrPictureBox );

            report.ShowPreview();
        }

        #region Confirm Colors Settings

        public ChartGridAppearanceSettings UstawieniaKolorowGrafika
        {
            // Read through the provider on every access; the painting code reads it several times
            // per cell.
            get { return ZrodloDanychObiektUniwersalny.ApperanceSettings; }
        }

        #endregion

        private bool m_CzyRezerwacjeHostelowe;

        public bool CzyRezerwacjeHostelowe
        {
            get { return m_CzyRezerwacjeHostelowe; }
            set { m_CzyRezerwacjeHostelowe = value; }
        }

        public EnumRodzajWidokuDiagramu RodzajWidoku
        {
            get { return m_RodzajWidoku; }
            set
            {
                // A different view empties TablicaDanych and unbinds the pivot, so Initialize has
                // to load data again; the group column is hidden for Zabiegi. Setting the current
                // view again keeps the data.
                EnumRodzajWidokuDiagramu rodzajWidoku = value;
                if ( rodzajWidoku != m_RodzajWidoku )
                {
                    // zmiana widoku wyczysc dane grafika
                    if ( TablicaDanych != null )
                    {
                        TablicaDanych.Clear();
                    }
                    DataSource = null;

                    if ( _fieldRodzajZasobow != null )
                    {
                        _fieldRodzajZasobow.Visible = rodzajWidoku != EnumRodzajWidokuDiagramu.Zabiegi;
                    }
                }

                m_RodzajWidoku = rodzajWidoku;
            }
        }


        /// <summary>
        /// Indices of the grabbed booking's own cells. They are hidden (IsBooked false) while
        /// dragging, and UsunOznaczenieKomorekJakoModyfikowanych restores them unless a successful
        /// move has already emptied this list.
        /// </summary>
        private List<int> ListaIDKomorekPrzesuwanychStart = new List<int>();
        /// <summary>
        /// Indices of the cells currently shown as the drag preview. MouseMove unmarks them before
        /// marking a new set.
        /// </summary>
        private List<int> ListaIDKomorekPrzesuwanychBiezaca = new List<int>();

        /// <summary>
        /// Rebuilds a cell's time from row 0 as the Period date plus Hour and Interval; Hour 14 and
        /// Interval 30 give 14:30 on the Period's day.
        /// </summary>
        private static DateTime GetBookingDate( PivotDrillDownDataSource pivotDataSource )
        {
            int minute = (int)pivotDataSource.GetValue( 0, "Interval" );
            int hour = (int)pivotDataSource.GetValue( 0, "Hour" );
            DateTime date = (DateTime)pivotDataSource.GetValue( 0, "Period" );

            return new DateTime( date.Year, date.Month, date.Day, hour, minute, 0 );
        }

        #region Kolory i Dekoracje Graficzne

        /// <summary>
        /// Returns colours for a cell, cached by KodKoloru. The first cell computed under a code
        /// fixes the colours for every later cell with that code. An uncached code goes through a
        /// priority chain: stay-kind mode, an explicit KolorRezerwacji, CzyAwaria, a booked block,
        /// then confirmation and status colours.
        /// </summary>
        private ChartGridAppearance UstawKoloryDoRysowania( KomorkaGrafikaDane OpisKomorkiGrida )
        {
            ChartGridAppearance appearance = null;

            var klucz = OpisKomorkiGrida.KodKoloru;

            if ( SchematyKolorow.TryGetValue( klucz, out appearance ) )
            {
                return appearance;
            }

            Color backgroundColor = Color.Blue;

            Color foregroundColor = Color.White;
            int kolordominujacy = 0;

            if ( _rodzajKolorowNaGrafiku == EnumRodzajKolorowNaGrafiku.WgRodzajowPobytu )
            {
                // In stay-kind mode, rooms take their confirmation colour when one is listed.
                // Other cells take the ARGB value KolorRezerwacjiWgROP, where 0 means none and
                // gives Silver.
                if ( OpisKomorkiGrida.IsRoom && ListaKolorowPotwierdzen.Keys.Contains( OpisKomorkiGrida.SposobPotwierdzenia ) )
                {
                    if ( !ListaKolorowPotwierdzen.TryGetValue( OpisKomorkiGrida.SposobPotwierdzenia, out backgroundColor ) )
                    {
                        backgroundColor = Color.DarkBlue;
                    }
                }
                else
                {
                    backgroundColor = OpisKomorkiGrida.KolorRezerwacjiWgROP != 0 ? Color.FromArgb( OpisKomorkiGrida.KolorRezerwacjiWgROP ) : Color.Silver;
                }

                // Text contrast: an R+G+B sum below 383 (about half of the 765 maximum) gives
                // white text, otherwise black. For example, (200, 50, 50) sums to 300 and gets
                // white; Silver at (192, 192, 192) sums to 576 and gets black.
                kolordominujacy = backgroundColor.R + backgroundColor.G + backgroundColor.B;
                if ( kolordominujacy < 383 ) //polowa palety
                {
                    foregroundColor = Color.White;
                }
                else
                {
                    foregroundColor = Color.Black;
                }
            }
            else if ( OpisKomorkiGrida.KolorRezerwacji != 0 )
            {
                backgroundColor = Color.FromArgb( OpisKomorkiGrida.KolorRezerwacji );
                kolordominujacy = backgroundColor.R + backgroundColor.G + backgroundColor.B;
                if ( kolordominujacy < 383 ) //polowa palety
                {
                    foregroundColor = Color.White;
                }
                else
                {
                    foregroundColor = Color.Black;
                }
                // blokujemy ustawienia kolorow dla rezerwacji jak sa
            }
            else if ( OpisKomorkiGrida.CzyAwaria )
            {
                backgroundColor = UstawieniaKolorowGrafika.KolorAwarii;
                kolordominujacy = backgroundColor.R + backgroundColor.G + backgroundColor.B;
                if ( kolordominujacy < 383 ) //polowa palety
                {
                    foregroundColor = Color.White;
                }
                else
                {
                    foregroundColor = Color.Black;
                }
            }
            else if ( OpisKomorkiGrida.CzyBlokada && OpisKomorkiGrida.IsBooked )
            {
                backgroundColor = UstawieniaKolorowGrafika.SingleReservationBlockedBackColor;
                foregroundColor = UstawieniaKolorowGrafika.SingleReservationBlockedForeColor;
            }
            else
            {
                bool czyKolorPotwierdzenia = false;

                // Equivalent to not (room and CzyMeldunek): checked-in room bookings skip the
                // confirmation colour and fall through to the status colours.
                if ( ( OpisKomorkiGrida.IsRoom && !OpisKomorkiGrida.CzyMeldunek ) || !OpisKomorkiGrida.IsRoom )
                {
                    if ( ListaKolorowPotwierdzen.Keys.Contains( OpisKomorkiGrida.SposobPotwierdzenia ) )
                    {
                        if ( !ListaKolorowPotwierdzen.TryGetValue( OpisKomorkiGrida.SposobPotwierdzenia, out backgroundColor ) )
                        {
                            backgroundColor = Color.DarkBlue;
                        }
                        kolordominujacy = backgroundColor.R + backgroundColor.G + backgroundColor.B;
                        if ( kolordominujacy < 383 ) //polowa palety
                        {
                            foregroundColor = Color.White;
                        }
                        else
                        {
                            foregroundColor = Color.Black;
                        }
                        czyKolorPotwierdzenia = true;
                    }
                }

                if ( !czyKolorPotwierdzenia )
                {
                    // Status colours are chosen in steps. Online replaces the unconfirmed pair,
                    // and a non-zero SposobPotwierdzenia replaces both with the confirmed pair.
                    // CzyMeldunek, CzyModyfikowany and CzyArchiwalna then overwrite in that order,
                    // so an archived cell ends up with the archived colours.
                    bool czyPotwierdzona = OpisKomorkiGrida.SposobPotwierdzenia != 0;

                    if ( OpisKomorkiGrida.CzyRezerwacjaGrupowa )
                    {
                        backgroundColor = OpisKomorkiGrida.CzyOnline ? UstawieniaKolorowGrafika.OnlineReservationBackColor : UstawieniaKolorowGrafika.GroupReservationWithoutConfirmBackColor;
                        foregroundColor = OpisKomorkiGrida.CzyOnline ? UstawieniaKolorowGrafika.OnlineReservationForeColor : UstawieniaKolorowGrafika.GroupReservationWithoutConfirmForeColor;
                        if ( czyPotwierdzona )
                        {
                            backgroundColor = UstawieniaKolorowGrafika.GroupReservationWithConfirmBackColor;
                            foregroundColor = UstawieniaKolorowGrafika.GroupReservationWithConfirmForeColor;
                        }
                    }
                    else
                    {
                        backgroundColor = OpisKomorkiGrida.CzyOnline ? UstawieniaKolorowGrafika.OnlineReservationBackColor : UstawieniaKolorowGrafika.SingleReservationWithoutConfirmBackColor;
                        foregroundColor = OpisKomorkiGrida.CzyOnline ? UstawieniaKolorowGrafika.OnlineReservationForeColor : UstawieniaKolorowGrafika.SingleReservationWithoutConfirmForeColor;
                        if ( czyPotwierdzona )
                        {
                            backgroundColor = UstawieniaKolorowGrafika.SingleReservationWithConfirmBackColor;
                            foregroundColor = UstawieniaKolorowGrafika.SingleReservationWithConfirmForeColor;
                        }
                    }

                    if ( OpisKomorkiGrida.CzyMeldunek )
                    {
                        backgroundColor = UstawieniaKolorowGrafika.CheckInBackColor;
                        foregroundColor = UstawieniaKolorowGrafika.CheckInForeColor;
                    }

                    if ( OpisKomorkiGrida.CzyModyfikowany )
                    {
                        backgroundColor = UstawieniaKolorowGrafika.EditResourceBackColor;
                        foregroundColor = UstawieniaKolorowGrafika.EditResourceForeColor;
                    }

                    if ( OpisKomorkiGrida.CzyArchiwalna )
                    {
                        backgroundColor = UstawieniaKolorowGrafika.ArchiveReservationBackColor;
                        foregroundColor = UstawieniaKolorowGrafika.ArchiveReservationForeColor;
                    }
                }
            }

            //Uniwersalna obsługa kolorów dla niekónych kombinacji
            if ( foregroundColor.Equals( backgroundColor ) )
            {
                // Identical colours would hide the text, so white on white gets an Aquamarine
                // background and any other pair gets white text.
                if (foregroundColor.Equals(Color.White))
                {
                    backgroundColor = Color.Aquamarine;
                }
                else
                {
                    foregroundColor = Color.White;
                }
                
            }

            appearance = new ChartGridAppearance( backgroundColor, foregroundColor );
            SchematyKolorow.Add( klucz, appearance );

            return appearance;
        }

        #endregion

        private void HandlerDeleteBookingClick( object sender, EventArgs e )
        {
            // Asks for confirmation, then offers only the cell being edited, if there is one, to
            // DeleteBookedResources. Subscribers set CancelBooking on the entries they removed,
            // and each such entry's BookedFrom to BookedTo range is freed locally before the
            // repaint.
            if ( MessageBox.Show( DeleteResourceQuestion, DeleteResourceTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
            {
                return;
            }

            IList<KomorkaGrafikaDane> lista = new List<KomorkaGrafikaDane>();
            if ( EdytowanyObiektDiagramu != null )
            {
                lista.Add( EdytowanyObiektDiagramu );
            }
            // The first argument says whether this is the room layout (ChartInterval 0).
            var e1 = new ResourceBookingInfoEventArgs( ( ChartInterval == 0 ), lista );
            e1.RodzajWidokuDiagramu = RodzajWidoku;

            if ( DeleteBookedResources != null )
            {
                DeleteBookedResources( sender, e1 );
            }

            foreach ( KomorkaGrafikaDane bookingInfo in e1.ListaKomorek.Where( X => X.CancelBooking ) )
            {
                DeleteResource( bookingInfo.ZASID, bookingInfo.BookedFrom, bookingInfo.BookedTo, bookingInfo.NumerMiejsca );
            }

            Invalidate();
        }

        #region Customizacja Grafika

        /// <summary>
        /// Draws the reservation shape in one cell. Preview cells (CzyModyfikowany) use the
        /// Modyfikowanego first and last flags; stored bookings use PierwszaKomorkaPaska and
        /// OstatniaKomorkaPaska. A single-cell bar is a diamond, a first cell has a point on the
        /// left, a last cell has a point on the right, and middle cells get a full-width band.
        /// Labels are drawn from the last cell, or from a middle cell that the right edge cuts off.
        /// </summary>
        private void RysowanieRezerwacji( GraphicsCache graphicsCache, Rectangle bounds, KomorkaGrafikaDane RysowanaKomorka, ChartGridAppearance appearance )
        {
            Color kolorNiezaplaconejRezerwacji = UstawieniaKolorowGrafika.KolorTlaNiezaplaconejRezerwacji;

            var listaPunktow = new List<Point>( 3 );
            var backgroundBrush = new SolidBrush( appearance.BackColor );
            var foreBrush = new SolidBrush( appearance.ForeColor );

            //Kolorowe tło na kolejnych kratkach niezaplaconych rezerwacji
            if ( RysowanaKomorka.Zaplacony == 0 )
            {
                // An unpaid booking (Zaplacony 0) fills the whole cell with the unpaid colour
                // beneath the shape.
                platnoscBrush = new SolidBrush( kolorNiezaplaconejRezerwacji );
                platnoscRectangle = new Rectangle( bounds.Left, bounds.Top, bounds.Size.Width, bounds.Size.Height );
                graphicsCache.Graphics.FillRectangle( platnoscBrush, platnoscRectangle );
            }

            if ( ( RysowanaKomorka.PierwszaKomorkaPaska && RysowanaKomorka.OstatniaKomorkaPaska && !RysowanaKomorka.CzyModyfikowany ) || ( RysowanaKomorka.PierwszaKomorkaPaskaModyfikowanego && RysowanaKomorka.OstatniaKomorkaPaskaModyfikowanego && RysowanaKomorka.CzyModyfikowany ) )
            {
                //Jednokratkowe
                listaPunktow.Clear();
                // Diamond through the edge midpoints: for bounds 0, 0, 50 by 20 the points are (0,
                // 10), (25, 0), (50, 10) and (25, 19).
                listaPunktow.Add( new Point( bounds.Left, bounds.Y + bounds.Size.Height / 2 ) );
                listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Top ) );
                listaPunktow.Add( new Point( bounds.Right, bounds.Y + bounds.Size.Height / 2 ) );
                listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1 ) );

                graphicsCache.Graphics.FillPolygon( backgroundBrush, listaPunktow.ToArray() );
            }
            else if ( ( RysowanaKomorka.PierwszaKomorkaPaska && !RysowanaKomorka.CzyModyfikowany ) || ( RysowanaKomorka.PierwszaKomorkaPaskaModyfikowanego && RysowanaKomorka.CzyModyfikowany ) )
            {
                // First cell: a point runs from the left midpoint up to the top centre. A band
                // from 2 pixels below the top to 3 above the bottom then crosses the right half,
                // joining the next cell's band, before the outline returns to the bottom centre.
                if ( !RysowanaKomorka.IsRoom )
                {
                    //Początek wielokratkowej
                    listaPunktow.Clear();
                    listaPunktow.Add( new Point(bounds.Left, bounds.Y + bounds.Size.Height / 2 - 1 ) ); //Punkt bocznego zacięcia
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Top ) ); //Punkt górny
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Top + 2 ) );
                    listaPunktow.Add( new Point( bounds.Right, bounds.Top + 2 ) );
                    listaPunktow.Add( new Point( bounds.Right, bounds.Bottom - 3 ) ); //Punkt prawy
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 3 ) );
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1 ) ); //Punkt dolny

                    graphicsCache.Graphics.FillPolygon( backgroundBrush, listaPunktow.ToArray() );
                }else
                {
                    //Początek wielokratkowej
                    listaPunktow.Clear();
                    listaPunktow.Add(new Point(bounds.Left, bounds.Y + bounds.Size.Height / 2 - 1)); //Punkt bocznego zacięcia
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Top)); //Punkt górny
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Top + 2));
                    listaPunktow.Add(new Point(bounds.Right, bounds.Top + 2));
                    listaPunktow.Add(new Point(bounds.Right, bounds.Bottom - 3)); //Punkt prawy
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 3));
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1)); //Punkt dolny
                    // Rooms outside edit mode with a non-zero PoraZameldowania get a hatched
                    // triangle over the pointed half: horizontal for 1, vertical for any other
                    // value.
                    if (TrybEdycji == EnumTrybEdycjiDiagramu.Brak)
                    {
                        if (RysowanaKomorka.PoraZameldowania != 0)
                        {
                            var nowePunkty = new List<Point>(3);

                            nowePunkty.Add(new Point(bounds.Left, bounds.Y + bounds.Size.Height / 2)); //Punkt bocznego zacięcia
                            nowePunkty.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Top)); //Punkt górny
                            nowePunkty.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1)); //Punkt dolny
                            var wzor = RysowanaKomorka.PoraZameldowania == 1 ? HatchStyle.DarkHorizontal : HatchStyle.DarkVertical;

                            graphicsCache.Graphics.FillPolygon(backgroundBrush, listaPunktow.ToArray());
                            graphicsCache.Graphics.FillPolygon(new HatchBrush(wzor, appearance.ForeColor, appearance.BackColor), nowePunkty.ToArray());
                        }
                        else
                        {
                            graphicsCache.Graphics.FillPolygon(backgroundBrush, listaPunktow.ToArray());
                        }
                    }
                    else
                    {
                        graphicsCache.Graphics.FillPolygon(backgroundBrush, listaPunktow.ToArray());
                    }
                }
            }
            else if ( ( RysowanaKomorka.OstatniaKomorkaPaska && !RysowanaKomorka.CzyModyfikowany ) || ( RysowanaKomorka.OstatniaKomorkaPaskaModyfikowanego && RysowanaKomorka.CzyModyfikowany ) )
            {
                // Last cell: the first-cell shape mirrored, with the band on the left half and the
                // point on the right.
                if ( !RysowanaKomorka.IsRoom )
                {
                    //Koniec wielokratkowej
                    listaPunktow.Clear();
                    listaPunktow.Add( new Point( bounds.Right, bounds.Y + bounds.Size.Height / 2 ) ); //Punkt bocznego zacięcia
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Top ) ); //Punkt górny
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Top + 2 ) );
                    listaPunktow.Add( new Point( bounds.Left, bounds.Top + 2 ) );
                    listaPunktow.Add( new Point( bounds.Left, bounds.Bottom - 3 ) ); //Punkt prawy
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 3 ) );
                    listaPunktow.Add( new Point( bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1 ) ); //Punkt dolny

                    graphicsCache.Graphics.FillPolygon( backgroundBrush, listaPunktow.ToArray() );
                }else
                {
                    //Koniec wielokratkowej
                    listaPunktow.Clear();
                    listaPunktow.Add(new Point(bounds.Right, bounds.Y + bounds.Size.Height / 2)); //Punkt bocznego zacięcia
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Top)); //Punkt górny
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Top + 2));
                    listaPunktow.Add(new Point(bounds.Left, bounds.Top + 2));
                    listaPunktow.Add(new Point(bounds.Left, bounds.Bottom - 3)); //Punkt prawy
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 3));
                    listaPunktow.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1)); //Punkt dolny
                    if (TrybEdycji == EnumTrybEdycjiDiagramu.Brak)
                    {
                        if (RysowanaKomorka.PoraWymeldowania != 0)
                        {
                            var nowePunkty = new List<Point>(3);

                            nowePunkty.Add(new Point(bounds.Right, bounds.Y + bounds.Size.Height / 2)); //Punkt bocznego zacięcia
                            nowePunkty.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Top)); //Punkt górny
                            nowePunkty.Add(new Point(bounds.Right - bounds.Size.Width / 2, bounds.Bottom - 1)); //Punkt dolny
                            // The check-out hatch is mirrored as well: 1 gives vertical lines and
                            // other non-zero values give horizontal ones.
                            var wzor = RysowanaKomorka.PoraWymeldowania == 1 ? HatchStyle.DarkVertical : HatchStyle.DarkHorizontal;

                            graphicsCache.Graphics.FillPolygon(backgroundBrush, listaPunktow.ToArray());
                            graphicsCache.Graphics.FillPolygon(new HatchBrush(wzor, appearance.ForeColor, appearance.BackColor), nowePunkty.ToArray());
                        }
                        else
                        {
                            graphicsCache.Graphics.FillPolygon(backgroundBrush, listaPunktow.ToArray());
                        }
                    }
                    else
                    {
                        graphicsCache.Graphics.FillPolygon(backgroundBrush, listaPunktow.ToArray());
                    }
                }

                // The label is drawn from the last cell back across the bar. For rooms its length
                // is two cells per day, with more than 12 leftover hours counted as another day: 2
                // days 14 hours gives (2 + 1) * 2 = 6. For other bookings it is the booking's
                // minutes over the smallest chart unit: 90 minutes at 15 gives 6, and a unit of 0
                // gives 1.
                if ( !string.IsNullOrEmpty( RysowanaKomorka.OpisRezerwacji ) && ( RysowanaKomorka.PierwszaKomorkaPaska || RysowanaKomorka.OstatniaKomorkaPaska ) && !RysowanaKomorka.CzyModyfikowany )
                {
                    var rectangle = new Rectangle( bounds.Left, bounds.Top + 1, bounds.Size.Width, bounds.Size.Height );
                    int szerokoscRezerwacji = 1;
                        if ( RysowanaKomorka.IsRoom )
                        {
                            TimeSpan counter = RysowanaKomorka.BookedTo.Subtract( RysowanaKomorka.BookedFrom );
                            int counttime = 0;
                            counttime = counter.Days;
                            if ( counter.Hours > 12 )
                            {
                                counttime++;
                            }
                            szerokoscRezerwacji = counttime * 2;
                        }
                        else
                        {
                            TimeSpan sizea = RysowanaKomorka.BookedTo.Subtract( RysowanaKomorka.BookedFrom );
                            if ( _shJednostkaNaGrafiku > 0 )
                            {
                                szerokoscRezerwacji = ( sizea.Days * 1440 + sizea.Hours * 60 + sizea.Minutes ) / _shJednostkaNaGrafiku;
                            }
                            else
                            {
                                szerokoscRezerwacji = 1;
                            }
                        }
                    // LeftTopCoord.X is the first visible column. If the bar would begin left of
                    // it, the label starts there so the text stays on screen. Otherwise the label
                    // covers n - 1 cells from the bar's start: cell width 50, n 6 and Right 500
                    // give X 225 and width 250.
                    var led = LeftTopCoord;
                    int cellIndexNumberActualShowing = led.X;
                    var stara = Cells.GetCellInfo( cellIndexNumberActualShowing, 0 ).Bounds;
                        if ( stara.X > bounds.Right - bounds.Size.Width * szerokoscRezerwacji + bounds.Size.Width / 2 )
                        {
                            stara = Cells.GetCellInfo( cellIndexNumberActualShowing, 0 ).Bounds;
                            rectangle = new Rectangle( stara.X, bounds.Top + 1, bounds.Right - stara.X - bounds.Size.Width / 2, bounds.Size.Height );
                        }
                        else
                        {
                            rectangle = new Rectangle( bounds.Right - bounds.Size.Width * szerokoscRezerwacji + bounds.Size.Width / 2, bounds.Top + 1, bounds.Size.Width * ( szerokoscRezerwacji - 1 ), bounds.Size.Height );
                        }

                        // The label never starts left of the bounds reported for cell (0, 0).
                        if ( rectangle.X < Cells.GetCellInfo( 0, 0 ).Bounds.X )
                        {
                            rectangle.X = Cells.GetCellInfo( 0, 0 ).Bounds.X;
                        }
                    graphicsCache.Graphics.FillRectangle( backgroundBrush, rectangle.X, rectangle.Y + 1, rectangle.Width, rectangle.Height - 5 );
                    graphicsCache.DrawString( RysowanaKomorka.OpisRezerwacji, _displayTextFont, foreBrush, rectangle, _displayFontFormat );
                }
            }
            else
            {
                // Middle cell: the band covers the cell plus one pixel on each side, so
                // neighbouring bands join without gaps.
                graphicsCache.Graphics.FillRectangle( backgroundBrush, bounds.Left - 1, bounds.Top + 2, bounds.Size.Width + 2, bounds.Size.Height - 5 );
                if ( string.IsNullOrEmpty( RysowanaKomorka.OpisRezerwacji ) )
                {
                    return;
                }

                Rectangle stringRectangle = new Rectangle( bounds.Left, bounds.Top + 1, bounds.Size.Width, bounds.Size.Height );
                bool isSpa = ( ChartInterval != 0 );
                // The cell's offset within its booking, counted by GetSpaCellIndex in minute
                // layouts and by GetRoomCellIndex in the room layout.
                int index = isSpa ? GetSpaCellIndex( RysowanaKomorka ) : GetRoomCellIndex( RysowanaKomorka );

                // A middle cell draws the label only when it reaches the control's right edge,
                // meaning the last cell that would normally draw it lies beyond that edge.
                if ( bounds.Right < Width )
                {
                    return;
                }

                int liczbaKomorekBaner = 1;
                if ( RysowanaKomorka.IsRoom )
                {
                    TimeSpan counter = RysowanaKomorka.BookedTo.Subtract( RysowanaKomorka.BookedFrom );
                    int counttime = 0;
                    counttime = counter.Days;
                    if ( counter.Hours > 12 )
                    {
                        counttime++;
                    }
                    // Rooms use the same span rule as the last cell. Other bookings get one cell
                    // more, so 90 minutes at 15 gives 7.
                    liczbaKomorekBaner = counttime * 2;
                }
                else
                {
                    TimeSpan counter = RysowanaKomorka.BookedTo.Subtract( RysowanaKomorka.BookedFrom );
                    int counttime = 0;
                    counttime = counter.Days * 1440 + counter.Hours * 60 + counter.Minutes;
                    if ( _shJednostkaNaGrafiku > 0 )
                    {
                        liczbaKomorekBaner = counttime / _shJednostkaNaGrafiku + 1;
                    }
                }

                var lt = LeftTopCoord;
                int cellIndexNumberActualShowing = lt.X;
                var pierwszaKomorkaBaneru = Cells.GetCellInfo( cellIndexNumberActualShowing, 0 ).Bounds;
                // When the bar's start is visible, the label runs over index + 1 cells and ends at
                // the middle of this cell.
                if ( pierwszaKomorkaBaneru.X <= bounds.Right - bounds.Size.Width * liczbaKomorekBaner + bounds.Size.Width / 2 )
                {
                    stringRectangle = new Rectangle( bounds.Right - bounds.Size.Width * ( index + 1 ) - bounds.Size.Width / 2, bounds.Top + 1, bounds.Size.Width * ( index + 1 ), bounds.Size.Height );
                }
                else
                {
                    // When the bar's start has scrolled off, a long offset starts the label at 25%
                    // (minute layouts) or 20% (rooms) of the control width. With Width 1000, cell
                    // width 50 and index 16 in a minute layout, 800 > 750 puts the label at X 250.
                    if ( ( isSpa && ( index * bounds.Size.Width ) > 0.75 * Width ) || ( !isSpa && ( index * bounds.Size.Width ) > 0.80 * Width ) ) //Metoda stosowana do poprawnego wyświetlania tekstu, gdy bayer "wchodzi" w zakres kilku ekranów
                    {
                        int firstCellInShowingPart = Convert.ToInt32( ( isSpa ? 0.25 : 0.2 ) * Width );
                        stringRectangle = new Rectangle( firstCellInShowingPart, bounds.Top + 1, bounds.Right - pierwszaKomorkaBaneru.X + bounds.Size.Width, bounds.Size.Height );
                    }
                    else
                    {
                        stringRectangle = new Rectangle( bounds.Left - bounds.Size.Width * ( index ), bounds.Top + 1, bounds.Right - pierwszaKomorkaBaneru.X + bounds.Size.Width, bounds.Size.Height );
                    }
                }

                if ( stringRectangle.X < Cells.GetCellInfo( 0, 0 ).Bounds.X )
                {
                    stringRectangle.X = Cells.GetCellInfo( 0, 0 ).Bounds.X;
                }

                graphicsCache.Graphics.FillRectangle( backgroundBrush, stringRectangle.X, stringRectangle.Y + 1, stringRectangle.Width, stringRectangle.Height - 5 );
                graphicsCache.DrawString( RysowanaKomorka.OpisRezerwacji, _displayTextFont, foreBrush, stringRectangle, _displayFontFormat );
            }
        }

        /// <summary>
        /// Slot offset of a cell from its booking's start, minus 1. Within the same hour it is the
        /// minute difference over the interval. Within the same day it adds whole hours times slots
        /// per hour: at 15 minutes (4 per hour), BookedFrom 10:15 and BookingDate 11:30 give 30/15
        /// + 4 - 15/15 = 5, returned as 4.
        /// </summary>
        private int GetSpaCellIndex( KomorkaGrafikaDane resource )
        {
            int ile = 60 / ChartInterval;

            int minutesConst = resource.BookingDate.Minute - resource.BookedFrom.Minute;
            int hourConst = resource.BookingDate.Hour - resource.BookedFrom.Hour;
            int dayConst = resource.BookingDate.Day - resource.BookedFrom.Day;

            int position = -1;
            if ( hourConst == 0 )
            {
                position = minutesConst / ChartInterval;
            }
            if ( dayConst == 0 && hourConst != 0 )
            {
                int hourMinuteInterwals = (hourConst)*ile;
                position = resource.BookingDate.Minute / ChartInterval + hourMinuteInterwals - resource.BookedFrom.Minute / ChartInterval;
            }
            if ( dayConst != 0 )
            {
                // Across days it counts slots from BookedFrom to EndHour, then from BeginHour on
                // the booking day. With 30-minute slots, EndHour 20, BeginHour 8, BookedFrom 19:00
                // and BookingDate 9:30 the next day: (20 - 19) * 60 / 30 = 2, then 30/30 + (9 - 8)
                // * 2 + 2 = 5, returned as 4.
                int minInCellToEndhours = ( EndHour - resource.BookedFrom.Hour ) * 60 / ChartInterval;
                int minInCellToEndhours2 = resource.BookedFrom.Minute / ChartInterval + minInCellToEndhours;

                if ( BeginHour == resource.BookingDate.Hour )
                {

                    position = resource.BookingDate.Minute / ChartInterval + minInCellToEndhours2;
                }
                else
                {
                    minInCellToEndhours = resource.BookingDate.Hour - BeginHour;
                    position = resource.BookingDate.Minute / ChartInterval + minInCellToEndhours * ile + minInCellToEndhours2;
                }
            }
            return position - 1;
        }

        /// <summary>
        /// Column offset in the room layout: two columns per day plus the booking date's hour,
        /// minus 1. Starts at midnight use the full time difference, other starts use whole dates,
        /// and starts at hour 1 count one column fewer. BookedFrom at hour 0 with BookingDate two
        /// days later at hour 1 gives 2 * 2 + 1 - 1 = 4.
        /// </summary>
        private int GetRoomCellIndex( KomorkaGrafikaDane resource )
        {
            DateTime resourceBookedFrom = resource.BookedFrom;
            DateTime resourceBookingDate = resource.BookingDate;

            TimeSpan daysDifference = ( resourceBookedFrom.Hour == 0 ? resourceBookingDate - resourceBookedFrom : resourceBookingDate.Date - resourceBookedFrom.Date );
            int result = ( resourceBookedFrom.Hour != 1 ? daysDifference.Days * 2 + resourceBookingDate.Hour : daysDifference.Days * 2 - 1 + resourceBookingDate.Hour ); // dzialanie po to, zeby wyliczalo ilosc dni a nie np 1,01

            return result - 1;
        }

        #endregion

        /// <summary>
        /// OnLoaded calls this once. Each call subscribes again, so a second call would make every
        /// handler run twice.
        /// </summary>
        private void InitializeEventHandlers()
        {
            MouseUp += HandlerChartGridMouseUp;
            MouseDown += HandlerChartGridMouseDown;
            MouseMove += HandlerChartGridMouseMove;
            MouseClick += HandlerChartGridMouseClick;
            CellDoubleClick += HandlerChartGridCellDoubleClick;
            FieldValueDisplayText += ChartGrid_FieldValueDisplayText;
            KeyUp += HandlerChartGridKeyUp;
            CustomDrawCell += HandlerChartGridCustomDrawCell;
            ShowMenu += HandlerShowMenu;
            CustomFieldSort += HandlerChartGridCustomFieldSort;
        }

        /// <summary>
        /// Text for the status column. The status code maps through StatusyPokoi to a colour code
        /// and then to a description, shown as the short name and colour joined by "|". Unknown
        /// codes give empty text, and a value that is not an int leaves the default text.
        /// </summary>
        private void ChartGrid_FieldValueDisplayText( object sender, PivotFieldDisplayTextEventArgs e )
        {
            if ( e.Field == null )
            {
                return;
            }

            if ( e.Field.Name == "fieldRoomStatus" )
            {
                int aktualnyKodStatusuPokoju = 0;
                try
                {
                    aktualnyKodStatusuPokoju = (int)e.Value;
                }
                catch ( Exception )
                {
                    aktualnyKodStatusuPokoju = 0;
                    return;
                }

                int KodKoloruStatusu;

                if ( StatusyPokoi.TryGetValue( aktualnyKodStatusuPokoju, out KodKoloruStatusu ) )
                {
                    StatusPokoju opisKoloruStatusu;

                    if ( ListaOpisowStatusowPokoi.TryGetValue( KodKoloruStatusu, out opisKoloruStatusu ) )
                    {
                        e.DisplayText = opisKoloruStatusu.Skrot + "|" + opisKoloruStatusu.Kolor;
                    }
                    else
                    {
                        e.DisplayText = string.Empty;
                    }
                }
                else
                {
                    e.DisplayText = string.Empty;
                }
            }
        }

        private bool _isReadOnly;

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set => _isReadOnly = value;
        }

        private void HandlerChartGridKeyUp( object sender, KeyEventArgs e )
        {
            // Any key release clears the shift flag. Releasing Ctrl books the current
            // multi-selection, which Ctrl-clicks build without booking. Because the control itself
            // is the sender, only the selection path of HandlerMakeBookingClick applies.
            _isShiftPressed = false;
            if ( e.KeyCode == Keys.ControlKey )
            {
                HandlerMakeBookingClick( this, e );
            }
        }

        private void HandlerShowMenu( object sender, PivotGridMenuEventArgs e )
        {
            // Turns off the pivot's built-in menu; MouseUp shows the control's own context menu.
            e.Allow = false;
        }

        private void HandlerChartGridCellDoubleClick( object sender, PivotCellEventArgs e )
        {
            // A double-click on a cell with a non-zero RZN_ID, outside edit mode, asks subscribers
            // to change that booking. RZN_ID is read as a long from row 0, and any cast failure
            // ends the handler. The date passed is the last hover date from MouseMove, not a value
            // read from this cell.
            if ( TrybEdycji != EnumTrybEdycjiDiagramu.Brak )
            {
                return;
            }

            using ( PivotDrillDownDataSource pivotDataSource = e.CreateDrillDownDataSource() )
            {
                if ( pivotDataSource == null )
                {
                    return;
                }

                if ( pivotDataSource.RowCount == 0 )
                {
                    return;
                }

                long rzn_id = 0;
                try
                {
                    rzn_id = (long)pivotDataSource.GetValue( 0, "RZN_ID" );
                }
                catch
                {
                    return;
                }


                KomorkaGrafikaDane selectedGridItem = ZnajdzKomorkeGrafikaPrzezNumerWiersza( pivotDataSource, 0 );

                if ( rzn_id == 0 || BookingResourceChanging == null )
                {
                    return;
                }

                var e1 = new ResourceBookingChangingEventArgs( ( CzyGrafikMiejscHotelowych ), rzn_id, selectedGridItem.ZASID, DataBookinguBiezacePolozenieMyszy );
                e1.ChartGridResource = selectedGridItem;
                BookingResourceChanging( this, e1 );
            }
        }

        #region Custom Field Sorting

        private void HandlerChartGridCustomFieldSort( object sender, PivotGridCustomFieldSortEventArgs e )
        {
            // Orders groups by SortOrder and resources by KolejnoscZasobu from the underlying
            // rows, and only while UseCustomSortOrder is on; other fields keep the pivot's default
            // order.
            if ( !UseCustomSortOrder || ( e.Field.FieldName != "ROZ_Nazwa" && e.Field.FieldName != "ZAS_Nazwa" ) )
            {
                return;
            }

            if ( e.Field.FieldName == "ROZ_Nazwa" )
            {
                var order1 = (int)e.GetListSourceColumnValue( e.ListSourceRowIndex1, "SortOrder" );
                var order2 = (int)e.GetListSourceColumnValue( e.ListSourceRowIndex2, "SortOrder" );
                e.Result = order1.CompareTo( order2 );
            }
            else
            {
                var order1 = (int)e.GetListSourceColumnValue( e.ListSourceRowIndex1, "KolejnoscZasobu" );
                var order2 = (int)e.GetListSourceColumnValue( e.ListSourceRowIndex2, "KolejnoscZasobu" );
                e.Result = order1.CompareTo( order2 );
            }

            e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Metoda wykorzystywana w przesuwaniu rezerwacji na grafiku 
        /// </summary>
        private void HandlerChartGridMouseMove( object sender, MouseEventArgs e )
        {
            // Hover state is reset first, so moving off the cells clears the highlight. Hover
            // tracking and the drag preview both stop here when nothing subscribes to
            // ShowReservationTooltip.
            ZASIDBiezacePolozenieMyszy = 0;
            MiejsceBiezacePolozenieMyszy = 0;
            DataBookinguBiezacePolozenieMyszy = DateTime.MinValue;

            if ( ShowReservationTooltip == null )
            {
                return;
            }

            PivotGridHitInfo hitInfo = CalcHitInfo( e.Location );
            if ( hitInfo == null || hitInfo.HitTest != PivotGridHitTest.Cell || hitInfo.CellInfo == null )
            {
                return;
            }

            KomorkaGrafikaDane Komorka = DaneKomorkiGrida( hitInfo, false );
            if ( Komorka == null )
            {
                return;
            }

            ZASIDBiezacePolozenieMyszy = Komorka.ZASID;
            MiejsceBiezacePolozenieMyszy = Komorka.NumerMiejsca;
            DataBookinguBiezacePolozenieMyszy = Komorka.BookingDate;

            // The drag preview runs only when a booking was grabbed in an edit mode, and is
            // rebuilt only when the pointer enters a different record than last time.
            if ( EdytowanyObiektDiagramu != null && TrybEdycji != EnumTrybEdycjiDiagramu.Brak )
            {
                //Pętla odpowiedzialna za komórki przeciągane
                IEnumerable<KomorkaGrafikaDane> komorki = null;
                DateTime dataPoczatkowa = DateTime.MaxValue;
                DateTime dataKoncowa = DateTime.MinValue;

                bool zajeta = false;
                //Gdy przeciągamy nową komórkę
                if ( Komorka.IDRekordu != OstatniePoleNaJakimStojeMysza )
                {
                    if ( TrybEdycji == EnumTrybEdycjiDiagramu.Przesuwanie )
                    {
                        if ( CzyGrafikMiejscHotelowych )
                        {
                            // Room-layout move: takes cells of the same line whose day lies
                            // strictly inside the span around the hovered day, plus Hour 1 of the
                            // first day and Hour 0 of the last. With 1 day to the left and 2 to
                            // the right of day D, that is D-1 Hour 1, all of D and D+1, and D+2
                            // Hour 0.
                            komorki = ListaDanychDiagramu.ListaKomorekOpisujacychLinijkeGrafika( Komorka ).Where(
                                    K => ( K.Period < Komorka.Period.AddDays( IloscKomorekZPrawej ) && K.Period > Komorka.Period.AddDays( -IloscKomorekZLewej ) ) || ( ( K.Period == Komorka.Period.AddDays( -IloscKomorekZLewej ) && K.Hour == 1 ) || ( K.Period == Komorka.Period.AddDays( IloscKomorekZPrawej ) && K.Hour == 0 ) ) );
                        }
                        else
                        {
                            // Minute-layout move: takes cells from interval * left minutes before
                            // the hovered cell to interval * right minutes after it. At 30 minutes
                            // with 2 left, 1 right and the pointer at 10:00, this is 9:00 to
                            // 10:30.
                            komorki = ListaDanychDiagramu.ListaKomorekOpisujacychLinijkeGrafika( Komorka ).Where(
                                    K => ( K.BookingDate >= Komorka.BookingDate.AddMinutes( -_interval * IloscKomorekZLewej ) && K.BookingDate <= Komorka.BookingDate.AddMinutes( _interval * IloscKomorekZPrawej ) ) );
                        }

                        dataPoczatkowa = DateTime.MaxValue;
                        dataKoncowa = DateTime.MinValue;

                        //Sprawdzenie, czy komórka nie jest zajeta.
                        foreach ( KomorkaGrafikaDane P in komorki )
                        {
                            // Tracks the earliest and latest dates for the bar's ends and stops at
                            // the first cell with CzyZajetaDoZaznaczania; in that case the earlier
                            // preview stays in place.
                            if ( P.BookingDate < dataPoczatkowa )
                            {
                                dataPoczatkowa = P.BookingDate;
                            }
                            if ( P.BookingDate > dataKoncowa )
                            {
                                dataKoncowa = P.BookingDate;
                            }

                            if ( P.CzyZajetaDoZaznaczania )
                            {
                                zajeta = true;
                                break;
                            }
                        }

                        // In the room layout the preview also moves only onto cells with the same
                        // Hour as the grabbed cell.
                        if ( !zajeta && ( !CzyGrafikMiejscHotelowych || ( Komorka.Hour == EdytowanyObiektDiagramu.Hour ) ) )
                        {
                            OstatniePoleNaJakimStojeMysza = Komorka.IDRekordu;
                            // The old preview is unmarked by index before the new cells are
                            // marked, and their first and last flags are set from the tracked
                            // dates.
                            foreach ( int i in ListaIDKomorekPrzesuwanychBiezaca )
                            {
                                TablicaDanych[i].CzyModyfikowany = false;
                                TablicaDanych[i].PierwszaKomorkaPaskaModyfikowanego = false;
                                TablicaDanych[i].OstatniaKomorkaPaskaModyfikowanego = false;
                            }
                            ListaIDKomorekPrzesuwanychBiezaca.Clear();
                            foreach ( KomorkaGrafikaDane P in komorki )
                            {
                                P.CzyModyfikowany = true;
                                if ( P.BookingDate == dataPoczatkowa )
                                {
                                    P.PierwszaKomorkaPaskaModyfikowanego = true;
                                }
                                else
                                {
                                    P.PierwszaKomorkaPaskaModyfikowanego = false;
                                }
                                if ( P.BookingDate == dataKoncowa )
                                {
                                    P.OstatniaKomorkaPaskaModyfikowanego = true;
                                }
                                else
                                {
                                    P.OstatniaKomorkaPaskaModyfikowanego = false;
                                }

                                ListaIDKomorekPrzesuwanychBiezaca.Add( P.IDRekordu );
                            }
                        }
                    }
                    else
                    {
                        //tryb zmiany dlugosci

                        if ( EdytowanyObiektDiagramu.OstatniaKomorkaPaska )
                        {
                            // Length change: grabbing the last cell keeps BookedFrom and moves the
                            // end to the pointer; grabbing any other cell keeps BookedTo and moves
                            // the start.
                            komorki = ListaDanychDiagramu.ListaKomorekOpisujacychLinijkeGrafika( EdytowanyObiektDiagramu ).Where(
                                    K => ( K.BookingDate <= Komorka.BookingDate && K.BookingDate >= EdytowanyObiektDiagramu.BookedFrom ) );
                        }
                        else
                        {
                            komorki = ListaDanychDiagramu.ListaKomorekOpisujacychLinijkeGrafika( EdytowanyObiektDiagramu ).Where(
                                    K => ( K.BookingDate >= Komorka.BookingDate && K.BookingDate <= EdytowanyObiektDiagramu.BookedTo ) );
                        }

                        dataPoczatkowa = DateTime.MaxValue;
                        dataKoncowa = DateTime.MinValue;

                        //Sprawdzenie, czy komórka nie jest zajeta.
                        foreach ( KomorkaGrafikaDane P in komorki )
                        {
                            if ( P.BookingDate < dataPoczatkowa )
                            {
                                dataPoczatkowa = P.BookingDate;
                            }
                            if ( P.BookingDate > dataKoncowa )
                            {
                                dataKoncowa = P.BookingDate;
                            }

                            if ( P.CzyZajetaDoZaznaczania )
                            {
                                zajeta = true;
                                break;
                            }
                        }

                        // As with moving, an occupied cell in the new range leaves the previous
                        // preview in place.
                        if ( !zajeta )
                        {
                            {
                                OstatniePoleNaJakimStojeMysza = Komorka.IDRekordu;
                                foreach ( int i in ListaIDKomorekPrzesuwanychBiezaca )
                                {
                                    TablicaDanych[i].CzyModyfikowany = false;
                                    TablicaDanych[i].PierwszaKomorkaPaskaModyfikowanego = false;
                                    TablicaDanych[i].OstatniaKomorkaPaskaModyfikowanego = false;
                                }
                                ListaIDKomorekPrzesuwanychBiezaca.Clear();
                                foreach ( KomorkaGrafikaDane P in komorki )
                                {
                                    P.CzyModyfikowany = true;
                                    if ( P.BookingDate == dataPoczatkowa )
                                    {
                                        P.PierwszaKomorkaPaskaModyfikowanego = true;
                                    }
                                    else
                                    {
                                        P.PierwszaKomorkaPaskaModyfikowanego = false;
                                    }
                                    if ( P.BookingDate == dataKoncowa )
                                    {
                                        P.OstatniaKomorkaPaskaModyfikowanego = true;
                                    }
                                    else
                                    {
                                        P.OstatniaKomorkaPaskaModyfikowanego = false;
                                    }

                                    ListaIDKomorekPrzesuwanychBiezaca.Add( P.IDRekordu );
                                }
                            }
                        }
                    }
                }
            }

            Invalidate();
        }

        public void UsunOznaczenieKomorekJakoModyfikowanych()
        {
            // Ends a drag visually. It forgets the edited object, clears every preview flag, sets
            // IsBooked back on the original cells still listed in ListaIDKomorekPrzesuwanychStart,
            // and empties that list.
            EdytowanyObiektDiagramu = null;
            //Pętla odpowiedzialna za usunięcie kolorów uzupełniania zaznaczenia.
            foreach ( KomorkaGrafikaDane P in TablicaDanych.Where( K => K.CzyModyfikowany ) )
            {
                P.CzyModyfikowany = false;
                P.OstatniaKomorkaPaskaModyfikowanego = false;
                P.PierwszaKomorkaPaskaModyfikowanego = false;
            }

            foreach ( int i in ListaIDKomorekPrzesuwanychStart )
            {
                TablicaDanych[i].IsBooked = true;
                TablicaDanych[i].CzyModyfikowany = false;
                TablicaDanych[i].PierwszaKomorkaPaskaModyfikowanego = false;
                TablicaDanych[i].OstatniaKomorkaPaskaModyfikowanego = false;
            }
            ListaIDKomorekPrzesuwanychStart.Clear();
        }

        public void ZwinMiejsca( bool CzyZwinac )
        {
            if ( CzyZwinac )
            {
                // Collapses or expands every value of the resource-group field.
                _fieldRodzajZasobow.CollapseAll();
            }
            else
            {
                _fieldRodzajZasobow.ExpandAll();
            }
        }

        /// <summary>
        /// Metoda wykorzystywana w przenoszeniu i przesuwaniu rezerwacji na grafiku
        /// </summary>
        private void HandlerChartGridMouseDown( object sender, MouseEventArgs e )
        {
            PivotGridHitInfo hitInfo = CalcHitInfo( e.Location );
            var hitInfo1 = CalcHitInfo( e.Location );
            hitInfo = hitInfo1;
            if ( hitInfo1 == null || hitInfo.CellInfo == null || e.Button != MouseButtons.Left )
            {
                if ( hitInfo != null && hitInfo.CellInfo == null && hitInfo.ValueInfo != null )
                {
                    var collapsedButtonViewInfo = hitInfo.ValueInfo.Data.ViewInfo.GetViewInfoAtPoint( e.Location );
                    if ( !( collapsedButtonViewInfo is PivotFieldValueCollapsedButtonViewInfo ) )
                    {
                        //To prevent a style resetting, the MouseClick event should be handled in this case.
                        DXMouseEventArgs.GetMouseArgs( e ).Handled = true;
                    }
                }

                return;
            }

            if ( hitInfo.HitTest != PivotGridHitTest.Cell )
            {
                return;
            }

            KomorkaGrafikaDane IndexPolaGrafika = DaneKomorkiGrida( hitInfo, false );

            if ( IndexPolaGrafika == null )
            {
                return;
            }

            // Focuses the clicked cell. Without Ctrl the selection becomes just this cell; with
            // Ctrl the pivot's own multi-selection is left to grow.
            Cells.FocusedCell = new Point( hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex );

            if ( ModifierKeys != Keys.Control )
            {
                Cells.MultiSelection.SetSelection( new Point( hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex ) );
            }

            // On a right click, booked cells raise the tooltip event and free cells ask for room
            // information, with the ZASID as sender.
            if ( e.Button == MouseButtons.Right && ShowReservationTooltip != null )
            {
                if ( IndexPolaGrafika.IsBooked )
                {
                    ShowReservationTooltip( sender, new ReservationToolTipInfoEventArgs( IndexPolaGrafika, hitInfo.HitPoint, ( ChartGridHourMode != EnumHourMode.None ) ) );
                }
                else
                {
                    var komorka = DaneKomorkiGrida( hitInfo, false );

                    if ( komorka != null && ZadanieInformacjiOPokoju != null )
                    {
                        ZadanieInformacjiOPokoju( komorka.ZASID, EventArgs.Empty );
                    }
                }
            }

            // A drag starts only on a left press, in an edit mode, over an occupied cell. For a
            // length change the cell must also be the first or last cell of its bar.
            if ( !IndexPolaGrafika.CzyZajetaDoZaznaczania || e.Button != MouseButtons.Left || TrybEdycji == EnumTrybEdycjiDiagramu.Brak || ( TrybEdycji == EnumTrybEdycjiDiagramu.ZmianaDlugosci && !IndexPolaGrafika.PierwszaKomorkaPaska && !IndexPolaGrafika.OstatniaKomorkaPaska ) )
            {
                return;
            }

            EdytowanyObiektDiagramu = (KomorkaGrafikaDane)IndexPolaGrafika.Clone();
            _beginMouseLocation = e.Location;

            if ( EdytowanyObiektDiagramu != null )
            {
                OstatniePoleNaJakimStojeMysza = EdytowanyObiektDiagramu.IDRekordu;

                IloscKomorekZLewej = 0;
                IloscKomorekZPrawej = 0;

                DateTime dataPoczatkowa = DateTime.MaxValue;
                DateTime dataKoncowa = DateTime.MinValue;

                // Takes every cell of the grabbed booking line: same ZASID and RZL_ID, and the
                // same place with hostel bookings. Each one is hidden as booked, shown as preview
                // with its own first and last flags, and its index goes into both lists.
                foreach ( KomorkaGrafikaDane P in TablicaDanych.Where( K => K.ZASID == EdytowanyObiektDiagramu.ZASID && K.RZL_ID == EdytowanyObiektDiagramu.RZL_ID && ( !CzyRezerwacjeHostelowe || K.NumerMiejsca == EdytowanyObiektDiagramu.NumerMiejsca ) ) )
                {
                    if ( CzyGrafikMiejscHotelowych )
                    {
                        if ( dataPoczatkowa > P.Period )
                        {
                            dataPoczatkowa = P.Period;
                        }
                        if ( dataKoncowa < P.Period )
                        {
                            dataKoncowa = P.Period;
                        }
                    }
                    else
                    {
                        // Minute layouts count the cells before and after the grabbed one: cells
                        // at 9:00, 9:30, 10:00 and 10:30 grabbed at 10:00 give 2 to the left and 1
                        // to the right.
                        if ( P.BookingDate > EdytowanyObiektDiagramu.BookingDate )
                        {
                            IloscKomorekZPrawej++;
                        }
                        else if ( P.BookingDate < EdytowanyObiektDiagramu.BookingDate )
                        {
                            IloscKomorekZLewej++;
                        }
                    }

                    ListaIDKomorekPrzesuwanychStart.Add( P.IDRekordu );
                    ListaIDKomorekPrzesuwanychBiezaca.Add( P.IDRekordu );
                    P.IsBooked = false;
                    P.CzyModyfikowany = true;
                    P.PierwszaKomorkaPaskaModyfikowanego = P.PierwszaKomorkaPaska;
                    P.OstatniaKomorkaPaskaModyfikowanego = P.OstatniaKomorkaPaska;
                }

                if ( CzyGrafikMiejscHotelowych )
                {
                    // The room layout counts whole days instead: a bar on days D to D+3 grabbed on
                    // D+1 gives 1 to the left and 2 to the right.
                    IloscKomorekZLewej = (int)EdytowanyObiektDiagramu.Period.Subtract( dataPoczatkowa ).TotalDays;
                    IloscKomorekZPrawej = (int)dataKoncowa.Subtract( EdytowanyObiektDiagramu.Period ).TotalDays;
                }
            }
        }

        /// <summary>
        /// Metoda wykorzystywana przy przenoszeniu i przesuwaniu rezerwacji na grafiku
        /// </summary>
        private void HandlerChartGridMouseUp( object sender, MouseEventArgs e )
        {
            ZablokujOdswiezanie = false;
            PivotGridHitInfo hitInfo = CalcHitInfo( e.Location );

            // Released off the cells: previews and selection are dropped, and in an edit mode
            // ZmianaTrybuEdycji reports Brak with the enum value as sender. ZablokujOdswiezanie
            // reads true during that call when the hit had no cell info, and is false again
            // afterwards.
            if ( hitInfo.HitTest != PivotGridHitTest.Cell )
            {
                UnselectAllResources();
                DeselectCells();
                if ( TrybEdycji != EnumTrybEdycjiDiagramu.Brak && ZmianaTrybuEdycji != null )
                {
                    if ( ( hitInfo.CellInfo == null ) )
                    {
                        ZablokujOdswiezanie = true;
                    }
                    ZmianaTrybuEdycji( EnumTrybEdycjiDiagramu.Brak, EventArgs.Empty );
                }
                UsunOznaczenieKomorekJakoModyfikowanych();
                ZablokujOdswiezanie = false;
            }
            else
            {
                // Any multi-selection counts, whether it came from dragging or from Ctrl-clicks.
                bool czyZaznaczona = ( Cells.MultiSelection.SelectedCells.Count != 0 );

                //wykonanie rezerwacji pojedynczego punktu w grafiku PPM
                if ( TrybEdycji == EnumTrybEdycjiDiagramu.Brak )
                {
                    // Right click with menu items: booking is enabled only when there is a
                    // selection, and items marked OnlyForReservation only while an edited object
                    // exists. ChartGridShowContextMenu can cancel the menu, and without the
                    // default menu _contextMenu is null so nothing is shown.
                    if ( ChartGridContextMenuItems.Count > 0 && e.Button == MouseButtons.Right )
                    {
                        if ( hitInfo.CellInfo != null )
                        {
                            if ( _bookingMenuItem != null )
                            {
                                _bookingMenuItem.Enabled = czyZaznaczona;
                            }

                            var CzyMoznaPrzenoscRezerwacjeIliMoznaPrzenosicTylkoJesliRadioSieGdzies = ( EdytowanyObiektDiagramu != null );

                            foreach ( ChartGridMenuItem chartGridMenuItem in _chartGridContextMenuItems )
                            {
                                if ( chartGridMenuItem.OnlyForReservation )
                                {
                                    chartGridMenuItem.Enabled = CzyMoznaPrzenoscRezerwacjeIliMoznaPrzenosicTylkoJesliRadioSieGdzies;
                                }
                            }

                            var ev = new ChartGridShowContextMenuEventArgs( hitInfo.CellInfo.RowIndex, hitInfo.CellInfo.ColumnIndex );

                            if ( ChartGridShowContextMenu != null )
                            {
                                ChartGridShowContextMenu( sender, ev );
                            }

                            if ( !ev.Cancel )
                            {
                                _contextMenu?.Show( this, hitInfo.HitPoint );
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else if ( ModifierKeys != Keys.Control && ( czyZaznaczona || _isShiftPressed ) )
                    {
                        // Releasing over a selection without Ctrl books it at once. The point
                        // argument matters only for an empty selection, which this branch rules
                        // out.
                        if ( czyZaznaczona )
                        {
                            if ( hitInfo.CellInfo != null )
                            {
                                HandlerMakeBookingClick( new Point( hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex ), e );
                            }
                            else
                            {
                                HandlerMakeBookingClick( new Point( Cells.MultiSelection.SelectedCells[0].X, Cells.MultiSelection.SelectedCells[0].Y ), e );
                            }
                        }

                        return;
                    }
                    else if ( !czyZaznaczona && hitInfo.CellInfo != null && _interval != 0 && ModifierKeys == Keys.Shift && ModifierKeys != Keys.Control )
                    {
                        // A Shift-click with no selection in a minute layout books the single
                        // clicked cell if it is free.
                        var ss = new Point( hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex );
                        bool CzyZwinietaBunkaGrafika = false;
                        KomorkaGrafikaDane grafikKomorka = GetBookingInfoByCellPoint( ss, out CzyZwinietaBunkaGrafika );
                        if ( !grafikKomorka.CzyZajetaDoZaznaczania )
                        {
                            HandlerMakeBookingClick( ss, e );
                            return;
                        }
                    }
                }
                else
                {
                    var komorkaPoczatkowa = CalcHitInfo( _beginMouseLocation );
                    var komorkaEnd = CalcHitInfo( e.Location );
                    // Release after a drag: the drag must have begun on a cell. With no original
                    // cells nothing is sent and the mode stays as it is.
                    if ( komorkaPoczatkowa.CellInfo != null )
                    {
                        int zasid = 0;
                        byte numerMiejsca = 0;
                        string nazwaZasobu = string.Empty;
                        DateTime dataStart = DateTime.MinValue;
                        DateTime dataKoniec = DateTime.MaxValue;

                        DataPoczatkuPrzenoszenia = DateTime.MaxValue;
                        DataKoncaPrzenoszenia = DateTime.MinValue;

                        DataSet dt = null;

                        if ( TrybEdycji == EnumTrybEdycjiDiagramu.Przesuwanie && EdytowanyObiektDiagramu != null )
                        {
                            // For a move, the provider lists every resource of the booking; these
                            // are used below to shift the other rooms along with the dragged one.
                            dt = _chartGridResourceProvider.ListaZasobowRezerwacji( EdytowanyObiektDiagramu.RZN_ID );
                        }

                        var dataComingStart = DateTime.MinValue;
                        var dataComingEnd = DateTime.MinValue;

                        if ( ListaIDKomorekPrzesuwanychStart.Count > 0 )
                        {
                            // The booking's full range is taken from the first original cell.
                            dataComingStart = TablicaDanych[ListaIDKomorekPrzesuwanychStart[0]].BookedFrom;
                            dataComingEnd = TablicaDanych[ListaIDKomorekPrzesuwanychStart[0]].BookedTo;
                        }
                        else
                        {
                            return;
                        }

                        // Earliest and latest dates among the original cells on the chart. The
                        // names are swapped: dataKoniec holds the earliest date and dataStart the
                        // latest.
                        foreach ( int i in ListaIDKomorekPrzesuwanychStart )
                        {
                            if ( dataKoniec > TablicaDanych[i].BookingDate )
                            {
                                dataKoniec = TablicaDanych[i].BookingDate;
                            }
                            if ( dataStart < TablicaDanych[i].BookingDate )
                            {
                                dataStart = TablicaDanych[i].BookingDate;
                            }
                        }

                        int ileDniPrzejediagonalPrzyPrzeciagnieciu = 0;
                        int ileDniPrzejediagonalPrzyPrzeciagnieciu2 = 0;

                        // Days by which the booking reaches past the loaded chart on each side. A
                        // booking starting on day 1 whose first loaded cell is day 3 gives 2,
                        // which is added back to the new start below.
                        if ( dataComingStart.Date < dataKoniec.Date )
                        {
                            TimeSpan counter = dataKoniec.Date.Subtract( dataComingStart.Date );
                            ileDniPrzejediagonalPrzyPrzeciagnieciu = (int)counter.TotalDays;
                        }

                        if ( dataComingEnd.Date > dataStart.Date )
                        {
                            TimeSpan counter = dataComingEnd.Date.Subtract( dataStart.Date );
                            ileDniPrzejediagonalPrzyPrzeciagnieciu2 = (int)counter.TotalDays;
                        }

                        foreach ( int i in ListaIDKomorekPrzesuwanychBiezaca )
                        {
                            // An occupied preview cell aborts with a message and resets the mode.
                            // Otherwise the first preview cell fixes the target resource, and the
                            // preview's dates give the new range.
                            if ( TablicaDanych[i].CzyZajetaDoZaznaczania )
                            {
                                UsunOznaczenieKomorekJakoModyfikowanych();
                                TrybEdycji = EnumTrybEdycjiDiagramu.Brak;
                                DeselectCells();
                                MBox.PokazKomunikatBledu( NapisyKontrolek.Napis( "Rezerwacja archiwalna nie podlega modyfikacji" ) );
                                return;
                            }
                            if ( zasid == 0 )
                            {
                                zasid = TablicaDanych[i].ZASID;
                                numerMiejsca = TablicaDanych[i].NumerMiejsca;
                                nazwaZasobu = TablicaDanych[i].ZAS_Nazwa;
                            }
                            if ( DataPoczatkuPrzenoszenia > TablicaDanych[i].BookingDate )
                            {
                                DataPoczatkuPrzenoszenia = TablicaDanych[i].BookingDate;
                            }
                            if ( DataKoncaPrzenoszenia < TablicaDanych[i].BookingDate )
                            {
                                DataKoncaPrzenoszenia = TablicaDanych[i].BookingDate;
                            }
                        }

                        if ( ileDniPrzejediagonalPrzyPrzeciagnieciu > 0 )
                        {
                            DataPoczatkuPrzenoszenia = DataPoczatkuPrzenoszenia.AddDays( -ileDniPrzejediagonalPrzyPrzeciagnieciu );
                        }
                        if ( ileDniPrzejediagonalPrzyPrzeciagnieciu2 > 0 )
                        {
                            DataKoncaPrzenoszenia = DataKoncaPrzenoszenia.AddDays( ileDniPrzejediagonalPrzyPrzeciagnieciu2 );
                        }

                        // A move keeps the booking's duration: the start becomes the new end minus
                        // BookedTo - BookedFrom, so a 3-day booking ending on E starts on E minus
                        // 3 days.
                        if ( TrybEdycji == EnumTrybEdycjiDiagramu.Przesuwanie )
                        {
                            DataPoczatkuPrzenoszenia = DataKoncaPrzenoszenia.AddMinutes( -dataComingEnd.Subtract( dataComingStart ).TotalMinutes );
                        }

                        PrzesuwanieNaGrafikuEventArgs przesuwanieNaGrafikuEventArgs = new PrzesuwanieNaGrafikuEventArgs( EdytowanyObiektDiagramu.RZN_ID, EdytowanyObiektDiagramu.RZL_ID, EdytowanyObiektDiagramu.RZMID, EdytowanyObiektDiagramu.NumerMiejsca, zasid, numerMiejsca, DataPoczatkuPrzenoszenia, DataKoncaPrzenoszenia, EdytowanyObiektDiagramu.BookingNumber, EdytowanyObiektDiagramu.IsRoom, TrybEdycji, RodzajWidoku, nazwaZasobu );

                        przesuwanieNaGrafikuEventArgs.TabelaPrzekodowanZasobow.Clear();

                        // The booking's other resources shift by the same number of rows. An old
                        // room at position 4 and a new one at 6 give a difference of 2, so a
                        // second room at 5 maps to the name at 7. Only the Hotel view fills this
                        // map, targets outside the list are skipped, and an unknown old or new
                        // name cancels the event.
                        if ( dt != null && dt.Tables.Count > 0 )
                        {
                            int zasidStareKomorki = 0;
                            int zasidNoweKomorki = 0;
                            int roznica = 0;

                            if ( PosortowanaListaZasobow().TryGetValue( EdytowanyObiektDiagramu.ZAS_Nazwa, out zasidStareKomorki ) )
                            {
                                if ( PosortowanaListaZasobow().TryGetValue( nazwaZasobu, out zasidNoweKomorki ) )
                                {
                                    roznica = zasidNoweKomorki - zasidStareKomorki;
                                }
                                else
                                {
                                    zasidNoweKomorki = -1;
                                }
                            }
                            else
                            {
                                zasidStareKomorki = -1;
                            }

                            if ( zasidNoweKomorki >= 0 && zasidStareKomorki >= 0 )
                            {
                                string nowaNazwaZasobu = string.Empty;
                                string staraNazwaZasobu = string.Empty;

                                foreach ( DataRow dataRow in dt.Tables[0].Rows )
                                {
                                    nowaNazwaZasobu = string.Empty;
                                    staraNazwaZasobu = string.Empty;

                                    switch ( RodzajWidoku )
                                    {
                                    case EnumRodzajWidokuDiagramu.Hotel:
                                        staraNazwaZasobu = (string)dataRow["ZAS_Nazwa"];
                                        if ( PosortowanaListaZasobow().TryGetValue( staraNazwaZasobu, out zasidStareKomorki ) )
                                        {
                                            zasidNoweKomorki = zasidStareKomorki + roznica;
                                            if ( zasidNoweKomorki >= 0 && zasidNoweKomorki < PosortowanaListaZasobow().Keys.Count )
                                            {
                                                if ( !m_PosortowanaListaZasobowOdwrotna.TryGetValue( zasidNoweKomorki, out nowaNazwaZasobu ) )
                                                {
                                                    nowaNazwaZasobu = string.Empty;
                                                }
                                            }
                                        }
                                        break;
                                    }

                                    if ( nowaNazwaZasobu.Length > 0 && !przesuwanieNaGrafikuEventArgs.TabelaPrzekodowanZasobow.ContainsKey( staraNazwaZasobu ) )
                                    {
                                        przesuwanieNaGrafikuEventArgs.TabelaPrzekodowanZasobow.Add( staraNazwaZasobu, nowaNazwaZasobu );
                                    }
                                }
                            }
                            else
                            {
                                przesuwanieNaGrafikuEventArgs.Cancel = true;
                            }
                            dt = null;
                        }

                        if ( !przesuwanieNaGrafikuEventArgs.Cancel )
                        {
                            ChartGridResourceDateChanged( this, przesuwanieNaGrafikuEventArgs );
                        }

                        // On success the original list is emptied, so the cleanup below leaves the
                        // old cells unbooked on the chart; after a cancel they are restored.
                        if ( !przesuwanieNaGrafikuEventArgs.Cancel )
                        {
                            ListaIDKomorekPrzesuwanychStart.Clear();
                        }
                    }

                    // Once past the checks above, the release returns to Brak. It raises the same
                    // ZablokujOdswiezanie signal as the off-cell path when the end point has no
                    // cell info.
                    TrybEdycji = EnumTrybEdycjiDiagramu.Brak;
                    DeselectCells();
                    UsunOznaczenieKomorekJakoModyfikowanych();
                    if ( ZmianaTrybuEdycji != null )
                    {
                        if ( ( komorkaEnd.CellInfo == null ) )
                        {
                            ZablokujOdswiezanie = true;
                        }
                        ZmianaTrybuEdycji( EnumTrybEdycjiDiagramu.Brak, EventArgs.Empty );
                    }

                    Cursor = Cursors.Default;
                }
            }
        }

        private List<KomorkaGrafikaDane> GetChartGridGroupResources( KomorkaGrafikaDane editingItem )
        {
            // Returns one cell per RZL_ID of the edited booking's RZN_ID, taken from the bound
            // list. When DataSource is a filtered query rather than a List, the result is empty.
            // The edited item is added when its own RZL_ID is missing.
            var listaKlawiszyDoDodania = new List<KomorkaGrafikaDane>();

            var listaZasobowGrafika = bsZrodloDanych.DataSource as List<KomorkaGrafikaDane>;

            if ( listaZasobowGrafika == null )
            {
                return listaKlawiszyDoDodania;
            }

            IList<long> listaGrup = new List<long>();

            foreach ( KomorkaGrafikaDane ListaZasobowGrafika in listaZasobowGrafika )
            {
                if ( ( ListaZasobowGrafika.RZN_ID == editingItem.RZN_ID ) )
                {
                    if ( !listaGrup.Contains( ListaZasobowGrafika.RZL_ID ) )
                    {
                        listaKlawiszyDoDodania.Add( ListaZasobowGrafika );
                        listaGrup.Add( ListaZasobowGrafika.RZL_ID );
                    }
                }
            }

            if ( !listaGrup.Contains( editingItem.RZL_ID ) )
            {
                listaKlawiszyDoDodania.Add( editingItem );
            }

            return listaKlawiszyDoDodania;
        }

        private void SetGridOptionsView()
        {
            // Hides every total and header, so only row values, column values and cells are shown.
            OptionsView.HideAllTotals();
            OptionsView.ShowFilterHeaders = false;
            OptionsView.ShowFilterSeparatorBar = false;
            OptionsView.ShowDataHeaders = false;
            OptionsView.ShowColumnHeaders = false;
            OptionsView.ShowColumnGrandTotals = false;
            OptionsView.ShowColumnTotals = false;
            OptionsView.ShowRowGrandTotals = false;
            OptionsView.ShowRowTotals = false;
        }

        private void InitializeContextMenu()
        {
            // With the default menu off no menu is built, and the control does not show items the
            // host adds to ChartGridContextMenuItems.
            if ( !UseDefaultContextMenu )
            {
                return;
            }

            _bookingMenuItem = new ChartGridMenuItem( "Rezerwuj", new EventHandler( HandlerMakeBookingClick ), -1, false );
            _deleteBooking = new ChartGridMenuItem( "Anuluj", new EventHandler( HandlerDeleteBookingClick ), 10, true );
            // Items already in the public list, such as ones the host added before loading, are
            // sorted together with these two by ChartGridMenuItemComparer.
            ChartGridContextMenuItems.Add( _bookingMenuItem );
            ChartGridContextMenuItems.Add( _deleteBooking );
            _chartGridContextMenuItems.Sort( new ChartGridMenuItemComparer() );

            _contextMenu = new ContextMenu();
            foreach ( ChartGridMenuItem menuItem in ChartGridContextMenuItems )
            {
                _contextMenu.MenuItems.Add( menuItem );
            }
        }

        private void HandlerMakeBookingClick( object sender, EventArgs e )
        {
            // Turns the selection into bookings. Selected cells are grouped per resource (and per
            // place for hostel bookings), sorted, and split into runs of free cells in consecutive
            // columns. Each run becomes one booking from its first cell's date to the end set by
            // FinalizeBooking, so selected columns 3, 4, 5 and 7 give two bookings: 3 to 5, and 7.
            // An occupied cell inside a run also splits it.
            if ( IsReadOnly )
            {
                return;
            }

            var listaRezerwacji = new List<KomorkaGrafikaDane>();
            IDictionary<string, List<KomorkaGrafikaDane>> komorkiWgZasobu = new Dictionary<string, List<KomorkaGrafikaDane>>();
            KomorkaGrafikaDane komorka;
            string klucz = string.Empty;
            bool czyGrafikZwiniety = false;
            bool czyKomorkaZwinieta = false;

            if ( !Cells.MultiSelection.SelectedCells.IsEmpty )
            {
                // The chart counts as collapsed only if every selected cell came from a collapsed
                // row.
                czyGrafikZwiniety = true;
                foreach ( Point punkt in Cells.MultiSelection.SelectedCells )
                {
                    komorka = GetBookingInfoByCellPoint( punkt, out czyKomorkaZwinieta );
                    if ( !czyKomorkaZwinieta )
                    {
                        czyGrafikZwiniety = false;
                    }

                    if ( !CzyGrafikMiejscHotelowych || !CzyRezerwacjeHostelowe )
                    {
                        klucz = komorka.ZASID.ToString();
                    }
                    else
                    {
                        klucz = komorka.ZASID.ToString() + "-" + komorka.NumerMiejsca.ToString();
                    }

                    if ( !komorkiWgZasobu.ContainsKey( klucz ) )
                    {
                        komorkiWgZasobu.Add( klucz, new List<KomorkaGrafikaDane>() );
                    }

                    komorkiWgZasobu[klucz].Add( komorka );
                }
            }
            else if ( sender is Point )
            {
                // With no selection, a Point sender books that single cell.
                var punkt = (Point)sender;
                komorka = GetBookingInfoByCellPoint( punkt, out czyGrafikZwiniety );
                komorkiWgZasobu.Add( komorka.ZASID.ToString(), new List<KomorkaGrafikaDane>() );
                komorkiWgZasobu[komorka.ZASID.ToString()].Add( komorka );
            }

            if ( komorkiWgZasobu.Count == 0 )
            {
                return;
            }

            foreach ( string kluczZasobu in komorkiWgZasobu.Keys )
            {
                List<KomorkaGrafikaDane> komorki = komorkiWgZasobu[kluczZasobu];
                komorki.Sort( new ChartGridResourceComparer() );

                KomorkaGrafikaDane poczatekRezerwacji = null;
                bool szukajPoczatku = true;

                for ( int i = 0; i < komorki.Count; i++ )
                {
                    if ( szukajPoczatku )
                    {
                        if ( komorki[i].CzyZajetaDoZaznaczania )
                        {
                            continue;
                        }

                        poczatekRezerwacji = komorki[i];
                        szukajPoczatku = false;
                    }

                    // The run continues while the next cell is one column to the right and free.
                    if ( i != komorki.Count - 1 && komorki[i].Location.X == komorki[i + 1].Location.X - 1 && !komorki[i + 1].CzyZajetaDoZaznaczania )
                    {
                        continue;
                    }

                    szukajPoczatku = true;
                    FinalizeBooking( poczatekRezerwacji, komorki[i] );
                    listaRezerwacji.Add( poczatekRezerwacji );
                }
            }

            var e1 = new ResourceBookingInfoEventArgs( ( ChartInterval == 0 ), listaRezerwacji );
            e1.CzyGrafikZwiniety = czyGrafikZwiniety;
            e1.RodzajWidokuDiagramu = RodzajWidoku;

            if ( BeforeBookResources != null )
            {
                BeforeBookResources( this, e1 );
            }

            // A BeforeBookResources subscriber can cancel, and then nothing is marked or booked.
            if ( e1.Cancel )
            {
                return;
            }

            if ( BookResources != null )
            {
                // Selected cells are marked before BookResources, so the paint handler draws them
                // as modified.
                foreach ( string kluczZasobu in komorkiWgZasobu.Keys )
                {
                    foreach ( KomorkaGrafikaDane zaznaczona in komorkiWgZasobu[kluczZasobu] )
                    {
                        zaznaczona.CzyModyfikowany = true;
                    }
                }

                BookResources( this, e1 );
            }

            if ( AfterBookResources != null )
            {
                AfterBookResources( this, e1 );
            }

            Invalidate();
        }

        private void HandlerChartGridMouseClick( object sender, MouseEventArgs e )
        {
            // A right click on a cell, when something subscribes and ReagujNaPPM is on, shows a
            // booked cell's details or offers to book a free one. The booking goes ahead
            // immediately with SzybkaRezerwacjaNaDzien, otherwise after a Yes; a No asks for room
            // information. Clicks on row values raise KlikniecieWObszarPokazywaniaStatusowPokoi
            // with the row's ZASID and name, but only when nothing is selected.
            PivotGridHitInfo hitInfo = CalcHitInfo( e.Location );
            if ( hitInfo == null )
            {
                return;
            }

            if ( hitInfo.HitTest == PivotGridHitTest.Cell )
            {
                if ( e.Button == MouseButtons.Right && ShowReservationTooltip != null && ReagujNaPPM )
                {
                    KomorkaGrafikaDane komorka = DaneKomorkiGrida( hitInfo, false );
                    if ( komorka != null )
                    {
                        if ( komorka.IsBooked )
                        {
                            ShowReservationTooltip( sender, new ReservationToolTipInfoEventArgs( komorka, hitInfo.HitPoint, ( ChartGridHourMode != EnumHourMode.None ) ) );
                        }
                        else if ( _bSzybkaRezerwacjaNaDzien || MBox.Show( NapisyKontrolek.Napis( "Czy chcesz wykonać rezerwację" ), NapisyKontrolek.Napis( "Nowa rezerwacja" ), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
                        {
                            var lista = new List<KomorkaGrafikaDane>();
                            if ( _bSzybkaRezerwacjaNaDzien )
                            {
                                // A quick booking covers the visible day: BeginHour 8 and EndHour
                                // 20 give 8:00 to 21:00.
                                komorka.BookedFrom = komorka.BookingDate.Date.AddHours( _beginHour );
                                komorka.BookedTo = komorka.BookingDate.Date.AddHours( _endHour + 1 );
                            }
                            else
                            {
                                // Otherwise BookedTo is midnight at the start of the booking day.
                                komorka.BookedFrom = komorka.BookingDate;
                                komorka.BookedTo = komorka.BookingDate.Date;
                            }

                            lista.Add( komorka );

                            var e1 = new ResourceBookingInfoEventArgs( ( ChartInterval == 0 ), lista );
                            e1.RodzajWidokuDiagramu = RodzajWidoku;

                            if ( BeforeBookResources != null )
                            {
                                BeforeBookResources( this, e1 );
                            }

                            if ( e1.Cancel )
                            {
                                return;
                            }

                            if ( BookResources != null )
                            {
                                BookResources( this, e1 );
                            }

                            if ( AfterBookResources != null )
                            {
                                AfterBookResources( this, e1 );
                            }

                            Invalidate();
                        }
                        else if ( ZadanieInformacjiOPokoju != null )
                        {
                            ZadanieInformacjiOPokoju( komorka.ZASID, EventArgs.Empty );
                        }
                    }
                }

                // Cell clicks outside edit mode end here. In edit mode they continue, but the
                // value test below then returns.
                if ( _TrybEdycji == EnumTrybEdycjiDiagramu.Brak )
                {
                    return;
                }
            }

            if ( hitInfo.HitTest != PivotGridHitTest.Value || KlikniecieWObszarPokazywaniaStatusowPokoi == null )
            {
                return;
            }

            object zasid;
            object nazwaZasobu;
            using ( PivotDrillDownDataSource pivotDataSource = hitInfo.ValueInfo.CreateDrillDownDataSource() )
            {
                zasid = pivotDataSource.GetValue( 0, "ZASID" );
                nazwaZasobu = pivotDataSource.GetValue( 0, "ZAS_Nazwa" );
            }

            // Raised only when both values exist in the first row and there is no multi-selection.
            if ( zasid != null && zasid != DBNull.Value && nazwaZasobu != null && nazwaZasobu != DBNull.Value && Cells.MultiSelection.SelectedCells.Count == 0 )
            {
                KlikniecieWObszarPokazywaniaStatusowPokoi( sender, new DataRowAreaClickedEventArgs( (int)zasid, (string)nazwaZasobu, hitInfo.ValueInfo.Field.FieldName, e.Button ) );
            }
        }

        public KomorkaGrafikaDane DaneWedlugID( int MiejsceWTabeli )
        {
            // The entry at a list index, or null when the index is past the end.
            if ( TablicaDanych.Count() <= MiejsceWTabeli )
            {
                return null;
            }

            return TablicaDanych[MiejsceWTabeli];
        }

        private KomorkaGrafikaDane GetBookingInfoByCellPoint( Point cellPoint, out bool CzyZwiniety )
        {
            // Resolves a cell point to its list entry and writes into that shared entry:
            // BookedFrom becomes the cell's own time, Location the point, and SelectionPlace the
            // column field's Tag. More than one drill-down row means a collapsed row. An index
            // past the end, or any exception, returns a new empty entry rather than null.
            CzyZwiniety = false;
            KomorkaGrafikaDane komorka;
            try
            {
                using ( PivotDrillDownDataSource pivotDataSource = CreateDrillDownDataSource( cellPoint.X, cellPoint.Y ) )
                {
                    if ( pivotDataSource.RowCount > 1 )
                    {
                        CzyZwiniety = true;
                    }

                    int idRekordu = (int)pivotDataSource.GetValue( 0, "IDRekordu" );
                    DateTime dataBookingu = GetBookingDate( pivotDataSource );

                    if ( TablicaDanych.Count() <= idRekordu )
                    {
                        return new KomorkaGrafikaDane();
                    }

                    komorka = TablicaDanych[idRekordu];
                    komorka.BookedFrom = dataBookingu;
                    komorka.Location = cellPoint;
                    komorka.SelectionPlace = (SelectionResourcePlace)GetCellInfo( cellPoint ).ColumnField.Tag;

                    if ( komorka.BookedTo == DateTime.MinValue )
                    {
                        komorka.BookedTo = DateTime.MaxValue;
                    }
                }
            }
            catch ( Exception )
            {
                return new KomorkaGrafikaDane();
            }

            return komorka;
        }

        private KomorkaGrafikaDane DaneKomorkiGrida( PivotGridHitInfo hitInfo, bool CzyTylkoZajete )
        {
            // The list entry under a hit cell, or null when there is none or when CzyTylkoZajete
            // asks for booked cells only. SelectionPlace on the shared entry is set to Interval.
            KomorkaGrafikaDane komorka;
            using ( PivotDrillDownDataSource pivotDataSource = CreateDrillDownDataSource( hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex ) )
            {
                komorka = ZnajdzKomorkeGrafikaPrzezNumerWiersza( pivotDataSource, 0 );
                if ( komorka == null || ( !komorka.IsBooked && CzyTylkoZajete ) )
                {
                    return null;
                }

                komorka.SelectionPlace = SelectionResourcePlace.Interval;
            }

            return komorka;
        }

        private KomorkaGrafikaDane ZnajdzKomorkeGrafikaPrzezNumerWiersza( PivotDrillDownDataSource pivotDataSource, int rowIndex )
        {
            // Returns null for a missing source, a missing IDRekordu or an index past the end of
            // the list.
            if ( pivotDataSource == null )
            {
                return null;
            }

            object idRekordu = pivotDataSource.GetValue( rowIndex, "IDRekordu" );
            if ( idRekordu == null )
            {
                return null;
            }

            int indeks = (int)idRekordu;
            if ( TablicaDanych.Count() <= indeks )
            {
                return null;
            }

            return TablicaDanych[indeks];
        }

        private KomorkaGrafikaDane GetChartGridResource( int resourceId, DateTime bookingDate, byte Miejsce )
        {
            // The first entry matching resource, day, hour and minute (and place, with hostel
            // bookings), or null when none matches.
            IEnumerable<KomorkaGrafikaDane> komorki = TablicaDanych.Where( K => K.ZASID == resourceId && K.Period == bookingDate.Date && K.Hour == bookingDate.Hour && K.Interval == bookingDate.Minute && ( !CzyRezerwacjeHostelowe || K.NumerMiejsca == Miejsce ) );

            if ( komorki.Count() > 0 )
            {
                return komorki.First();
            }

            return null;
        }

        private void FinalizeBooking( KomorkaGrafikaDane bookingInfo, KomorkaGrafikaDane koncowy )
        {
            // Sets a booking's end from its run's last cell. In the room layout the end is that
            // cell's start; with whole-day columns it is EndHour + 1 on that day. In minute
            // layouts it is one slot after the last cell, so 15-minute slots ending at 11:45 give
            // 12:00.
            bookingInfo.BookedTo = koncowy.BookedFrom;

            if ( ChartInterval != 0 )
            {
                if ( ChartInterval == 1440 )
                {
                    bookingInfo.BookedTo = bookingInfo.BookedTo.Date.AddHours( _endHour + 1 );
                    return;
                }

                bookingInfo.BookedTo = bookingInfo.BookedTo.AddMinutes( ChartInterval );
            }
        }

        /// <summary>
        /// Menu items in display order; InitializeContextMenu sorts them and copies them into the
        /// context menu.
        /// </summary>
        private readonly List<ChartGridMenuItem> _chartGridContextMenuItems = new List<ChartGridMenuItem>();

        /// <summary>
        /// Gets or sets the caption of the menu item which allows to booking resources.
        /// </summary>

        public string BookingMenuItemCaption
        {
            set
            {
                // No effect until InitializeContextMenu has created the item, and none when the
                // default menu is off.
                if ( _bookingMenuItem != null )
                {
                    _bookingMenuItem.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether booking menu item is visible.
        /// </summary>

        public bool BookingMenuItemVisible
        {
            set
            {
                if ( _bookingMenuItem != null )
                {
                    _bookingMenuItem.Visible = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the contextmenu is created by the ChartGrid class.
        /// </summary>

        private bool _useDefaultContextMenu = true;

        public bool UseDefaultContextMenu
        {
            get => _useDefaultContextMenu;
            set => _useDefaultContextMenu = value;
        }

        /// <summary>
        /// Gets or sets a value indicating the caption of the menu item which allow to delete the reservation.
        /// </summary>

        public string DeleteMenuItemCaption
        {
            set
            {
                if ( _deleteBooking != null )
                {
                    _deleteBooking.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether delete menu item is visible.
        /// </summary>

        public bool DeleteMenuItemVisible
        {
            set
            {
                if ( _deleteBooking != null )
                {
                    _deleteBooking.Visible = value;
                }
            }
        }

        /// <summary>
        /// Gets the resource group caption.
        /// </summary>
        /// <value>
        /// The resource group caption.
        /// </value>

        public string ResourceGroupColumnCaption
        {
            set
            {
                // Ignored before the fields exist. BeginUpdate and EndUpdate wrap the change so
                // the pivot redraws only once.
                if ( _fieldRodzajZasobow != null )
                {
                    BeginUpdate();
                    _fieldRodzajZasobow.Caption = value;
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Gets the resource caption.
        /// </summary>
        /// <value>
        /// The resource caption.
        /// </value>

        public string ResourceColumnCaption
        {
            set
            {
                if ( _fieldZasob == null )
                {
                    return;
                }

                BeginUpdate();
                _fieldZasob.Caption = value;
                EndUpdate();
            }
        }

        /// <summary>
        /// Gets or sets the data provider object which is required to get and save resources.
        /// </summary>
        /// <value>
        /// The chart grid resource provider.
        /// </value>

        public IChartGridDataSource ZrodloDanychObiektUniwersalny
        {
            // Initialize needs this provider, and the paint code reads its colours from it.
            get => _chartGridResourceProvider;
            set => _chartGridResourceProvider = value;
        }

        /// <summary>
        /// Gets or sets the size mode of the hour.
        /// </summary>
        /// <value>The size mode of the hour.</value>

        private EnumHourMode _hourMode;

        public EnumHourMode ChartGridHourMode
        {
            get => _hourMode;
            set => _hourMode = value;
        }
        /// <summary>
        /// Gets the chart grid context menu items.
        /// </summary>

        public IList<ChartGridMenuItem> ChartGridContextMenuItems => _chartGridContextMenuItems;

        private bool HasIntervalInMinutes
        {
            // True for the minute layouts, which get an Interval column.
            get { return !( ChartInterval == 0 ); }
        }

        /// <summary>
        /// Gets or sets the start hour of the chart grid.
        /// </summary>
        /// <returns>
        /// The start hour.
        /// </returns>
        /// <value>The begin hour.</value>

        private int _beginHour;

        public int BeginHour
        {
            get => _beginHour;
            set => _beginHour = value;
        }

        /// <summary>
        /// Gets or sets the end hour of the chart grid.
        /// </summary>
        /// <value>The end hour.</value>

        private int _endHour;

        public int EndHour
        {
            get => _endHour;
            set => _endHour = value;
        }

        private int _interval;

        public int ChartInterval
        {
            // Minutes per column: 0 selects the room layout and 1440 gives one column per day.
            // OnLoaded builds the fields from this value.
            get => _interval;
            set => _interval = value;
        }

        /// <summary>
        /// Gets or sets the max days in the grid.
        /// </summary>
        /// <value>The max days.</value>

        private int _maxDays = 5;

        public int MaxDays
        {
            // Passed to the interval helper when hotel data is loaded.
            get => _maxDays;
            set => _maxDays = value;
        }

        private string _deleteResourceQuestion = NapisyKontrolek.Napis( "Czy na pewno chcesz usunąć zaznaczone zasoby?" );

        public string DeleteResourceQuestion
        {
            get => _deleteResourceQuestion;
            set => _deleteResourceQuestion = value;
        }

        private string _deleteResourceTitle = NapisyKontrolek.Napis( "Usuwanie zasobów" );

        public string DeleteResourceTitle
        {
            get => _deleteResourceTitle;
            set => _deleteResourceTitle = value;
        }

        public int HScrollValue
        {
            get { return HScrollBar.Value; }
            set { HScrollBar.Value = value; }
        }

        public float Wielkosc
        {
            get { return _displayTextFont.Size; }
            set
            {
                // Label font size is clamped to 10 to 15, so 20 becomes 15. The new font keeps the
                // family but is not bold, and if the constructor throws the old font is kept.
                if ( value < 10 )
                {
                    value = 10;
                }

                if ( value > 15 )
                {
                    value = 15;
                }

                try
                {
                    _displayTextFont = new Font( _displayTextFont.FontFamily, value );
                }
                catch ( Exception )
                {
                }
            }
        }

        private int m_iSzerokoscKolumnyRodzajZasobu;

        public int SzerokoscKolumnyRodzajZasobu
        {
            set { m_iSzerokoscKolumnyRodzajZasobu = value; }
        }

        private int m_iSzerokoscKolumnyPokoj;

        public int SzerokoscKolumnyPokoj
        {
            set { m_iSzerokoscKolumnyPokoj = value; }
        }

        private int m_iSzerokoscKolumnyGrupaZasobow;

        public int SzerokoscKolumnyGrupaZasobow
        {
            set { m_iSzerokoscKolumnyGrupaZasobow = value; }
        }

        private int m_iSzerokoscKolumnyZasob;

        public int SzerokoscKolumnyZasob
        {
            set { m_iSzerokoscKolumnyZasob = value; }
        }

        private int m_iSzerokoscKomorkiHotel = 50;

        public int SzerokoscKomorkiHotel
        {
            get => m_iSzerokoscKomorkiHotel;
            set
            {
                // Hotel cell width, at least 40. Existing Hour, Interval and status fields are
                // resized by the same rules as the field setup. Below 65, the group and resource
                // columns become 2 cells wide in the room layout and 3 otherwise, so 50 gives 100
                // or 150.
                if ( value < 40 )
                {
                    value = 40;
                }

                m_iSzerokoscKomorkiHotel = value;

                PivotGridField fieldHour = Fields["Hour"];
                if ( fieldHour != null )
                {
                    fieldHour.Width = ChartInterval != 0 ? m_iSzerokoscKomorkiHotel - 25 : m_iSzerokoscKomorkiHotel - 20;
                }

                if ( HasIntervalInMinutes )
                {
                    PivotGridField fieldInterwal = Fields["Interval"];
                    if ( fieldInterwal != null )
                    {
                        fieldInterwal.Width = m_iSzerokoscKomorkiHotel - 25;
                    }
                }

                if ( _fieldRodzajZasobow != null && value < 65 )
                {
                    _fieldRodzajZasobow.Width = ( ChartInterval == 0 ? m_iSzerokoscKomorkiHotel * 2 : m_iSzerokoscKomorkiHotel * 3 );
                }

                if ( _fieldZasob != null && value < 65 )
                {
                    _fieldZasob.Width = ( ChartInterval == 0 ? m_iSzerokoscKomorkiHotel * 2 : m_iSzerokoscKomorkiHotel * 3 );
                }

                if ( ChartInterval == 0 )
                {
                    PivotGridField fieldStatus = Fields["RoomStatus"];
                    if ( fieldStatus != null && value < 65 )
                    {
                        fieldStatus.Width = m_iSzerokoscKomorkiHotel - 20;
                    }
                }
            }
        }

        /// <summary>
        /// Init all chart grid dependings.
        /// </summary>
        /// <param name="DataPoczatkowa">The begin date.</param>
        /// <param name="DataKoncowa">The end date.</param>

        public void Initialize( DateTime DataPoczatkowa, DateTime DataKoncowa, EnumRodzajWidokuDiagramu pRodzajWidoku, EnumRodzajKolorowNaGrafiku RodzajKolorowNaGrafiku )
        {
            // Reloads the chart for a date range; without a provider only the selection is
            // cleared. The name-position map is emptied so it gets rebuilt from the new rows, and
            // setting the view empties the data when the view changes.
            DeselectCells();

            if ( ZrodloDanychObiektUniwersalny == null )
            {
                return;
            }

            m_PosortowanaListaZasobow.Clear();

            try
            {
                RodzajWidoku = pRodzajWidoku;
            }
            catch ( Exception )
            {
            }

            //Zaklad Hotel wyswietlany jako grafik rezerwacji w pokojach jest wyswietlany z uwzglednieniem 24 godzin na dobe (w poprzednim widoku mial ograniczenie np do 10 wg. ustawien sekcji Hotel)
            if ( ZrodloDanychObiektUniwersalny.RodzajObiektu == RodzajObiektu.Hotel )
            {
                // For hotel objects, ChartGridIntervalHelper.InsertIntervals expands the
                // provider's list (without archived bookings). IDRekordu is then renumbered to
                // each entry's index, which keeps TablicaDanych[IDRekordu] pointing at the right
                // entry.
                _chartGridIntervalHelper = new ChartGridIntervalHelper();

                TablicaDanych.Clear();
                TablicaDanych.AddRange( _chartGridIntervalHelper.InsertIntervals( ZrodloDanychObiektUniwersalny.PobierzListeRezerwacjiDoGrafika( DataPoczatkowa, DataKoncowa, RodzajWidoku, _filtrLokal, false ), MaxDays, ChartInterval, BeginHour, EndHour ) );

                for ( int i = 0; i < TablicaDanych.Count(); i++ )
                {
                    TablicaDanych[i].IDRekordu = i;
                }
            }
            else
            {
                // Other objects use the provider's list as returned, with the archive switch
                // applied.
                TablicaDanych = ZrodloDanychObiektUniwersalny.PobierzListeRezerwacjiDoGrafika( DataPoczatkowa, DataKoncowa, RodzajWidoku, _filtrLokal, _bCzyPokazywacArchiwalneRezerwacje );
                if ( DataSource != null )
                {
                    bsZrodloDanych.DataSource = TablicaDanych;
                }
            }

            // The first load binds the pivot; later loads refresh it.
            if ( DataSource == null )
            {
                bsZrodloDanych.DataSource = TablicaDanych;
                DataSource = bsZrodloDanych;
            }
            else
            {
                // Once bound, later loads only refresh. A new list object from the provider is
                // handed to the binding source before this refresh.
                RefreshData();
            }

            if ( _isScrollBarInitialized )
            {
                return;
            }

            _isScrollBarInitialized = true;
        }

        private void SetColumnAppearance()
        {
            // Locks drag, filter and sort on every field that exists when it runs, which is why it
            // follows the field setup in OnLoaded.
            foreach ( PivotGridField column in Fields )
            {
                column.Options.AllowDrag = DefaultBoolean.False;
                column.Options.AllowFilter = DefaultBoolean.False;
                column.Options.AllowSort = DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Duplicates the reservation.
        /// </summary>
        /// <param name="ListaKomorekZDiagramu">The lista komorek z diagramu.</param>
        /// <param name="duplicateDates">The list of duplicate dates.</param>

        public void DuplicateReservation( IList<KomorkaGrafikaDane> ListaKomorekZDiagramu, List<DateTime> duplicateDates )
        {
            // Copies each cell's booking onto each given date, keeping its hours and minutes, so 2
            // cells and 3 dates give 6 new bookings. Ids are reset to 0, so subscribers see them
            // as new. A combination that throws shows its message and is skipped, and only
            // BookResources is raised.
            if ( ListaKomorekZDiagramu.Count == 0 || duplicateDates.Count == 0 )
            {
                return;
            }

            var nowaListaRezerwacji = new List<KomorkaGrafikaDane>();
            DateTime nowaDataPoczatku;
            DateTime nowaDataKonca;
            foreach ( KomorkaGrafikaDane komorka in ListaKomorekZDiagramu )
            {
                foreach ( DateTime gap in duplicateDates )
                {
                    try
                    {
                        nowaDataPoczatku = new DateTime( gap.Year, gap.Month, gap.Day, komorka.BookedFrom.Hour, komorka.BookedFrom.Minute, 0 );
                        nowaDataKonca = new DateTime( gap.Year, gap.Month, gap.Day, komorka.BookedTo.Hour, komorka.BookedTo.Minute, 0 );

                        var row = komorka.Clone() as KomorkaGrafikaDane;
                        if ( row == null )
                        {
                            continue;
                        }

                        row.RZN_ID = 0;
                        row.RZL_ID = 0;
                        row.OPR_ID = 0;
                        row.InterventionId = 0;
                        row.BookedFrom = nowaDataPoczatku;
                        row.BookedTo = nowaDataKonca;

                        nowaListaRezerwacji.Add( row );
                    }
                    catch ( Exception ex )
                    {
                        MessageBox.Show( ex.Message );
                    }
                }
            }

            var e = new ResourceBookingInfoEventArgs( ( CzyGrafikMiejscHotelowych ), nowaListaRezerwacji );
            e.RodzajWidokuDiagramu = RodzajWidoku;
            e.CzyGrafikZwiniety = false;

            if ( BookResources != null && !e.Cancel )
            {
                BookResources( this, e );
            }

            Invalidate();
        }

        public void SetFieldFilter( string fieldName, string filterValue, DevExpress.Data.PivotGrid.PivotFilterType filterType )
        {
            // Replaces the whole prefilter with an equality test on one field, passing the value
            // as a parameter. An unknown field leaves the prefilter unchanged.
            BeginUpdate();

            PivotGridField field = Fields[fieldName];
            if ( field == null )
            {
                EndUpdate();
                return;
            }

            Prefilter.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse( String.Format( "[{0}] == ?", fieldName ), filterValue );

            EndUpdate();
        }

        public void ClearFiltering()
        {
            // Removes the prefilter criterion that SetFieldFilter set.
            BeginUpdate();
            Prefilter.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse( String.Empty );
            EndUpdate();
        }

        public void UstawFiltrowanieDiagramuWgFiltra( List<int> ListaZASID )
        {
            // Keeps the rows whose ZASID is in the list, in TablicaDanych order. A ZASID listed
            // twice makes its rows appear twice, and an empty list shows every row.
            if ( TablicaDanych != null && TablicaDanych.Count > 0 )
            {
                if ( ListaZASID.Count > 0 )
                {
                    bsZrodloDanych.DataSource = TablicaDanych.Join( ListaZASID, K => K.ZASID, Z => Z, ( K, Z ) => K );
                }
                else
                {
                    bsZrodloDanych.DataSource = TablicaDanych;
                }
            }
        }

        public void WyczyscPrzedZamknieciem()
        {
            //Czyszczenie globalnych struktur przed zamknieciem grafika
            TablicaDanych.Clear();
            // Before the chart closes, empties every shared list and cache, and disposes the
            // binding source and sets it to null.
            bsZrodloDanych.Dispose();
            bsZrodloDanych = null;
            StatusyPokoi.Clear();
            ListaIDKomorekPrzesuwanychStart.Clear();
            ListaKolorowPotwierdzen.Clear();
            m_PosortowanaListaZasobow.Clear();
            m_PosortowanaListaZasobowOdwrotna.Clear();
            SchematyKolorow.Clear();

            EdytowanyObiektDiagramu = null;
        }
    }
}
