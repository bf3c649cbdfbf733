/*
 * Builds the script of a trigger that acts after ordinary client applications delete reservation
 * lines. It reverses each line's linked sales entry through spDSL_StornujWHotelu, or cancels the
 * whole delete when a linked account is already closed.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger on RZL_RezerwacjeLinijki; calls from ZALTARENSerwis,
    /// ZALTARENSerwisApp or SQLRemoting skip all checks and reversals.
    /// </summary>
    public class TriggerRZLDeleteNietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "TriggerRZLDeleteNietypowy";
            result._Typ = DBStoredObjectTypes.TR;
            // The inner join to RZN_RezerwacjeNaglowki drops deleted lines that have no header,
            // while the left joins keep lines with no sales line or no open account. A sales line
            // with DSL_DataStorna set finds no account, so @data is NULL and the line is reversed
            // rather than blocked. Rows are handled in cursor order, and a closed account or a
            // result of zero or less raises an error and rolls back every reversal already made.
            result._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerRZLDeleteNietypowy]
   ON [dbo].[RZL_RezerwacjeLinijki]
   AFTER DELETE
AS 
BEGIN
	SET NOCOUNT ON
	IF APP_NAME() not IN ('ZALTARENSerwis','ZALTARENSerwisApp', 'SQLRemoting')
	BEGIN 
		DECLARE TRZLDKursor CURSOR LOCAL FAST_FORWARD
			FOR SELECT RZL_ID,DSL_ID,RZL_RZNID,RZN_STAID,RZN_OPRIDWykonal,DSR_DataZamkniecia
			FROM DELETED
			left outer JOIN dbo.DSL_DokumentySprzedazyLinijki WITH (NOLOCK) ON DSL_ID=RZL_DSLID
			left outer join DSR_DokumentySprzedazyrachunki WITH (NOLOCK) on DSL_DSRID=DSR_ID and DSL_DataStorna is null
			JOIN dbo.RZN_RezerwacjeNaglowki WITH (NOLOCK) ON RZN_ID=RZL_RZNID
		DECLARE @wynikTemp INT,@RZLID BIGINT,@DSL_ID BIGINT,@RZN_ID BIGINT,
		@STAID INT,@OPRID int,@data smalldatetime
		OPEN TRZLDKursor
		WHILE 1=1
		BEGIN
			FETCH TRZLDKursor INTO @RZLID,@DSL_ID,@RZN_ID,@STAID,@OPRID,@data
			IF @@FETCH_STATUS<>0 BREAK
			if @data is not null
				begin
					RAISERROR('Nie można usuwać linijek rezerwacji powiązanych z zapłaconymi rachunkami', 16, 1)
					ROLLBACK TRAN
					RETURN
				end	
			EXEC @wyniktemp=dbo.spDSL_StornujWHotelu @DSL_ID,@STAID,@RZN_ID,@OPRID,@RZLID,0,0,0
			IF @wynikTemp<=0
			BEGIN
				RAISERROR('Błąd stornowania pozycji rachunku', 16, 1)
				ROLLBACK TRAN
				RETURN
			end	
		END
		CLOSE TRZLDKursor
		DEALLOCATE TRZLDKursor	
	end	
END
";
            return result;

        }
    }
}
