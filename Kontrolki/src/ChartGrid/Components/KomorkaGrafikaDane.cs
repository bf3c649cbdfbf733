/*
 * Holds the state of one time slot of one resource place in a booking grid: its day, hour and
 * minute, resource and kind identifiers, booking flags, colours and the markers for where a
 * booking bar starts and ends. Most members are plain property wrappers, but a few setters keep
 * related fields in step. Setting Period recomputes the holiday flag, clearing IsBooked wipes the
 * booking number and description, and clearing CzyModyfikowany clears both modified-bar end
 * markers. The time checks rebuild the slot's moment from Period, Hour and Interval, with Interval
 * used as the minute of the hour. Clone copies a chosen set of properties in an order that keeps
 * those setter side effects from erasing copied values.
 */
using System;
using Kontrolki.ChartGrid.Enums;
using System.Drawing;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Cells are equal when they share ZASID, ROZID and NumerMiejsca, so copies produced by Clone
    /// compare equal to their source whatever their time fields hold.
    /// </summary>
    public class KomorkaGrafikaDane : ICloneable
    {
        private int m_LOKID = 0;
        private int m_NumerDnia = 0;
        private int m_IDRekordu = 0;
        private byte m_NumerMiejsca = 0;
        /// <summary>
        /// Starts as an empty string, so OpisRezerwacji returns a non-null value until something
        /// else is assigned through the setter.
        /// </summary>
        private string m_OpisRezerwacji = string.Empty;
        private byte m_Zaplacony = 0;
        /// <summary>
        /// Read only when IsRoom is false and WymagaKontroliGodzinOtwarcia is true; in every other
        /// case the CzyOtwarty getter returns true without looking at this field.
        /// </summary>
        private bool m_CzyOtwarty = false;
        private bool m_CzyBlokada = false;
        private int m_KolorRezerwacjiWgROP = 0;
        private int m_KolorRezerwacji = 0;
        private int m_KolorZasobu = 0;
        private int m_KolorRodzajuZasobow = 0;
        private int m_KolejnoscZasobu = 0;
        private bool m_CzyAwaria = false;
        private bool m_CzyOnline = false;
        private int _bookingNumber = 0;
        private int m_ZASID = 0;
        private int m_ROZID = 0;
        private int _interventionId = 0;
        private string _interventionName;
        private string m_ROZ_Nazwa;
        private string m_ZAS_Nazwa;
        private string _customerName;
        private bool m_CzyPokoj = false;
        private bool _isBooked = false;//czy komorka jest zajeta dowolnym typem rezerfwacji
        private bool m_CzyWymagaObslugi = false;
        private bool m_WymagaKontroliGodzinOtwarcia = false;

        /// <summary>
        /// Static, so the value is shared by every instance; it reads as -1 until some instance
        /// sets BeginDayHour.
        /// </summary>
        private static int _beginDayHour = -1;
        /// <summary>
        /// Static and shared by every instance in the same way as _beginDayHour; it reads as -1
        /// until EndDayHour is set.
        /// </summary>
        private static int _endDayHour = -1;

        private bool _PierwszaPolowka = false;
        private bool _pierwszaKomorkaPaska = false;
        private bool _ostatniaKomorkaPaska = false;
        private bool m_CzyModyfikowany = false;
        private bool _pierwszaKomorkaPaskaModyfikowanego = false;
        private bool _ostatniaKomorkaPaskaModyfikowanego = false;
        private bool _cancelBooking = false;//czy plylka z prawej strony ma mieć na końcu kwadrat
        private bool _isResourceReservation = false;
        private bool _isGroup = false;
        private bool _isArchvie = false; //czy jest flaga archwialna rezerwacji
        private DateTime m_DataZameldowania = new DateTime();
        private DateTime m_DataWymeldowania = new DateTime();
        private int _hour = 0;
        /// <summary>
        /// Holds the minute within the hour, not a length: BookingDate, IsEqual and
        /// CzyPomiedzyDatami all add it as minutes to the hour.
        /// </summary>
        private int _interval = 0;
        private int m_SposobPotwierdzenia = 0;
        private byte _personAdditionalCount = 0;
        private int _sortOrder = 0;
        /// <summary>
        /// Assigned only through Period, whose setter also refreshes m_CzySwieto, so changing this
        /// field directly would leave the holiday flag stale.
        /// </summary>
        private DateTime _period = new DateTime();
        private DateTime _bookedFromChartGridTime = new DateTime();
        private DateTime _bookedToChartGridTime = new DateTime();
        private Point _location  = new Point();
        //zaznaczanie prostokatami podczas przesuwania myszki
        private SelectionResourcePlace _selectionResourcePlace;
        private int _m_OPRID = 0;
        private int m_PoraZameldowania = 0;
        private int m_PoraWymeldowania = 0;
        private bool m_CzyMeldunek = false;//rezerwacja na meldunek
        private long m_RZN_ID = 0;
        private long m_RZL_ID = 0;
        private bool m_CzySwieto = false;//czy dzien komorki to swieto

        private byte m_ZAS_NrPietra = 0;

        private DateTime _bookedFrom;
        private DateTime _bookedTo;
        private long m_RZMID = 0;

        public byte Zaplacony
        {
            get { return this.m_Zaplacony; }
            set { this.m_Zaplacony = value; }
        }

        public int KolorRezerwacjiWgROP
        {
            get { return this.m_KolorRezerwacjiWgROP; }
            set { this.m_KolorRezerwacjiWgROP = value; }
        }

        public int KolorRezerwacji
        {
            get { return this.m_KolorRezerwacji; }
            set { this.m_KolorRezerwacji = value; }
        }

        public int KolorZasobu
        {
            get { return this.m_KolorZasobu; }
            set { this.m_KolorZasobu = value; }
        }

        public int KolorRodzajuZasobow
        {
            get { return this.m_KolorRodzajuZasobow; }
            set { this.m_KolorRodzajuZasobow = value; }
        }

        public int KolejnoscZasobu
        {
            get { return this.m_KolejnoscZasobu; }
            set { this.m_KolejnoscZasobu = value; }
        }

        public bool CzyOnline
        {
            get { return this.m_CzyOnline; }
            set { this.m_CzyOnline = value; }
        }
        public bool CzyAwaria
        {
            get { return this.m_CzyAwaria; }
            set { this.m_CzyAwaria = value; }
        }
        public string InterventionName
        {
            get { return _interventionName; }
            set { _interventionName = value; }
        }

        /// <summary>
        /// An instance property over a static field: setting it on any one cell changes the value
        /// seen by all cells.
        /// </summary>
        public int EndDayHour
        {
            get { return _endDayHour; }
            set { _endDayHour = value; }
        }

        /// <summary>
        /// Like EndDayHour, this writes the shared static field, so the last assignment from any
        /// instance wins.
        /// </summary>
        public int BeginDayHour
        {
            get { return _beginDayHour; }
            set { _beginDayHour = value; }
        }
    

        public int SposobPotwierdzenia
        {
            get { return this.m_SposobPotwierdzenia; }
            set { this.m_SposobPotwierdzenia = value; }
        }

        #region Kontrolki.ChartGrid.Components.ChartGridKomorkaGrafikaDane Members
        
        public bool WymagaKontroliGodzinOtwarcia
        {
            get { return this.m_WymagaKontroliGodzinOtwarcia; }
            set { this.m_WymagaKontroliGodzinOtwarcia = value; }
        }

        public bool CzyRezerwacjaGrupowa
        {
            get { return this._isGroup; }
            set { this._isGroup = value; }
        }

        public bool CzyArchiwalna
        {
            get { return this._isArchvie; }
            set { this._isArchvie = value; }
        }


        public byte PersonAdditionalCount
        {
            get { return this._personAdditionalCount; }
            set { this._personAdditionalCount = value; }
        }

        internal Point Location
        {
            get { return this._location; }
            set { this._location = value; }
        }
        /// <summary>
        /// czy przy zaznaczaniu ma zaznaczyc
        /// </summary>
        public bool CancelBooking
        {
            get { return this._cancelBooking; }
            set { this._cancelBooking = value; }
        }

        public int InterventionId
        {
            get { return this._interventionId; }
            set { this._interventionId = value; }
        }


        public int OPR_ID
        {
            get { return this._m_OPRID; }
            set { this._m_OPRID = value; }
        }

        public bool CzyWymagaObslugi
        {
            get { return m_CzyWymagaObslugi; }
            set { m_CzyWymagaObslugi = value; }
        }

        public int BookingNumber
        {
            get { return this._bookingNumber; }
            set { this._bookingNumber = value; }
        }


        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        /// <summary>
        /// czy pierwsza czesc z dwoch czesci jest rezerwowana
        /// </summary>
        internal bool PierwszaPolowka
        {
            get { return _PierwszaPolowka; }
            set { _PierwszaPolowka = value; }
        }

        /// <summary>
        /// czy jest pierwsza komorka paska rezerwacji
        /// </summary>
        public bool PierwszaKomorkaPaska
        {
            get { return this._pierwszaKomorkaPaska; }
            set { this._pierwszaKomorkaPaska = value; }
        }

        /// <summary>
        /// czy jest Ostatnia komorka paska rezerwacji
        /// </summary>
        public bool OstatniaKomorkaPaska
        {
            get { return this._ostatniaKomorkaPaska; }
            set { this._ostatniaKomorkaPaska = value; }
        }


        public bool CzyModyfikowany
        {
            get { return this.m_CzyModyfikowany; }
            // Setting true stores the flag only; the two modified-bar end markers keep whatever
            // values they had.
            set
            { 
                this.m_CzyModyfikowany = value; 
                if(!m_CzyModyfikowany)
                {
                    //przy zamknieciu okna zakresu dat wywolywana jest funkcja 
                    //WszystkieKomorkiNieZaznaczone, ktora sama ustawia CzyModyfikowany
                    //na false i trzeba setowac na true...przy bookowaniu znow obie
                    //ponizej zmienne na false
                    PierwszaKomorkaPaskaModyfikowanego = false;
                    OstatniaKomorkaPaskaModyfikowanego = false;
                }
            }
        }


        public DateTime DataZameldowania
        {
            get { return m_DataZameldowania; }
            set { m_DataZameldowania = value; }
        }

        public DateTime DataWymeldowania
        {
            get { return m_DataWymeldowania; }
            set { m_DataWymeldowania = value; }
        }

        public int PoraZameldowania
        {
            get { return this.m_PoraZameldowania; }
            set { this.m_PoraZameldowania = value; }
        }

        public int PoraWymeldowania
        {
            get { return m_PoraWymeldowania; }
            set { m_PoraWymeldowania = value; }
        }

        internal SelectionResourcePlace SelectionPlace
        {
            get { return this._selectionResourcePlace; }
            set { this._selectionResourcePlace = value; }
        }

        /// <summary>
        /// Selection Start date
        /// </summary>
        internal DateTime BookedFromChartGridTime
        {
            get { return this._bookedFromChartGridTime; }
            set { this._bookedFromChartGridTime = value; }
        }
        /// <summary>
        /// Selection End date
        /// </summary>
        internal DateTime BookedToChartGridTime
        {
            get { return this._bookedToChartGridTime; }
            set { this._bookedToChartGridTime = value; }
        }

        public int SortOrder
        {
            get { return this._sortOrder; }
            set { this._sortOrder = value; }
        }

        /// <summary>
        /// czy rezerwacja do ograniczenia zasobu
        /// </summary>
        public bool IsResourceReservation
        {
            get { return this._isResourceReservation; }
            set { this._isResourceReservation = value; }
        }

        /// <summary>
        /// Matches on calendar day, Hour and Interval against date.Minute, ignoring seconds; a cell
        /// with Hour 14 and Interval 30 matches 14:30:00 and 14:30:59 of the same day but not
        /// 14:31.
        /// </summary>
        public bool IsEqual(DateTime date)
        {
            return this.Period.Date == date.Date && this.Hour == date.Hour && this.Interval == date.Minute;
        }

        /// <summary>
        /// Tests whether date falls in the closed window from BookingDate to BookingDate plus
        /// Interwal minutes.
        /// </summary>
        public bool IsEqual(DateTime date,short Interwal)
        {
            DateTime bookingDate = this.BookingDate;
            // Both ends are inclusive: for a 10:00 cell with Interwal 30, both 10:00 and 10:30
            // match, so a boundary moment also matches the next cell that starts at 10:30.
            return date >= bookingDate && date <= bookingDate.AddMinutes(Interwal);
        }


        /// <summary>
        /// Setting true changes only the flag, so callers that mark a cell booked must set
        /// BookingNumber and OpisRezerwacji afterwards or separately.
        /// </summary>
        public bool IsBooked
        {
            get { return _isBooked; }
            set
            {
                _isBooked = value;
                // Clearing the flag drops the booking number and description together, so an
                // unbooked cell never keeps the text of its previous booking.
                if (!IsBooked)
                {
                    _bookingNumber = 0;
                    this.OpisRezerwacji = string.Empty;
                }
            }
        }
        /// <summary>
        /// True when the cell is booked and either it is not archived or the control parameter
        /// returns false; a booked archived cell counts as free for selection only when that
        /// parameter returns true.
        /// </summary>
        public bool CzyZajetaDoZaznaczania
        {
            get
            {
                if (IsBooked)
                    if (!CzyArchiwalna || !ParametryKontrolek.PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona())
                        return true;

                return false;
            }
        }

        public bool CzyMeldunek
        {
            get { return this.m_CzyMeldunek; }
            set { this.m_CzyMeldunek = value; }
        }
        public long RZN_ID
        {
            get { return this.m_RZN_ID; }
            set { this.m_RZN_ID = value; }
        }

        public long RZL_ID
        {
            get { return this.m_RZL_ID; }
            set { this.m_RZL_ID = value; }
        }


        public string ZAS_Nazwa
        {
            get { return this.m_ZAS_Nazwa; }
            set { this.m_ZAS_Nazwa = value; }
        }

        public string ROZ_Nazwa
        {
            get { return this.m_ROZ_Nazwa; }
            set { this.m_ROZ_Nazwa = value; }
        }

        /// <summary>
        /// The setter recomputes m_CzySwieto from the new date through CzySwieto.CzyJestWolny;
        /// assigning CzySwieto afterwards overrides that computed value.
        /// </summary>
        public DateTime Period
        {
            get { return _period; }
            set
            {
                _period = value;
                this.m_CzySwieto = Kontrolki.CzySwieto.CzyJestWolny(this._period);
            }
        }


        public int ZASID
        {
            get { return this.m_ZASID; }
            set { this.m_ZASID = value; }
        }

        public int ROZID
        {
            get { return this.m_ROZID; }
            set { this.m_ROZID = value; }
        }

        public byte ZAS_NrPietra
        {
            get { return this.m_ZAS_NrPietra; }
            set { this.m_ZAS_NrPietra = value; }
        }


        public DateTime BookedFrom
        {
            get { return _bookedFrom; }
            set { _bookedFrom = value; }
        }

        public DateTime BookedTo
        {
            get { return _bookedTo; }
            set { _bookedTo = value; }
        }

        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public int RoomStatus
        {
            get { return ZASID; }
        }

        public bool IsRoom
        {
            get { return m_CzyPokoj; }
            set { m_CzyPokoj = value; }
        }

        public int Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        #endregion

        public KomorkaGrafikaDane()
        {
        }

        /// <summary>
        /// Builds the cell moment from the start of Period's day plus Hour and Interval, and tests
        /// it against the closed range from Od to Do.
        /// </summary>
        public bool CzyPomiedzyDatami(DateTime Od, DateTime Do)
        {
            // Non-room cells are shifted one second later, so a range ending exactly at the cell
            // start leaves them out: with Do at 10:00, a room cell at 10:00 is inside, while a
            // non-room cell gives 10:00:01 and is outside. With Od at 10:00 both are inside.
            DateTime data = this.Period.Date.AddHours(this.Hour).AddMinutes(this.Interval).AddSeconds(this.IsRoom ? 0 : 1);

            // Unlike BookingDate, the AddHours and AddMinutes chain accepts any Hour and Interval
            // values and simply carries them over into later minutes, hours or days.
            return data >= Od && data <= Do;
        }

        #region Kontrolki.ChartGrid.Components.ChartGridKomorkaGrafikaDane ICloneable Members

        /// <summary>
        /// Only the properties listed here reach the copy; fields such as Location, SelectionPlace,
        /// LOKID, OPR_ID, CzyModyfikowany, CzyMeldunek, CzyBlokada, CancelBooking,
        /// PersonAdditionalCount, PierwszaPolowka and the check-in and check-out dates stay at
        /// their defaults in the new cell.
        /// </summary>
        public object Clone()
        {
            // Initializer assignments run in the order written: IsBooked comes before
            // OpisRezerwacji and BookingNumber, so its reset cannot blank them. Period comes
            // before m_CzySwieto, so the copied holiday flag replaces the recomputed one.
            // CzyOtwarty copies the getter's result, so the copy stores true whenever the source
            // is a room or needs no opening-hours check.
            return new KomorkaGrafikaDane()
                                              {
                                                  IsBooked = this.IsBooked,
                                                  BookedFrom = this.BookedFrom,
                                                  OpisRezerwacji = this.OpisRezerwacji,
                                                  BookedTo = this.BookedTo,
                                                  RZN_ID = this.RZN_ID,
                                                  RZL_ID = this.RZL_ID,
                                                  Hour = this.Hour,
                                                  Interval = this.Interval,
                                                  Period = this.Period,
                                                  ROZID = this.ROZID,
                                                  ROZ_Nazwa = this.ROZ_Nazwa,
                                                  ZASID = this.ZASID,
                                                  ZAS_Nazwa = this.ZAS_Nazwa,
                                                  SortOrder = this.SortOrder,
                                                  BookedFromChartGridTime = this.BookedFromChartGridTime,
                                                  BookedToChartGridTime = this.BookedToChartGridTime,
                                                  CzyWymagaObslugi=this.CzyWymagaObslugi,
                                                  CustomerName = this.CustomerName,
                                                  BookingNumber = this.BookingNumber,
                                                  SposobPotwierdzenia = this.SposobPotwierdzenia,
                                                  IsRoom = this.IsRoom,
                                                  CzyArchiwalna = this.CzyArchiwalna,
                                                  CzyRezerwacjaGrupowa = this.CzyRezerwacjaGrupowa,
                                                  InterventionId=this.InterventionId,
                                                  InterventionName = this.InterventionName,
                                                  WymagaKontroliGodzinOtwarcia = this.WymagaKontroliGodzinOtwarcia,
                                                  CzyAwaria = this.CzyAwaria,
                                                  CzyOnline = this.m_CzyOnline,
                                                  KolorZasobu = this.KolorZasobu,
                                                  KolorRodzajuZasobow = this.KolorRodzajuZasobow,
                                                  KolorRezerwacji = this.KolorRezerwacji,
                                                  KolorRezerwacjiWgROP = this.KolorRezerwacjiWgROP,
                                                  KolejnoscZasobu = this.KolejnoscZasobu,
                                                  Zaplacony = this.Zaplacony,
                                                  NumerMiejsca = this.NumerMiejsca,
                                                  m_CzySwieto = this.CzySwieto,
                                                  NumerDnia = this.NumerDnia,
                                                  ZAS_NrPietra=this.ZAS_NrPietra,
                                                  PierwszaKomorkaPaskaModyfikowanego=this.PierwszaKomorkaPaskaModyfikowanego,
                                                  OstatniaKomorkaPaskaModyfikowanego=this.OstatniaKomorkaPaskaModyfikowanego,
                                                  PierwszaKomorkaPaska=this.PierwszaKomorkaPaska,
                                                  OstatniaKomorkaPaska=this.OstatniaKomorkaPaska,
                                                  IDRekordu = this.IDRekordu,
                                                  RZMID=this.RZMID,
                                                  CzyOtwarty=this.CzyOtwarty,
                                                  PoraWymeldowania=this.PoraWymeldowania,
                                                  PoraZameldowania=this.PoraZameldowania
                                              };
        }

        /// <summary>
        /// Values are trimmed on assignment, so "  abc " is stored as "abc"; assigning null throws,
        /// because Trim is called on the value.
        /// </summary>
        public string OpisRezerwacji
        {
            get { return m_OpisRezerwacji; }
            set { m_OpisRezerwacji = value.Trim(); }
        }

        #endregion

        /// <summary>
        /// Zwraca dokladna date komorki
        /// </summary>
        public DateTime BookingDate
        {
            get
            {
                DateTime date = this.Period;
                // Takes the day from Period and uses Hour and Interval as the hour and minute with
                // zero seconds; the DateTime constructor throws ArgumentOutOfRangeException when
                // Hour is outside 0 to 23 or Interval is outside 0 to 59.
                return new DateTime(date.Year, Period.Month, Period.Day, this.Hour, this.Interval, 0);
            }
        }

        public byte NumerMiejsca
        {
            get { return this.m_NumerMiejsca; }
            set { this.m_NumerMiejsca = value; }
        }

        public bool CzySwieto
        {
            get { return this.m_CzySwieto; }
            set { this.m_CzySwieto = value; }
        }

        public int IDRekordu
        {
            get { return this.m_IDRekordu; }
            set { this.m_IDRekordu = value; }
        }

        public int NumerDnia
        {
            get { return this.m_NumerDnia; }
            set { this.m_NumerDnia = value; }
        }


        #region Kontrolki.ChartGrid.Components.ChartGridKomorkaGrafikaDane Members


        /// <summary>
        /// Identity is resource, kind and place number only: two cells for the same place on
        /// different days or hours are equal here.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type fails this test, so the cast below
            // never yields null.
            if (!(obj is KomorkaGrafikaDane))
                return false;

            KomorkaGrafikaDane Komorka = obj as KomorkaGrafikaDane;

            return Komorka.ZASID == this.ZASID && Komorka.ROZID == this.ROZID && Komorka.NumerMiejsca == this.NumerMiejsca;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Produces a text key that combines every flag and colour affecting how the cell is
        /// painted, so cells with the same key can share one appearance.
        /// </summary>
        public string KodKoloru
        {
            get
            {
                // Flags become "1" or "0", except the group flag, which is written as the bool's
                // text "True" or "False". The two numbers are appended as decimal text. For a
                // holiday, online cell with SposobPotwierdzenia 2, KolorRezerwacji 5,
                // KolorRezerwacjiWgROP 7 and all other flags off, the key is "1000False120570".
                return (this.CzySwieto ? "1" : "0") + (this.CzyModyfikowany ? "1" : "0") + (CzyArchiwalna ? "1" : "0") + (CzyMeldunek ? "1" : "0") + CzyRezerwacjaGrupowa.ToString() + (CzyOnline ? "1" : "0") + this.SposobPotwierdzenia.ToString() + (CzyAwaria ? "1" : "0") + this.KolorRezerwacji.ToString() + this.KolorRezerwacjiWgROP.ToString() + (CzyBlokada ? "1" : "0");
            }
        }

        public int LOKID
        {
            get { return this.m_LOKID; }
            set { this.m_LOKID = value; }
        }

        /// <summary>
        /// czy jest pierwsza komorka paska rezerwacji w przypadku jej
        /// przesuniecia, modyfikacji
        /// </summary>
        public bool PierwszaKomorkaPaskaModyfikowanego
        {
            get { return this._pierwszaKomorkaPaskaModyfikowanego; }
            set { this._pierwszaKomorkaPaskaModyfikowanego = value; }
        }

        /// <summary>
        /// czy jest Ostatnia komorka paska rezerwacji w przypadku jej
        /// przesuniecia, modyfikacji
        /// </summary>
        public bool OstatniaKomorkaPaskaModyfikowanego
        {
            get { return this._ostatniaKomorkaPaskaModyfikowanego; }
            set { this._ostatniaKomorkaPaskaModyfikowanego = value; }
        }

        public long RZMID
        {
            get { return this.m_RZMID; }
            set { this.m_RZMID = value; }
        }

        /// <summary>
        /// The stored value matters only for a non-room cell that requires an opening-hours check;
        /// rooms and cells without that requirement always report open.
        /// </summary>
        public bool CzyOtwarty
        {
            get
            {
                if(this.IsRoom)
                    return true;
                else if(!this.m_WymagaKontroliGodzinOtwarcia)
                        return true;
                    else
                        return m_CzyOtwarty;
            }
            // Stores the value without any check, so a false written here stays hidden until the
            // cell is a non-room that requires the opening-hours check.
            set
            { 
                this.m_CzyOtwarty = value; 
            }
        }

        public bool CzyBlokada
        {
            get { return this.m_CzyBlokada; }
            set { this.m_CzyBlokada = value; }
        }

        #endregion
    }
}
