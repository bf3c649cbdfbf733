// ReSharper disable once CheckNamespace

namespace LorroVia
{
    /// <summary>
    /// Defines an AFTER UPDATE trigger on OHZ_OfertyHoteloweZabiegi with the same KMR cleanup as
    /// this table's insert trigger.
    /// </summary>
    public class AutoTrigger_OHZ_OfertyHoteloweZabiegi_Update_Komunikacja
    {
        #region Methods

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var resObj = new TortaDor.DBStoredObject();

            resObj._Name = "AutoTrigger_OHZ_OfertyHoteloweZabiegi_Update_Komunikacja";
            resObj._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Inserted holds the post-update values, so the KMR rows removed are those whose
            // KMR_TabelaID equals the new OHZ_ID. If an update changes OHZ_ID, rows keyed to the
            // old ID stay.
            resObj._Text = @"
CREATE TRIGGER AutoTrigger_OHZ_OfertyHoteloweZabiegi_Update_Komunikacja 
    ON OHZ_OfertyHoteloweZabiegi AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OHZ' AND KMR_TabelaID = OHZ_ID

END
";

            return resObj;
        }
        #endregion

        #region Behavior

        #endregion

        #region State

        #endregion

        #region Dependencies

        #endregion

        #region References

        #endregion
    }
}
