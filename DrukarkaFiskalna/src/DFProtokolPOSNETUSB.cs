/*
 * Sets up the POSNET protocol over a USB serial port. UstawKomunikacje creates a SerialPort if
 * none exists, applies the port description through UstawPortRS, and only when that succeeds
 * switches handshaking to RTS plus XON/XOFF and reads the printer information.
 */
using System.Windows.Forms;
using System.Data.Common;
using System.IO.Ports;
using System.Management;

namespace DrukarkaFiskalna
{
    public class DFProtokolPOSNETUSB : DFProtokolPOSNET
    {
        public override string NazwaDrukarki()
        {
            return "PROTOKÓŁ POSNET USB";
        }

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            if (PortRS == null)
            {
                PortRS = new SerialPort();
            }

            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            if (UstawPortRS(Parametry))
            {
                if (PortRS != null)
                {
                    PortRS.Handshake = Handshake.RequestToSendXOnXOff;
                }

                OdczytajInformacje();
            }
        }
    }
}
