/*
 * Builds the descriptor for an AFTER INSERT/UPDATE trigger on LOK_Lokale that adjusts
 * LOK_CzyCentrala on other rows whenever that column is written.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    public class Trigger_LOK_AfterUpdateInsert
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "Trigger_LOK_AfterUpdateInsert";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			// The value is read from one row of INSERTED chosen by TOP 1 without ordering. If it
			// is 1, every location not matching a TOP 1 inserted ID is set to 0. If it is 0 and no
			// location still has 1, a TOP 1 inserted row is set back to 1. The leading commented
			// UPDATE is part of the stored text.
			StoredObject._Text = @"--UPDATE dbo.LOK_Lokale SET LOK_CzyCentrala = 1


CREATE TRIGGER [Trigger_LOK_AfterUpdateInsert]
ON dbo.LOK_Lokale
AFTER UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON

	IF UPDATE(LOK_CzyCentrala) 
	BEGIN
		DECLARE @LOK_CzyCentrala BIT
    
	    SELECT TOP 1 @LOK_CzyCentrala = LOK_CzyCentrala FROM INSERTED
    
		IF (@LOK_CzyCentrala = 1)
		BEGIN
			UPDATE dbo.LOK_Lokale SET LOK_CzyCentrala = 0 
			WHERE LOK_ID NOT IN (SELECT TOP 1 LOK_ID FROM INSERTED)
		END

		IF (@LOK_CzyCentrala = 0)
		BEGIN
			IF NOT EXISTS (SELECT * FROM dbo.LOK_Lokale WHERE LOK_CzyCentrala = 1)
			BEGIN
				UPDATE dbo.LOK_Lokale SET LOK_CzyCentrala = 1 
				WHERE LOK_ID IN (SELECT TOP 1 LOK_ID FROM INSERTED)
			END
		END
	END
	
    
END
";
			
			return StoredObject;
        }
    }
}
