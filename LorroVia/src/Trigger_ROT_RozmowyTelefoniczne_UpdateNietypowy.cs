/*
 * Produces a DBStoredObject that holds the name, trigger type and T-SQL text of an INSTEAD OF
 * UPDATE trigger on ROT_RozmowyTelefoniczne. The script walks INSERTED row by row, adjusts sale
 * data and then writes each row back itself. When DELETED holds exactly one row, the write targets
 * that row's pre-update ROT_ID; otherwise it targets the ROT_ID from INSERTED. So changing ID 5 to
 * 7 in a single-row update writes to the row still keyed 5. When pricing runs and ROT_CzySluzbowa
 * is anything but 0, including null, ROT_RZLID, ROT_RZMID and ROT_RZNID are nulled, any linked
 * sale line is reversed through Spdsl_stornuj and ROT_DSLID is cleared.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    /// <summary>
    /// INSTEAD OF UPDATE trigger on phone calls. It prices each changed row before writing it back,
    /// using a local fast-forward cursor over INSERTED.
    /// </summary>
    public class Trigger_ROT_RozmowyTelefoniczne_UpdateNietypowy
    {
        /// <summary>
        /// Pricing runs only for clients other than the service and remoting applications. Those
        /// clients also get ROT_CzyWyslane forced to 0. Any failure raises severity 16, rolls back
        /// the whole transaction and stops.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The per-row steps below run in a fixed order within the script:
            DBStoredObject StoredObject = new DBStoredObject();
			// Same string as the trigger name in the script's CREATE TRIGGER statement.
			StoredObject._Name = "Trigger_ROT_RozmowyTelefoniczne_UpdateNietypowy";
			// Marks the object as a trigger, the same type the other trigger builders use.
			StoredObject._Typ = DBStoredObjectTypes.TR;
			// For every priced row, a null or non-positive operator becomes the lowest OPR_ID that
			// is neither deleted nor blocked. With ROT_CzySluzbowa = 0, an article must come from
			// fnPAR_OdczytajParametry for the row's workstation. A sale line is touched only when
			// ROT_Koszt > 0 and both ROT_RZMID and ROT_RZNID are positive. For example, a cost of
			// 12.50 with ROT_RZNID 8 and no ROT_DSLID opens a bill for 8 and adds a line at 12.50,
			// whose new ID becomes ROT_DSLID. An existing line gets the cost as both prices unless
			// its bill is closed. A cost of 0 leaves any linked line unchanged.
			StoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ROT_RozmowyTelefoniczne_UpdateNietypowy]
ON [dbo].[ROT_RozmowyTelefoniczne]
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON
DECLARE @Komunikat varchar(250),@AppName NVARCHAR(50),@czyWycena bit
SELECT @AppName = APP_NAME(),@CZyWycena=0 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	set @CzyWycena=1
DECLARE  @ROT_ID bigint, 
    @ROT_NumerWybierany varchar(50), 
    @ROT_NumerDzwoniacy varchar(50), 
    @ROT_RozpoczecieRozmowy datetime, 
    @ROT_KoniecRozmowy datetime, 
    @ROT_IloscImpulsow int, 
    @ROT_Koszt decimal(9, 2), 
    @ROT_RZNID bigint, 
    @ROT_OPRID int, 
    @ROT_RZLID bigint, 
    @ROT_RZMID bigint, 
    @ROT_CzySluzbowa bit, 
    @ROT_DSLID bigint, 
    @ROT_CzyWyslane bit, 
    @ROT_STAID int ,
    @ARTID INT,
	@DSRID BIGINT,
	@Wyniktemp INT,
	@DSLID BIGINT,
	@CzyZawieszona bit	

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ROT_ID, 
    ROT_NumerWybierany, 
    ROT_NumerDzwoniacy, 
    ROT_RozpoczecieRozmowy, 
    ROT_KoniecRozmowy, 
    ROT_IloscImpulsow, 
    ROT_Koszt, 
    ROT_RZNID, 
    ROT_OPRID, 
    ROT_RZLID, 
    ROT_RZMID, 
    ROT_CzySluzbowa, 
    ROT_DSLID, 
    ROT_CzyWyslane, 
    ROT_STAID,
	ROT_CzyZawieszona FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ROT_ID, 
       @ROT_NumerWybierany, 
       @ROT_NumerDzwoniacy, 
       @ROT_RozpoczecieRozmowy, 
       @ROT_KoniecRozmowy, 
       @ROT_IloscImpulsow, 
       @ROT_Koszt, 
       @ROT_RZNID, 
       @ROT_OPRID, 
       @ROT_RZLID, 
       @ROT_RZMID, 
       @ROT_CzySluzbowa, 
       @ROT_DSLID, 
       @ROT_CzyWyslane, 
       @ROT_STAID,
	   @CzyZawieszona 
    IF @@FETCH_STATUS <> 0
        BREAK
	IF @czyWycena=1
	begin
		IF ISNULL(@ROT_OPRID,0)<=0
			SELECT @ROT_OPRID=MIN(OPR_ID) FROM dbo.OPR_Operatorzy WITH (NOLOCK) WHERE OPR_CzyUsuniety=0 AND OPR_CzyZablokowany=0
		IF @ROT_CZYSLUZBOWA=0
		BEGIN
			SELECT @ARTID=PAR_ARTIDRozmowTelefonicznych
				FROM dbo.fnPAR_OdczytajParametry(@ROT_STAID)
			IF ISNULL(@ARTID,0)=0
			BEGIN	
				SET @Komunikat = 'Brak definicji artykułu dla taryfikacji rozmów'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				
				RETURN
			end 
			if @ROT_KOSZT>0 and isnull(@ROT_RZMID,0)>0 and isnull(@ROT_RZNID,0) >0 
			begin
				if @ROT_DSLID is not null
				begin
					if exists
					(
						select * from DSL_dokumentySprzedazyLinijki WITH (NOLOCK)
						join DSR_dokumentysprzedazyRachunki WITH (NOLOCK) on DSR_ID=DSL_DSRID and DSR_dataZamkniecia is not null
						WHERE DSL_ID = @ROT_DSLID /* ZALTAREN-4830 */
					)
					BEGIN	
						SET @Komunikat = 'Rozmowa opłacona - zmiana niemożliwa'
						RAISERROR(@Komunikat, 16, 1)
						ROLLBACK TRAN
						
						RETURN
					end 
        			update DSL_dokumentySprzedazyLinijki WITH (ROWLOCK) set DSL_cenaSprzedazyBrutto=@ROT_KOSZT,
        			DSL_ARTID=@ARTID,DSL_CENABonowaniaBrutto=@ROT_KOSZT,DSL_CZYWyslane=0
        			where DSL_ID=@ROT_DSLID		
        		end				
				else
				begin
					EXEC @WynikTemp=dbo.spDSR_OtworzRachunekDoRezerwacji @DSRID OUTPUT,
						@ROT_RZNID , -- bigint
						0,0,0,0,@ROT_STAID,@ROT_OPRID
						IF @wyniktemp<=0 OR @DSRID <=0
						begin
						SET @Komunikat = 'Błąd otwarcia rachunku'
						RAISERROR(@Komunikat, 16, 1)
						ROLLBACK TRAN
						
						RETURN
					end 
					EXEC @wynikTemp=dbo.spDSL_DodajDoRachunku @DSRID , -- bigint
								@ROT_STAID , -- int
								@ROT_OPRID , -- int
								@ARTID , -- int
								1, -- tinyint
								@ROT_KOSZT, -- decimal
								@ROT_KOSZT, -- decimal
								1, -- decimal
								1, -- decimal
								0, -- tinyint
								0, -- tinyint
								NULL, -- smalldatetime
								NULL, -- nvarchar(1000)
								null, -- varchar(50)
								0, -- bit
								0, -- tinyint
								0, -- tinyint
								0, -- tinyint
								null, -- int
								null, -- bigint
								'', -- varchar(max)
								null, -- bigint
								1, -- DSL_CZYZABLOKOWACRABATOWANIE
								'','','', --cechy (zdjalem komentarz dnia 2013.01.08)
								@ROT_DSLID output -- bigint   
						IF @wyniktemp<=0 
						begin
								SET @Komunikat = 'Błąd dopisywania do rachunku'
								RAISERROR(@Komunikat, 16, 1)
								ROLLBACK TRAN
								
								RETURN
						end 
				end
			end
		end		
		ELSE
		begin
			select @ROT_RZLID=NULL,@ROT_RZMID=NULL ,@ROT_RZNID=null
			if @ROT_DSLID is not null
			begin
				exec @Wyniktemp=Spdsl_stornuj @ROT_DSLID,@ROT_STAID,@ROT_OPRID
				if @Wyniktemp<=0
				begin
					set @komunikat='Błąd storna pozycji sprzedaży - zmiana niemożliwa'
					RAISERROR(@Komunikat, 16, 1)
					ROLLBACK TRAN
					
					RETURN
				end
			end		
			set @ROT_DSLID=null
		END
	end
	UPDATE ROT_RozmowyTelefoniczne WITH (ROWLOCK) SET 
    ROT_ID = @ROT_ID, 
    ROT_NumerWybierany = @ROT_NumerWybierany, 
    ROT_NumerDzwoniacy = @ROT_NumerDzwoniacy, 
    ROT_RozpoczecieRozmowy = @ROT_RozpoczecieRozmowy, 
    ROT_KoniecRozmowy = @ROT_KoniecRozmowy, 
    ROT_IloscImpulsow = @ROT_IloscImpulsow, 
    ROT_Koszt = @ROT_Koszt, 
    ROT_RZNID = @ROT_RZNID, 
    ROT_OPRID = @ROT_OPRID, 
    ROT_RZLID = @ROT_RZLID, 
    ROT_RZMID = @ROT_RZMID, 
    ROT_CzySluzbowa = @ROT_CzySluzbowa, 
    ROT_DSLID = @ROT_DSLID, 
    ROT_CzyWyslane = CASE when @czyWycena=1 THEN 0 ELSE @ROT_CzyWyslane end, 
    ROT_STAID = @ROT_STAID,
	ROT_CzyZawieszona=@CzyZawieszona 
    WHERE ROT_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ROT_ID FROM DELETED) ELSE @ROT_ID END
END
CLOSE Zmienione
DEALLOCATE Zmienione
END
";
			
			// Variables such as @ARTID and @DSRID are not reset between cursor rows.
			return StoredObject;
        }
    }
};
