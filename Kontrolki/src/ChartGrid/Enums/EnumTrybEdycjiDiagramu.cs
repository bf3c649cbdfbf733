/*
 * Byte-backed edit mode; Brak is 0, so it is the default value.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum EnumTrybEdycjiDiagramu : byte
    {
        Brak,
        Przesuwanie,
        ZmianaDlugosci
    }
}
