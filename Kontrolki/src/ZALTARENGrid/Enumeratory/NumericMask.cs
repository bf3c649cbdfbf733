/*
 * Byte-backed mask kinds: Brak is 0 and the rest count up from 1 in declared order, so reordering
 * the members changes their numbers.
 */
namespace Kontrolki.ZALTARENGrid.Enumeratory
{
    public enum NumericMask : byte
    {
        Brak = 0,
        AnyValue,
        OnlyPositive,
        TylkoDodatnieBezPokazywaniaZer,
        Calkowita,
        Ilosc,
        Waga,
        Number,
        Quantity,
        Price,
        Currency,
        PieniezneWalutowe
    }
}
