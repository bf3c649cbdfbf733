/*
 * Returns a stored-object record for a trigger that, after inserts or updates on
 * ARZ_ArtykulyKodyZewnetrzne, flags the contractors referenced by the affected rows for sending by
 * setting KON_CzyWysylac to 1.
 */
namespace LorroVia
{
    using TortaDor;
    public class Trigger_ARZ_ArtykulyKodyZewnetrzne_AfterUI
    {
        public static DBStoredObject CreateStoredObject()
        {
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "Trigger_ARZ_ArtykulyKodyZewnetrzne_AfterUI";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Every contractor whose codes the statement touches is marked, even when the batch
			// touches codes of several contractors.
			dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_ARZ_ArtykulyKodyZewnetrzne_AfterUI] 
   ON  [dbo].[ARZ_ArtykulyKodyZewnetrzne]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT ARZ_KONID FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
			// The KON_CzyWysylac = 0 filter leaves contractors that are already flagged unwritten.
			// Changes made by sessions with one of the three listed application names flag no
			// contractor.
			return dbObj;
        }
    }
}
