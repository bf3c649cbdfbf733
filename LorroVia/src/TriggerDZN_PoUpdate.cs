/*
 * Builds the script of a SQL Server trigger that acts after an update by the service callers.
 * Where that update blanked an order header's send-to-contractor or cancellation date, it writes
 * the prior date back; other callers' updates pass through untouched.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER UPDATE trigger on DZN_DokumentyZamowienNaglowki; unlike the others it runs
    /// only for the ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting callers.
    /// </summary>
    public class TriggerDZN_PoUpdate
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "TriggerDZN_PoUpdate";
            result._Typ = DBStoredObjectTypes.TR;
            // Each cursor pairs Inserted with Deleted by DZN_ID and restores the old value with a
            // row-level UPDATE. For the send date, an old non-null value whose new value is NULL
            // or falls in year 2014 is set back, while a new value in year 2016 stays and an old
            // NULL is never touched. The cancellation cursor restores only where the new value is
            // NULL. An error on any write raises a message and rolls back the whole transaction.
            result._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerDZN_PoUpdate]
   ON  dbo.DZN_DokumentyZamowienNaglowki
   AFTER UPDATE
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50),@Komunikat varchar(250) 
	SET @AppName = APP_NAME() 
	IF(@AppName = 'ZALTARENSerwis' OR @AppName = 'ZALTARENSerwisApp' OR @AppName = 'SQLRemoting') 
	BEGIN 
		DECLARE @ID BIGINT,@DATA SMALLDATETIME
		DECLARE P CURSOR LOCAL FAST_FORWARD FOR 
		SELECT I.DZN_ID,D.DZN_DataWyslaniaDoKontrahenta
		FROM Inserted I JOIN Deleted D ON I.DZN_ID=D.DZN_ID AND ( I.DZN_DataWyslaniaDoKontrahenta IS NULL OR DATEPART(YEAR,I.DZN_DataWyslaniaDoKontrahenta)<2015) AND D.DZN_DataWyslaniaDoKontrahenta IS NOT NULL
		OPEN P
		WHILE 1=1
		BEGIN
			FETCH P INTO @ID,@DATA
			IF @@FETCH_STATUS<>0 BREAK
			UPDATE dbo.DZN_DokumentyZamowienNaglowki WITH (ROWLOCK) SET DZN_DataWyslaniaDoKontrahenta=@DATA WHERE DZN_ID=@ID
			IF @@error>0
			BEGIN
				SET @Komunikat = 'Błąd aktualizacji daty wysyłki do kontrahenta '  
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				
				RETURN
			end
			
		END
		CLOSE P
		DEALLOCATE P		
		DECLARE P CURSOR LOCAL FAST_FORWARD FOR 
		SELECT I.DZN_ID,D.DZN_DataAnulacji
		FROM Inserted I JOIN Deleted D ON I.DZN_ID=D.DZN_ID AND I.DZN_DataAnulacji IS NULL AND D.DZN_DataAnulacji IS NOT null
		OPEN P
		WHILE 1=1
		BEGIN
			FETCH P INTO @ID,@DATA
			IF @@FETCH_STATUS<>0 BREAK
			UPDATE dbo.DZN_DokumentyZamowienNaglowki WITH (ROWLOCK) SET DZN_DataAnulacji=@DATA WHERE DZN_ID=@ID
			IF @@error>0
			BEGIN
				SET @Komunikat = 'Błąd aktualizacji daty anulacji '  
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				
				RETURN
			end
		END
		CLOSE P
		DEALLOCATE P				
    end
END
";
            return result;
        }
    }
}
