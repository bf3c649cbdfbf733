/*
 * Describes a lock on a resource: its name, the workstation, a DateFrom to DateTo span and whether
 * it is a room. The constructor fixes every value and the getters only read them, so changing a
 * lock means creating a new instance.
 */
namespace Kontrolki.ChartGrid.Components
{
    using System;

    public class ChartGridLockInfo
        {
        private readonly bool _isRoom;
        private readonly string _resourceName;
        private readonly string _workstation;
        private readonly DateTime _dateFrom;
        private readonly DateTime _dateTo;

        /// <summary>
        /// Stores the arguments as given, with no null checks and no check that dateFrom comes
        /// before dateTo.
        /// </summary>
        public ChartGridLockInfo(string resourceName, string workstation, DateTime dateFrom, DateTime dateTo, bool isRoom)
            {
            _resourceName = resourceName;
            _dateTo = dateTo;
            _dateFrom = dateFrom;
            _isRoom = isRoom;
            _workstation = workstation;
            }

        public string Workstation
            {
            get { return _workstation; }
            }

        public bool IsRoom
            {
            get { return _isRoom; }
            }

        public string ResourceName
            {
            get { return _resourceName; }
            }

        public DateTime DateFrom
            {
            get { return _dateFrom; }
            }

        public DateTime DateTo
            {
            get { return _dateTo; }
            }
        }
}
