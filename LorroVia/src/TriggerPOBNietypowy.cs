/*
 * Produces a trigger on POB_PoleceniaBonownikow that, after any insert, update or delete, sets
 * SEM_ZmianaRozkazowBonownika to the current time in SEM_Semafor. The update has no WHERE clause,
 * and the trigger fires even when the statement touches no rows.
 */
using TortaDor;

namespace LorroVia
{
    public class TriggerPOBNietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "TriggerPOBNietypowy";
            storedObject._Typ = DBStoredObjectTypes.TR;
            storedObject._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER TriggerPOBNietypowy
   ON  dbo.POB_PoleceniaBonownikow
   AFTER INSERT,UPDATE,DELETE
AS 
BEGIN
	UPDATE dbo.SEM_Semafor SET SEM_ZmianaRozkazowBonownika=GETDATE()
END

";


            return storedObject;
        }
    }
}
