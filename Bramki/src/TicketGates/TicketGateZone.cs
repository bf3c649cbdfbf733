/*
 * Holds one zone's id, name and entry flag. The constructor sets them once, and read-only
 * properties expose them.
 */
namespace Bramki.TicketGates
{
    public class TicketGateZone
    {
        private readonly int _zoneId;
        private readonly string _zoneName;
        private readonly bool _isEntry;

        public TicketGateZone(int zoneId, string zoneName, bool isEntry)
        {
            _zoneName = zoneName;
            _isEntry = isEntry;
            _zoneId = zoneId;
        }

        public string ZoneName
        {
            get { return _zoneName; }
        }

        public bool IsEntry
        {
            get { return _isEntry; }
        }

        public int ZoneId
        {
            get { return _zoneId; }
        }
    }
}
