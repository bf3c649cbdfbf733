/*
 * POSNET Thermal variant that creates its serial port if none exists, stores the exempt VAT rate
 * number and applies the port parameters. It then forces RTS with XOn/XOff handshaking before
 * reading printer information.
 */
namespace DrukarkaFiskalna
{
    public class DFPosnetThermalUSB : DFPosnetThermal
    {
        public override string NazwaDrukarki()
        {
            return "POSNET Thermal USB";
        }

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            if (PortRS == null) PortRS = new System.IO.Ports.SerialPort();

            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            UstawPortRS(Parametry);
            // This is set after UstawPortRS, so it is the handshake in effect when
            // OdczytajInformacje first talks to the printer.
            PortRS.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
            OdczytajInformacje();
        }

    }
}
