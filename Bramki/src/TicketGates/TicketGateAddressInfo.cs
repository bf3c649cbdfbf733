/*
 * Holds a gate controller's network address as an IP string and a port number, with no checks on
 * either value.
 */
using Bramki.TicketGates.Providers;

namespace Bramki.TicketGates
{
    public class TicketGateAddressInfo
    {
        private int _port;
        private string _ip;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
    }
}
