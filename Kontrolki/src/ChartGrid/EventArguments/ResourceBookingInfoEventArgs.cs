/*
 * Gives event handlers a list of grid cells, a diagram view kind and a CzyGrafikZwiniety flag, on
 * top of the hotel flag carried by the refresh arguments.
 */
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class ResourceBookingInfoEventArgs : ResourceBookingRefreshSourceEventArgs
    {
        #region Private Fields
        #endregion Private Fields

        #region fields
        public EnumRodzajWidokuDiagramu RodzajWidokuDiagramu;
        private bool m_CzyGrafikZwiniety;
        #endregion
        #region Constructs

        /// <summary>
        /// Internal, so only this assembly can create it. It uses the one-argument base
        /// constructor, which gives BookingId 0, ZASID 0 and Data of DateTime.Now, and it keeps the
        /// given list reference.
        /// </summary>
        internal ResourceBookingInfoEventArgs(bool isHotel, IList<KomorkaGrafikaDane> bookingInfoCollection)
            : base(isHotel)
        {
            m_ListaKomorek = bookingInfoCollection;
        }

        public bool CzyGrafikZwiniety
        {
            get { return m_CzyGrafikZwiniety; }
            set { m_CzyGrafikZwiniety = value; }
        }

        #endregion Constructs

        #region Properties

        public IList<KomorkaGrafikaDane> ListaKomorek
        {
            get { return m_ListaKomorek; }
        }

        /// <summary>
        /// Readonly only fixes which list is held; handlers can still change its items through
        /// ListaKomorek if the list allows it.
        /// </summary>
        private readonly IList<KomorkaGrafikaDane> m_ListaKomorek;
        #endregion Properties
    }
}
