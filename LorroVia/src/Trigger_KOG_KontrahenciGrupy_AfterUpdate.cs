/*
 * Builds the stored-object definition of a trigger that calls dbo.spTZM_ZapiszZmiane with
 * 'KON_Kontrahenci' after any update of KOG_KontrahenciGrupy.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
    public class Trigger_KOG_KontrahenciGrupy_AfterUpdate
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            stoObj._Name = "Trigger_KOG_KontrahenciGrupy_AfterUpdate";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // The procedure runs once per UPDATE statement, without row data, even when the
            // statement changed no rows.
            stoObj._Text = @"CREATE TRIGGER Trigger_KOG_KontrahenciGrupy_AfterUpdate
   ON  dbo.KOG_KontrahenciGrupy
   AFTER UPDATE
AS 
BEGIN
	SET NOCOUNT ON;

	exec dbo.spTZM_ZapiszZmiane 'KON_Kontrahenci'
END
";

            return stoObj;
        }
    }
}
