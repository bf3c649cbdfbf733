/*
 * Three byte codes taken from the ASCII characters 'a', 'b' and 'c', that is 97, 98 and 99.
 */
namespace DrukarkaFiskalna
{
    public enum RodzajWydrukuNiefiskalnegoCygnus : byte
    {
        Poczatek = (byte)'a',
        Linijka = (byte)'b',
        Koniec = (byte)'c'
    }
}
