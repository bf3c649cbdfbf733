/*
 * Base event data for the booking events: a hotel flag, a booking id, ZASID and a date, plus a
 * settable Cancel flag that starts false.
 */
using System;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class ResourceBookingRefreshSourceEventArgs : EventArgs
    {
        #region Private Fields
        private readonly bool _isHotel;
        private readonly long _bookingId;
        /// <summary>
        /// Set to DateTime.Now at construction; only the four-argument constructor replaces it, so
        /// the other overloads report the creation time.
        /// </summary>
        private readonly DateTime _data = DateTime.Now;
        private int _ZASID;

        public int ZASID
        {
            get { return _ZASID; }
            set { _ZASID = value; }
        }
        private bool _cancel;
        #endregion Private Fields

        #region Constructs

        /// <summary>
        /// Chains to the two-argument overload with bookingId 0; ZASID and Cancel keep their
        /// defaults of 0 and false.
        /// </summary>
        public ResourceBookingRefreshSourceEventArgs(bool isHotel) : this(isHotel, 0)
        {
        }

        public ResourceBookingRefreshSourceEventArgs(bool isHotel, long bookingId)
        {
            _isHotel = isHotel;
            _bookingId = bookingId;
        }

        /// <summary>
        /// Does not chain to the two-argument constructor and so repeats its assignments; Data
        /// still comes from the field initializer.
        /// </summary>
        public ResourceBookingRefreshSourceEventArgs(bool isHotel, long bookingId, int pZASID)
        {
            _isHotel = isHotel;
            _bookingId = bookingId;
            _ZASID = pZASID;
        }


        public ResourceBookingRefreshSourceEventArgs(bool isHotel, long bookingId, int pZASID, DateTime pData)
        {
            _data = pData;
            _isHotel = isHotel;
            _bookingId = bookingId;
            _ZASID = pZASID;
        }
        #endregion Constructs

        #region Properties

        public DateTime Data
        {
            get { return _data; }
        }

        public long BookingId
        {
            get { return _bookingId; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        public bool IsHotel
        {
            get { return _isHotel; }
        }

        #endregion Properties
    }
}
