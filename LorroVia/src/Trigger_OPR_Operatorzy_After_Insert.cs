/*
 * Produces a DBStoredObject holding the T-SQL text of an AFTER INSERT trigger on
 * dbo.OPR_Operatorzy. Unless APP_NAME() is one of the three listed application names, the trigger
 * finds the calling workstation by HOST_NAME(), links the new operator to that station's location
 * and, when a setting allows, to every warehouse. It then rejects duplicate cards, logins or PINs
 * and records one password-history row per inserted operator. Each failure raises a severity 16
 * error and rolls back the whole transaction, including the rows the trigger itself already
 * inserted.
 */
using TortaDor;

namespace LorroVia
{
	public class Trigger_OPR_Operatorzy_After_Insert
	{
		public static DBStoredObject CreateStoredObject()
		{
			var o = new DBStoredObject();
			// _Name repeats the trigger name used in the CREATE TRIGGER text, and each call builds
			// a fresh instance.
			o._Name = "Trigger_OPR_Operatorzy_After_Insert";
			o._Typ = DBStoredObjectTypes.TR;
			// The station lookup takes the STA_Stanowiska row for HOST_NAME() with the latest
			// activity. With no match the run variables stay NULL, so @runCzyCentrala = 0 is not
			// true and no LXO_LokXOpr row is added; that link is also added only when LXO_LokXOpr
			// already holds rows. Both links use MAX(OPR_ID) from INSERTED. With AFOXM equal to
			// '1' and three warehouses, the table variable numbers them -1, -2, -3, and those
			// numbers become OXM_ID values. Card checks ignore cards that are blank after
			// trimming, and PIN checks ignore PINs of 0 or below. Only rows outside INSERTED count
			// as conflicts.
			o._Text =
@"CREATE TRIGGER [dbo].[Trigger_OPR_Operatorzy_After_Insert] 
   ON  dbo.OPR_Operatorzy 
   AFTER INSERT
AS 
BEGIN

    SET NOCOUNT ON
	DECLARE @OPR_ID INT, @AppName NVARCHAR(50),@runOPRID int, @runSTAID int, @runCzyCentrala bit, @runLOKID INT,@Komunikat varchar(250),
		 @OPR_Haslo nvarchar(50), @OPR_Karta nvarchar(50),@OPR_PIN INT,@OPH_ID BIGINT,@DATA SMALLDATETIME
    SET @Komunikat = ''
	 SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID,
		@runLOKID = VSSP_LOKID 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

	SET @OPR_ID = (SELECT MAX(OPR_ID) FROM INSERTED)
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	begin  	
		-- powiazanie z lokalami
		if exists (select LXO_ID from  LXO_LokXOpr) and @runCzyCentrala = 0
		begin
			INSERT INTO dbo.LXO_LokXOpr
				( 
					LXO_ID,
					LXO_OPRID,
					LXO_LOKID
				)
				values 
				( 
					-1, 
					@OPR_ID, 
					@runLOKID
				)
		end

	-- powiazanie z magazynami
        declare @KNF nvarchar(1000)
        select @KNF  = isnull(dbo.fnKNF_PodajWartosc('AFOXM',@runOPRID,@runSTAID),'')

		if @KNF  = '1'
		begin	
			DECLARE @OXM TABLE (ID int Identity(-1, -1), OPRID int, MAGID int )

			INSERT INTO @OXM (OPRID, MAGID )
			SELECT @OPR_ID, MAG_ID
			FROM dbo.MAG_Magazyny

			INSERT INTO dbo.OXM_OprXMag
			( 
				OXM_ID ,
				OXM_OPRID ,
				OXM_MAGID
			)
			SELECT 
				ID, 
				OPRID, 
				MAGID	
			FROM @OXM
		end


		IF EXISTS (SELECT OPR_ID FROM dbo.OPR_Operatorzy WHERE OPR_ID NOT IN (SELECT OPR_ID FROM INSERTED) AND OPR_Karta IN (SELECT OPR_Karta FROM INSERTED) AND LEN(RTRIM(LTRIM(OPR_Karta)))>0)
		BEGIN
			Select @komunikat=ISNULL(MAX(Opr_NAzwisko),'') FROM OPR_Operatorzy WHERE OPR_Karta IN (SELECT OPR_Karta FROM INSERTED)
			SET @Komunikat = 'Taki numer karty używa już inny operator ['+@komunikat+']'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END
    
		IF EXISTS (SELECT OPR_ID FROM dbo.OPR_Operatorzy WHERE OPR_ID NOT IN (SELECT OPR_ID FROM INSERTED) AND OPR_LOGIN IN (SELECT OPR_LOGIN FROM INSERTED))
		BEGIN
			Select @komunikat=ISNULL(MAX(Opr_NAzwisko),'') FROM OPR_Operatorzy WHERE OPR_LOGIN IN (SELECT OPR_LOGIN FROM INSERTED)
			SET @Komunikat = 'Taki Login używa już inny operator ['+@komunikat +']'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END
    
		IF EXISTS (SELECT OPR_ID FROM dbo.OPR_Operatorzy WHERE OPR_ID NOT IN (SELECT OPR_ID FROM INSERTED) AND OPR_pin IN (SELECT OPR_pin FROM INSERTED WHERE OPR_PIN>0))
		BEGIN
			SELECT @komunikat=ISNULL(MAX(Opr_NAzwisko),'') FROM OPR_Operatorzy WHERE OPR_PIN IN (SELECT OPR_PIN FROM INSERTED WHERE OPR_PIN>0)
			SET @Komunikat = 'Taki numer karty używa już inny operator ['+@komunikat +']'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END

	DECLARE P cursor LOCAL FAST_FORWARD FOR SELECT OPR_ID,  OPR_Haslo, OPR_Karta,OPR_PIN FROM INSERTED 
	SET @DATA=GETDATE()
	OPEN P
	WHILE 1=1
	BEGIN
		FETCH P INTO @OPR_ID,@OPR_Haslo,@OPR_Karta,@OPR_PIN
		IF @@FETCH_STATUS<>0 BREAK
        EXEC dbo.spPodajIDDlaTabeli 'OPH_OperatorzyHasla',@OPH_id OUTPUT
        INSERT INTO dbo.OPH_OperatorzyHasla WITH (ROWLOCK)
                   ( OPH_ID ,
                     OPH_OPRID ,
                     OPH_Data ,
                     OPH_Haslo ,
                     OPH_Pin ,
                     OPH_Karta ,
                     OPH_CzyWyslane 
                   )
        VALUES  ( @OPH_ID , -- OPH_ID - bigint
                     @OPR_ID , -- OPH_OPRID - int
					 @DATA , -- OPH_Data - smalldatetime
                     @OPR_Haslo , -- OPH_Haslo - nvarchar(50)
                     @OPR_PIN, -- OPH_Pin - int
                     @OPR_Karta , -- OPH_Karta - nvarchar(50)
                     0 -- OPH_CzyWyslane - bit
                   ) 
		IF @@ERROR>0
		BEGIN
			SET @Komunikat = 'Błąd zapisu historii zmiany hasła' -- +@komunikat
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
			return o;
		}
	}
}
