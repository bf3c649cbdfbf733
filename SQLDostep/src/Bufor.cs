using System;
using System.Collections.Generic;
using System.Data;

namespace SQLDostep
{
    /// <summary>
    /// Dane odczytane z bazy, trzymane między komendami przez cały proces.
    /// </summary>
    public static class Bufor
    {
        /// <summary>
        /// Zawartość opakowań: klucz "ARTID" + nazwa jednostki, wartość { zawartość, wielkość opakowania }.
        /// </summary>
        public static Dictionary<string, decimal[]> ZawartosciJEM = new Dictionary<string, decimal[]>();

        /// <summary>
        /// Jednostki opakowań każdego towaru, który je ma (klucz ARTID).
        /// </summary>
        public static Dictionary<int, List<string>> LIstaTowarowZZawartosciami = new Dictionary<int, List<string>>();

        /// <summary>
        /// Lista kontrahentów zalogowanego operatora (fnKON_ListaKontrahentowDlaOperatora) i czas jej odczytu.
        /// </summary>
        public static DataSet KON_Kontrahenci_Dla_Operatora = null;
        public static DateTime KON_Kontrahenci_Dla_Operatora_DataOdczytu = DateTime.MinValue;
    }
}
