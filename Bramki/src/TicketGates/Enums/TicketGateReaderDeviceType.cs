/*
 * Names the kind of ticket reader: barcode or magnetic card.
 */
namespace Bramki.TicketGates.Enums
{
    public enum TicketGateReaderDeviceType
    {
        Unknow,
        BarCodeReader,
        MagneticCardReader
    }
}
