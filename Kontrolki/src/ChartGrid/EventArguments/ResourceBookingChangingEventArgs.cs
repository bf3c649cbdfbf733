/*
 * Event data for a booking change that extends the refresh arguments with the affected grid cell
 * and a CzyGrafikZwiniety flag, both settable after construction.
 */
using System;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class ResourceBookingChangingEventArgs : ResourceBookingRefreshSourceEventArgs
    {
        #region Private Fields
        private KomorkaGrafikaDane _chartGridResource;
        private bool m_CzyGrafikZwiniety;

        public bool CzyGrafikZwiniety
        {
            get { return m_CzyGrafikZwiniety; }
            set { m_CzyGrafikZwiniety = value; }
        }

        #endregion Private Fields

        #region Constructs

        /// <summary>
        /// Passes all four values to the base constructor, so Data takes pData instead of the base
        /// default of DateTime.Now; ChartGridResource stays null until it is assigned.
        /// </summary>
        public ResourceBookingChangingEventArgs(bool isHotel, long bookingId, int pZASID, DateTime pData) : base(isHotel, bookingId, pZASID, pData)
        {
        }

        #endregion Constructs

        #region Properties

        public KomorkaGrafikaDane ChartGridResource
        {
            get { return _chartGridResource; }
            set { _chartGridResource = value; }
        }

        #endregion Properties
    }
}
