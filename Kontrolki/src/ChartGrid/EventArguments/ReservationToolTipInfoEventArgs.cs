/*
 * Event data for a booking tooltip, carrying the booking cell, the mouse position and a
 * daily-schedule flag. All three are set once in the constructor into readonly fields and exposed
 * only through getters, so a handler cannot change them.
 */
using System;
using System.Drawing;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class ReservationToolTipInfoEventArgs : EventArgs
    {
        /// <summary>
        /// The booking cell is stored as given; a null passed in is returned as null by
        /// ResourceBookingInfo.
        /// </summary>
        public ReservationToolTipInfoEventArgs(KomorkaGrafikaDane resourceBookingInfo, Point mouseLocation, bool isDailySchedule)
        {
            _mouseLocation = mouseLocation;
            _resourceBookingInfo = resourceBookingInfo;
            _isDailySchedule = isDailySchedule;
        }

        public Point MouseLocation
        {
            get { return _mouseLocation; }
        }

        public KomorkaGrafikaDane ResourceBookingInfo
        {
            get { return _resourceBookingInfo; }
        }
        readonly Point _mouseLocation;
        readonly KomorkaGrafikaDane _resourceBookingInfo;
        readonly bool _isDailySchedule;

        public bool IsDailySchedule
        {
            get { return _isDailySchedule; }
        }
    }

}
