using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
    public class Trigger_AKK_ArtykulyKodyKreskowe_After_UI
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            stoObj._Name = "Trigger_AKK_ArtykulyKodyKreskowe_After_UI";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // Uniqueness is enforced only when no PAR_Parametry row allows non-unique barcodes.
            // The table already holds the new rows at this point, so a row is excluded from
            // matching itself by ID. A duplicate AKK_AKTID 1 code, else a type 3 or 4 code whose
            // first seven characters match another type 3 or 4 code, fails the statement, rolls
            // back the caller's transaction and names the code in the error message.
            stoObj._Text = @"CREATE TRIGGER [dbo].[Trigger_AKK_ArtykulyKodyKreskowe_After_UI]
ON [dbo].[AKK_ArtykulyKodyKreskowe]
AFTER UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250), @CzyUnikalneKody bit
    SET @Komunikat = ''

    DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit  
    set @runCzyCentrala = 1
    set @runCzyWysylkaDwukierunkowa  = 1
    set @runCzyBylaZmianaIstotnychPol  = 0
    set @runCzyTabelaNieusuwalna  = 0
    set @runCzyWysylacDane  = 1
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
		DECLARE @czyUnikalneKodykreskowe bit
		if exists(select * from PAR_Parametry with (NOLOCK) where PAR_CZYNieunikalnyKodkreskowy=1)
			set @czyUnikalneKodykreskowe=0 
		else 
			set @czyUnikalneKodykreskowe=1	

        if @czyUnikalneKodykreskowe=1
        begin
			set @Komunikat = ''

            select top 1 @Komunikat = isnull(i.[AKK_Kod],'')
            from INSERTED i 
            join [AKK_ArtykulyKodyKreskowe] x on 
				i.[AKK_Kod] = x.[AKK_Kod] 
				and i.[AKK_ID] <> x.[AKK_ID] 
				AND i.AKK_AKTID=1 
				and x.AKK_AKTID=1

			if len(isnull(@Komunikat,'')) = 0
			begin
				select top 1 @Komunikat = isnull(i.[AKK_Kod],'')
				from INSERTED i 
				join [AKK_ArtykulyKodyKreskowe] x on 
					substring(i.AKK_Kod,1,7)=substring(x.AKK_Kod,1,7) 
					and i.[AKK_ID] <> x.[AKK_ID] 
					AND (i.AKK_AKTID = 3 or i.AKK_AKTID = 4)
					AND (x.AKK_AKTID = 3 or x.AKK_AKTID = 4)
			end

            if len(isnull(@Komunikat,'')) > 0
            begin
		        SET @Komunikat = 'Kod [' + @Komunikat + '] narusza ograniczenie unikalności kodów kreskowych'
		        RAISERROR(@Komunikat, 16, 1)
		        ROLLBACK TRAN
		        
		        RETURN
            end
        end
    END 
    
END";

            return stoObj;
        }
    }
}
