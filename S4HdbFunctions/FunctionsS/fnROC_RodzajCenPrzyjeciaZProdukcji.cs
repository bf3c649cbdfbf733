using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The price kind (ROC_RodzajeCen) of items on a production receipt, from the global parameters row
    /// (PAR_ROCIDPrzyjeciaZProdukcji; 5 when not set, as 004 OdczytKonfiguracji reads it):
    /// dbo.fnROC_RodzajCenPrzyjeciaZProdukcji(), as TriggerDML_DokumentyMagazynoweLinijkiDeleteNietypowy
    /// recalculates the production batch price for kind 5.
    /// </summary>
    public class fnROC_RodzajCenPrzyjeciaZProdukcji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnROC_RodzajCenPrzyjeciaZProdukcji";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnROC_RodzajCenPrzyjeciaZProdukcji]()
RETURNS int
AS
BEGIN
    DECLARE @ROC_ID int

    SELECT TOP 1 @ROC_ID = PAR_ROCIDPrzyjeciaZProdukcji
    FROM PAR_Parametry WITH (NOLOCK)
    WHERE PAR_LGRID IS NULL AND PAR_LOKID IS NULL AND PAR_SSGID IS NULL AND PAR_SSPID IS NULL AND PAR_STAID IS NULL

    RETURN ISNULL(@ROC_ID, 5)
END
";

            return (dbObj);
        }
    }
}
