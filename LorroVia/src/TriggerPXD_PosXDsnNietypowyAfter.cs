/*
 * Builds the script of an AFTER UPDATE trigger on PXD_PosXDsn. For callers other than the three
 * service applications, it logs each updated row's pre-update person count and halves count into
 * ZIL_ZmianyIlosciLudzi.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia
{
    public class TriggerPXD_PosXDsnNietypowyAfter
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "TriggerPXD_PosXDsnNietypowyAfter";
            result._Typ = DBStoredObjectTypes.TR;
            // The cursor reads DELETED, so the logged values are those from before the update, and
            // every updated row is logged even if these columns did not change. Each row gets an
            // ID from spPodajIDDlaTabeli and is stored as unsent. @czas is read once before the
            // loop, so an update of three rows yields three ZIL rows that share one ZIL_Czas.
            result._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerPXD_PosXDsnNietypowyAfter] 
   ON  dbo.PXD_PosXDsn
   AFTER UPDATE
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		DECLARE @PXD_ID INT ,@PXD_IloscOsobNaPosilek DECIMAL(9,2),@PXD_IloscPolowek INT,@czas SMALLDATETIME,@NEWID BIGINT
		SET @CZAS=GETDATE()
		DECLARE P CURSOR LOCAL FAST_FORWARD FOR 
		SELECT PXD_ID,PXD_IloscOsobNaPosilek,PXD_IloscPolowek FROM DELETED
		OPEN P
		WHILE 1=1
		BEGIN
			FETCH P INTO @PXD_ID,@PXD_IloscOsobNaPosilek,@PXD_IloscPolowek
			IF @@FETCH_STATUS<>0 BREAK
			EXEC dbo.spPodajIDDlaTabeli 'ZIL_ZmianyIlosciLudzi',@NEWID output
			INSERT INTO dbo.ZIL_ZmianyIlosciLudzi with (ROWLOCK)
	        ( ZIL_ID ,
	          ZIL_PXDID ,
	          ZIL_IloscOsobNaPosilek ,
	          ZIL_IloscPolowek ,
	          ZIL_Czas ,
	          ZIL_CzyWyslane 
	        )
			VALUES  
			( @NEWID , -- ZIL_ID - bigint
	          @PXD_ID , -- ZIL_PXDID - int
	          @PXD_IloscOsobNaPosilek , -- ZIL_IloscOsobNaPosilek - decimal
	          @PXD_IloscPolowek , -- ZIL_IloscPolowek - int
	          @czas , -- ZIL_Czas - smalldatetime
	          0 -- ZIL_CzyWyslane - bit
	        )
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
