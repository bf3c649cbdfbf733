/*
 * Produces an AFTER INSERT, DELETE, UPDATE trigger on STS_StolikiStatusy whose only action is to
 * call spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
    using TortaDor;

    public class Trigger_STS_STolikiStatusy_AFTERUID
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_STS_STolikiStatusy_AFTERUID";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // The call runs once per statement, not once per row, and it also runs when the
            // statement affects no rows.
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER Trigger_STS_STolikiStatusy_AFTERUID
   ON  dbo.STS_StolikiStatusy
   AFTER INSERT,DELETE,UPDATE
AS 
BEGIN
	SET NOCOUNT ON
	EXEC dbo.spTZM_ZapiszZmiane 'STS_STolikiStatusy'

END
";
            return dbObj;
        }
    }
}
