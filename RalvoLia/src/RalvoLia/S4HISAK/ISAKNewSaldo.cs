using System;

namespace RalvoLia.S4HISAK
{
    /// <summary>
    /// Jedno saldo kwotowe karty w ISAK (wiersz tabeli SKW wyniku): saldo ogólne, na kategorię
    /// albo na artykuł, ewentualnie w ustalonej cenie.
    /// </summary>
    public class ISAKNewSaldo
    {
        public string KATSymbol = string.Empty;
        public string ARTSymbol = string.Empty;
        public decimal Cena;
        public decimal Saldo;
    }
}
