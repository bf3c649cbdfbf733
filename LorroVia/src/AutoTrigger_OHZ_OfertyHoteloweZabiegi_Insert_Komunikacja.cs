// ReSharper disable once CheckNamespace

namespace LorroVia
{
    /// <summary>
    /// Holds the definition of an AFTER INSERT trigger on OHZ_OfertyHoteloweZabiegi, which clears
    /// matching KMR_KomunikacjaRekordy rows.
    /// </summary>
    public class AutoTrigger_OHZ_OfertyHoteloweZabiegi_Insert_Komunikacja
    {
        #region Methods

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var resObj = new TortaDor.DBStoredObject();

            resObj._Name = "AutoTrigger_OHZ_OfertyHoteloweZabiegi_Insert_Komunikacja";
            resObj._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Rows are matched on the short name 'OHZ' and on OHZ_ID from Inserted. Each inserted
            // row therefore removes any KMR rows already recorded under that ID.
            resObj._Text = @"
CREATE TRIGGER AutoTrigger_OHZ_OfertyHoteloweZabiegi_Insert_Komunikacja 
    ON OHZ_OfertyHoteloweZabiegi AFTER INSERT 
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
