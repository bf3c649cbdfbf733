/*
 * Returns a trigger definition for PAN_Panstwa that runs when PAN_CzyDomyslne is written, judged
 * by the value of one INSERTED row. A value of 1 clears the flag on every other PAN_ID. A value of
 * 0 sets it back to 1 on that row when no row is left flagged.
 */
namespace LorroVia
{
    public class Trigger_PAN_AfterUpdateInsert
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "Trigger_PAN_AfterUpdateInsert";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_PAN_AfterUpdateInsert]
ON [dbo].[PAN_Panstwa]
AFTER UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON

	IF UPDATE(PAN_CzyDomyslne) 
	BEGIN
		DECLARE @PAN_CzyDomyslne BIT
    
	    SELECT TOP 1 @PAN_CzyDomyslne = PAN_CzyDomyslne FROM INSERTED
    
		IF (@PAN_CzyDomyslne = 1)
		BEGIN
			UPDATE dbo.PAN_Panstwa SET PAN_CzyDomyslne = 0 
			WHERE PAN_ID NOT IN (SELECT TOP 1 PAN_ID FROM INSERTED)
		END

		IF (@PAN_CzyDomyslne = 0)
		BEGIN
			IF NOT EXISTS (SELECT * FROM dbo.PAN_Panstwa WHERE PAN_CzyDomyslne = 1)
			BEGIN
				UPDATE dbo.PAN_Panstwa SET PAN_CzyDomyslne = 1 
				WHERE PAN_ID IN (SELECT TOP 1 PAN_ID FROM INSERTED)
			END
		END
	END
	
    
END
";
            return dbObj;
        }
    }
}
