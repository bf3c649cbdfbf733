using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny trigger, który nie ingeruje w żadne funkcje biznesowe.
    /// Stanowi zbiór podstawowych operacji przy aktualizowaniu danych 
    /// konkretnej tabeli: zmianie klucza głównego, weryfikacji powiązań z
    /// innymi tabelami, rozproszeniu informacji o zmianie aktualizacji
    /// danych na stanowiska położone odległe.
    /// </summary>
    public class AutoTrigger_SXS_StaXSzu_Insert_Komunikacja
    {
        /// <summary>
        /// Builds an AFTER INSERT trigger on SXS_StaXSzu. For each inserted SXS_ID it removes
        /// KMR_KomunikacjaRekordy rows keyed by the short prefix 'SXS' rather than the full table
        /// name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisSO = new DBStoredObject();
            thisSO._Name = "AutoTrigger_SXS_StaXSzu_Insert_Komunikacja";
            thisSO._Typ = DBStoredObjectTypes.TR;
            thisSO._Text = @"CREATE TRIGGER AutoTrigger_SXS_StaXSzu_Insert_Komunikacja 
    ON SXS_StaXSzu AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXS' AND KMR_TabelaID = SXS_ID

END
";
            return thisSO;
        }
    }
}
