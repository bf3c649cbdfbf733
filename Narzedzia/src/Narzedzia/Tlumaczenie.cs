using System.Data;

namespace Narzedzia
{
    /// <summary>
    /// Tłumaczenie tekstów przez serwer centrum (PolaczenieZS4HCentrum.OdczytajTlumaczenie)
    /// na języki, w których program ma napisy.
    /// </summary>
    public static class Tlumaczenie
    {
        /// <summary>
        /// Lista języków: tabela z kolumnami Nazwa i Skrot.
        /// </summary>
        public static DataSet ListaJezykow
        {
            get
            {
                DataSet DS = new DataSet();
                DS.Tables.Add("Jezyki");
                DS.Tables[0].Columns.Add("Nazwa", typeof(string));
                DS.Tables[0].Columns.Add("Skrot", typeof(string));
                DS.Tables[0].Rows.Add(Napisy.Napis("Polski"), "PL");
                DS.Tables[0].Rows.Add(Napisy.Napis("Angielski"), "EN");
                return DS;
            }
        }

        public static string Przetlumacz(string p_strTekst, string p_strJezyk)
        {
            return new PolaczenieZS4HCentrum().OdczytajTlumaczenie(p_strTekst, p_strJezyk);
        }
    }
}
