/*
 * Holds one gate's configuration as plain get/set properties with no validation: identity, zone
 * pair, LCD texts, gate type and one address entry for each side.
 */
namespace Bramki.TicketGates
{
    using Bramki.TicketGates.Enums;
    
    public class TicketGateInfo
    {
        #region Fields

        private int _id;
        private int _number;
        private string _name;
        private string _description;
        private string _lcdSuccessMessage;
        private string _lcdErrorMessage;
        private int _zoneFrom;
        private int _zoneTo;
        private TicketGateType _gateType;
        /// <summary>
        /// TicketGateProparkNPort rejects an instance where either address object is null; an entry
        /// with an empty Ip or a zero Port makes that side answer Ok without any network traffic.
        /// </summary>
        private TicketGateAddressInfo _inputIpAddress;
        private TicketGateAddressInfo _outputIpAddress;

        #endregion Fields

        /// <summary>
        /// The provider's LcdSuccessMessage and LcdErrorMessage properties expose these values
        /// unchanged.
        /// </summary>
        public string LcdSuccessMessage
        {
            get { return _lcdSuccessMessage; }
            set { _lcdSuccessMessage = value; }
        }

        public string LcdErrorMessage
        {
            get { return _lcdErrorMessage; }
            set { _lcdErrorMessage = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Input passes are reported as movement from ZoneFrom to ZoneTo, and output passes as the
        /// reverse.
        /// </summary>
        public int ZoneFrom
        {
            get { return _zoneFrom; }
            set { _zoneFrom = value; }
        }

        public int ZoneTo
        {
            get { return _zoneTo; }
            set { _zoneTo = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public TicketGateType GeteType
        {
            get { return _gateType; }
            set { _gateType = value; }
        }

        public TicketGateAddressInfo InputIpAddress
        {
            get { return _inputIpAddress; }
            set { _inputIpAddress = value; }
        }

        public TicketGateAddressInfo OutputIpAddress
        {
            get { return _outputIpAddress; }
            set { _outputIpAddress = value; }
        }
    }
}
