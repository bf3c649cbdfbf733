/*
 * Supplies the SQL text of a trigger that replaces every insert into ROT_RozmowyTelefoniczne with
 * its own row-by-row insert. Outside the three service applications it first rejects the whole
 * statement if a given ROT_ID already exists or a dialed number, caller number, start or end time
 * is null. A cursor then walks the rows: each finds its station, location and parameters, the
 * resource for the calling number, a stay on that resource, a tariff price and an operator. It
 * then inserts the priced row and, for a priced call tied to a stay, posts the cost to the
 * reservation's bill.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Describes the INSTEAD OF INSERT trigger on ROT_RozmowyTelefoniczne that prices each phone
    /// call, links it to a current stay and posts its cost to the reservation's bill.
    /// </summary>
    public class Trigger_ROT_RozmowyTelefoniczne_Insert_Nietypowy
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call; _Name is the same as the trigger name in the
        /// CREATE text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Per row the SQL resets every derived value first, so the caller's ROT_RZNID,
            // ROT_RZMID, ROT_RZLID and ROT_CzySluzbowa are never stored, while a given ROT_Koszt
            // or ROT_IloscImpulsow survives unless a tariff price replaces it. A station of 0 or
            // null becomes the most recently active STA_Stanowiska row for HOST_NAME(). The
            // resource is matched on trimmed ZAS_Telefon, where a location of 0 allows any
            // resource type; failing that, on a trimmed ZAP switchboard number with exactly that
            // location, which also sets the place number used in hostel mode. A ROT_ID of 0 or
            // null is taken from spPodajIDDlaTabeli later.
            DBStoredObject stoObj = new DBStoredObject();
            // A call whose end precedes its start has the two times swapped, and the swapped times
            // are stored. A stay is searched only when a resource and
            // PAR_ARTIDRozmowTelefonicznych are both known. The first search wants a stay checked
            // in and not out on that resource, not VRZM_RPHID 2, whose dates contain the call's
            // start or end, in hostel mode also on the same place, highest VRZM_ROPID first.
            // Failing that, it takes the latest open check-in on the resource, ignoring dates and
            // place. Without a stay the row gets ROT_CzySluzbowa 1 and is never billed.
            stoObj._Name = "Trigger_ROT_RozmowyTelefoniczne_Insert_Nietypowy";
            // With a tariff, the price row chosen has the longest TAC_PoczatekNumeruWybieranego
            // that starts the dialed number (empty matches any), a TAC_DzienTygodnia equal to
            // DATEPART(dw), which follows the session's DATEFIRST, or 0, and a start hour within
            // TAC_OdGodziny and TAC_DoGodziny or TAC_DoGodziny 0. Impulses are seconds over
            // TAC_ImpulsCoSekund, rounded, at least 1 for a non-zero call: 90 s at 60 gives 2, 20
            // s gives 1. At 0.35 per impulse, 2 cost 0.70, and a markup of 20 gives
            // ROUND(0.70*120/100,2) = 0.84. The markup also applies when no price row matched.
            stoObj._Typ = DBStoredObjectTypes.TR;
            // Connections whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting
            // insert the rows exactly as given, with no checks, pricing or billing.
            stoObj._Text = @"CREATE TRIGGER [dbo].[Trigger_ROT_RozmowyTelefoniczne_Insert_Nietypowy]
ON [dbo].[ROT_RozmowyTelefoniczne]
INSTEAD OF INSERT
AS
BEGIN
	IF APP_NAME() IN('ZALTARENSerwis','ZALTARENSerwisApp','SQLRemoting') 
	BEGIN
		INSERT INTO dbo.ROT_RozmowyTelefoniczne WITH (ROWLOCK)
	        ( ROT_ID ,
	          ROT_NumerWybierany ,
	          ROT_NumerDzwoniacy ,
	          ROT_RozpoczecieRozmowy ,
	          ROT_KoniecRozmowy ,
	          ROT_IloscImpulsow ,
	          ROT_Koszt ,
	          ROT_RZNID ,
	          ROT_OPRID ,
	          ROT_CzySluzbowa ,
	          ROT_DSLID ,
	          ROT_CzyWyslane,
	          ROT_RZMID,
	          ROT_RZLID,
	          ROT_STAID ,
			  ROT_CzyZawieszona
	        )
		SELECT 	  ROT_ID ,
	          ROT_NumerWybierany ,
	          ROT_NumerDzwoniacy ,
	          ROT_RozpoczecieRozmowy ,
	          ROT_KoniecRozmowy ,
	          ROT_IloscImpulsow ,
	          ROT_Koszt ,
	          ROT_RZNID ,
	          ROT_OPRID ,
	          ROT_CzySluzbowa ,
	          ROT_DSLID ,
	          ROT_CzyWyslane,
	          ROT_RZMID,
	          ROT_RZLID ,
	          ROT_STAID,
			  ROT_CzyZawieszona 
	        FROM INSERTED
		RETURN 
	end        
        
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250),@Czas DECIMAL(19,9),@ROT_CzyZawieszona bit
    SELECT @Komunikat = '',@ROT_CzyZawieszona=0
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'ROT_RozmowyTelefoniczne'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'ROT_RozmowyTelefoniczne'

    IF EXISTS (SELECT i.ROT_ID FROM INSERTED i, ROT_RozmowyTelefoniczne x WHERE i.ROT_ID = x.ROT_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.ROT_ID FROM INSERTED i WHERE i.ROT_NumerWybierany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ROT_NumerWybierany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.ROT_ID FROM INSERTED i WHERE i.ROT_NumerDzwoniacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ROT_NumerDzwoniacy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.ROT_ID FROM INSERTED i WHERE i.ROT_RozpoczecieRozmowy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ROT_RozpoczecieRozmowy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.ROT_ID FROM INSERTED i WHERE i.ROT_KoniecRozmowy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ROT_KoniecRozmowy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    DECLARE 
		@ROT_ID bigint, 
		@ROT_NumerWybierany VARCHAR(50), 
		@ROT_NumerDzwoniacy varchar(50), 
		@ROT_RozpoczecieRozmowy DATETIME, 
		@ROT_KoniecRozmowy DATETIME, 
		@ROT_IloscImpulsow int, 
		@ROT_Koszt DECIMAL(9,2), 
		@ROT_RZNID bigint, 
		@ROT_OPRID INT, 
		@ROT_CzySluzbowa bit, 
		@ROT_DSLID BIGINT,
		@TARID TINYINT,
		@ZASID INT,
		@TACID INT,
		@TACKosztImpulsu DECIMAL(9,5),
		@TACImpulsCoSekund INT,
		@Narzut DECIMAL(9,4),
		@TEmp DATETIME,
		@ROT_RZMID BIGINT,
		@ROT_RZLID BIGINT,
		@ROT_STAID INT,
		@ARTID INT,
		@DSRID BIGINT,
		@Wyniktemp INT,
		@DSLID bigint,
		@CzyObciazacNieplacacych BIT,
		@miejsce TINYINT,
		@CzyHostel bit
		
    
    DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT 
		ROT_ID, 
		ROT_NumerWybierany, 
		ROT_NumerDzwoniacy, 
		ROT_RozpoczecieRozmowy, 
		ROT_KoniecRozmowy, 
		ROT_IloscImpulsow, 
		ROT_Koszt, 
		ROT_RZNID, 
		ROT_OPRID, 
		ISNULL(ROT_CzySluzbowa,0), 
		ROT_RZMID,
		ROT_RZLID ,
		ROT_STAID 
	FROM INSERTED 
    OPEN Dodane
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Dodane INTO 
			@ROT_ID, 
			@ROT_NumerWybierany, 
			@ROT_NumerDzwoniacy, 
			@ROT_RozpoczecieRozmowy, 
			@ROT_KoniecRozmowy, 
			@ROT_IloscImpulsow, 
			@ROT_Koszt, 
			@ROT_RZNID, 
			@ROT_OPRID, 
			@ROT_CzySluzbowa, 
			@ROT_RZMID,
			@ROT_RZLID,
			@ROT_STAID 
        
        IF @@FETCH_STATUS <> 0
            BREAK
		
		IF ISNULL(@ROT_STAID,0)<=0
			SELECT TOP 1 
			@ROT_STAID = STA_ID 
			FROM dbo.STA_Stanowiska  WITH (NOLOCK)
			WHERE STA_NazwaKomputera = HOST_NAME() 
			ORDER BY STA_DataOstatniejAktywnosci desc 

		declare @LOK_ID int

		if ISNULL(@ROT_STAID,0)>0
		begin
			select @LOK_ID = max(SSG_LOKID)
			from STA_Stanowiska with (nolock)
			join SSP_StanowiskaSprzedazy with (nolock) on STA_SSPID = SSP_ID
			join SSG_StanowiskaSprzedazyGrupy with (nolock) on SSG_ID = SSP_SSGID
			AND STA_ID=@ROT_STAID
		end

		SELECT @ARTID=PAR_ARTIDRozmowTelefonicznych ,
		   @CzyObciazacNieplacacych=ISNULL(PAR_CzyMoznaPrzeslacRachunekNaGosciaNieplacacego,0),
		   @CzyHostel=ISNULL(PAR_CzyRezerwacjeHostelowe,0)
				FROM dbo.fnPAR_OdczytajParametry(@ROT_STAID)



        SELECT @Narzut=0,@ZASID=0,@TARID=0, @ROT_CzySluzbowa=0,
        @ROT_RZMID = NULL,@ROT_RZLID = NULL,@ROT_RZNID = NULL,@Miejsce=1,
        @TACID = NULL,@TACKosztImpulsu = NULL,@TACImpulsCoSekund = NULL,@ROT_CzyZawieszona=0
            
        SELECT  TOP 1
			@ZASID=ZAS_ID,
			@TARID=ZAS_TARID,
			@Narzut=ISNULL(TAR_Narzut,0)
		FROM ZAS_Zasoby WITH (NOLOCK)
			JOIN [dbo].[ROZ_RodzajeZasobow] with (nolock) on ROZ_ID = ZAS_ROZID 
		    	AND (ISNULL(ROZ_LOKID,0) = isnull(@LOK_ID, 0) OR ISNULL(ROZ_LOKID,0)=0 OR @LOK_ID=0)
			JOIN dbo.TAR_Taryfy  WITH (NOLOCK) ON TAR_ID=ZAS_TARID 
			AND LTRIM(RTRIM(ZAS_Telefon)) = LTRIM(RTRIM(@ROT_NumerDzwoniacy))
		IF ISNULL(@ZASID,0)=0
		BEGIN
			SELECT TOP 1
			@ZASID=ZAS_ID,
			@TARID=ZAS_TARID,
			@Narzut=ISNULL(TAR_Narzut,0),
			@miejsce=ZAP_NumerMiejsca
			FROM ZAS_Zasoby WITH (NOLOCK)
			JOIN [dbo].[ROZ_RodzajeZasobow] with (nolock) on ROZ_ID = ZAS_ROZID and isnull(ROZ_LOKID,0) = isnull(@LOK_ID, 0)
			JOIN dbo.TAR_Taryfy  WITH (NOLOCK) ON TAR_ID=ZAS_TARID 
			JOIN dbo.ZAP_ZasobyPinyTelefonow WITH (NOLOCK) ON ZAP_ZasobyPinyTelefonow.ZAP_ZASID = ZAS_Zasoby.ZAS_ID
			AND LTRIM(RTRIM(ZAP_NumerTelefonuWCentrali)) = LTRIM(RTRIM(@ROT_NumerDzwoniacy))
		end

		IF @ROT_KoniecRozmowy < @ROT_RozpoczecieRozmowy
		BEGIN
			SET @TEMP = @ROT_KoniecRozmowy
			SET @ROT_KoniecRozmowy = @ROT_RozpoczecieRozmowy
			SET @ROT_RozpoczecieRozmowy = @Temp	
		end	

		IF ISNULL(@ZASID,0)<>0 and @ARTID IS NOT null
		BEGIN
            SELECT TOP 1 @ROT_RZMID=VRZM_RZMID,@ROT_RZLID=VRZM_RZLID,@ROT_RZNID=VRZM_RZNID
            FROM dbo.VRZM_WidokMeldunki WITH (NOEXPAND,nolock)
            WHERE VRZM_ZASID=@ZASID AND (@CzyHostel=0 OR @MIEJSCE=RZM_NumerMiejsca) and
			(@ROT_RozpoczecieRozmowy BETWEEN VRZM_DataZameldowania AND VRZM_DataWymeldowania OR
             @ROT_KoniecRozmowy BETWEEN VRZM_DataZameldowania AND VRZM_DataWymeldowania)
             AND VRZM_RPHID<>2 and VRZM_CzyZameldowany=1 and VRZM_CzyWymeldowany=0
             ORDER BY VRZM_ROPID DESC
             IF @ROT_RZMID IS NULL
				 SELECT TOP 1 @ROT_RZMID=VRZM_RZMID,@ROT_RZLID=VRZM_RZLID,@ROT_RZNID=VRZM_RZNID
			        FROM dbo.VRZM_WidokMeldunki WITH (NOEXPAND,nolock)
					WHERE VRZM_ZASID=@ZASID  AND VRZM_RPHID<>2 and VRZM_CzyZameldowany=1 
					and VRZM_CzyWymeldowany=0
					ORDER BY VRZM_DataZameldowania desc
 		end		

		
        IF ISNULL(@ROT_id,0) <= 0
        BEGIN
            EXEC spPodajIDDlaTabeli 'ROT_RozmowyTelefoniczne', @ROT_ID OUTPUT 
        END
		IF ISNULL(@TARID,0)>0
		BEGIN
			SELECT TOP 1 
				@TACID=TAC_ID,
				@TACKosztImpulsu =TAC_Koszt1Impulsu,
				@TACImpulsCoSekund=TAC_ImpulsCoSekund
			FROM dbo.TAC_TaryfyCeny  WITH (NOLOCK)
			WHERE 
				TAC_TARID=@TARID 
				AND (DATEPART(dw,@ROT_RozpoczecieRozmowy)=TAC_DzienTygodnia OR ISNULL(TAC_DzienTygodnia,0)=0)
				AND (LEN(LTRIM(TAC_PoczatekNumeruWybieranego))=0 OR CHARINDEX(TAC_PoczatekNumeruWybieranego,@ROT_NumerWybierany)=1)
				AND (DATEPART(HOUR,@ROT_RozpoczecieRozmowy) BETWEEN TAC_OdGodziny AND TAC_DoGodziny OR ISNULL(TAC_DoGodziny,0)=0)
			ORDER BY LEN(LTRIM(TAC_PoczatekNumeruWybieranego)) desc
			IF @TACID IS NOT NULL
			BEGIN
				IF ISNULL(@TACImpulsCoSekund,0)>0
				BEGIN
					SET @Czas=DATEDIFF(SECOND,@ROT_ROZPOCZECIEROzmowy,@ROT_KoniecRozmowy)
					IF @Czas=0 SET @ROT_IloscImpulsow=0
					ELSE
                    begin
						SET @ROT_IloscImpulsow=ROUND(1.0*@Czas/@TACImpulscosekund,0)
						IF @ROT_IloscImpulsow=0 SET @ROT_IloscImpulsow=1
					end
				END
				SET @ROT_Koszt=ROUND(@ROT_ILOscImpulsow*@TACKOsztImpulsu,2)	
			end	
		end	 
		IF @Narzut>0
		BEGIN
			SET @ROT_Koszt=ROUND(@ROT_Koszt*(100+@narzut)/100,2)
		END
        IF ISNULL(@ROT_OPRID,0)=0
			SELECT @ROT_OPRID=RZN_OPRIDOdpowiedzialny FROM dbo.RZN_RezerwacjeNaglowki WITH (NOLOCK) WHERE RZN_ID=@ROT_RZNID
        IF ISNULL(@ROT_OPRID,0)=0
			SELECT @ROT_OPRID=MIN(OPR_ID)  FROM dbo.OPR_Operatorzy WITH (NOLOCK) WHERE OPR_CzyUsuniety=0 AND OPR_CzyZablokowany=0
		SET @ROT_KOSZT=ISNULL(@ROT_KOSZT,0)
		SET @ROT_CzySluzbowa=CASE when @ROT_RZMID is NOT NULL then 0 ELSE 1 end	
        INSERT INTO ROT_RozmowyTelefoniczne WITH (ROWLOCK)
        (
           ROT_ID, 
           ROT_NumerWybierany, 
           ROT_NumerDzwoniacy, 
           ROT_RozpoczecieRozmowy, 
           ROT_KoniecRozmowy, 
           ROT_IloscImpulsow, 
           ROT_Koszt, 
           ROT_RZNID, 
           ROT_OPRID, 
           ROT_CzySluzbowa, 
           ROT_CzyWyslane,
           ROT_RZMID,
           ROT_RZLID,
           ROT_STAID ,
		   ROT_CzyZawieszona 
        ) 
		VALUES
		(
           @ROT_id, 
           @ROT_NumerWybierany, 
           @ROT_NumerDzwoniacy, 
           @ROT_RozpoczecieRozmowy, 
           @ROT_KoniecRozmowy, 
           @ROT_IloscImpulsow, 
           @ROT_Koszt, 
           @ROT_RZNID, 
           @ROT_OPRID, 
           ISNULL(@ROT_CzySluzbowa,0), 
           0,
           @ROT_RZMID,
           @ROT_RZLID ,
           @ROT_STAID ,
		   @ROT_CzyZawieszona
        )
        IF @ARTID IS NOT NULL and @ROT_RZNID is NOT null AND @ROT_RZMID IS
         NOT NULL AND ISNULL(@ROT_KOSZT,0)>0
        begin
			EXEC @WynikTemp=dbo.spDSR_OtworzRachunekDoRezerwacji @DSRID OUTPUT,
			    @ROT_RZNID , -- bigint
			    0,0,0,0,@ROT_STAID,@ROT_OPRID
			 IF @wyniktemp<=0 OR @DSRID <=0
			 begin
				SELECT @ROT_CzyZawieszona=1,@DSRID=0
             end 
             IF isnull(@DSRID,0)>0
             begin
				SET @DSLID=0
				EXEC @wynikTemp=dbo.spDSL_DodajDoRachunku @DSRID , -- bigint
								@ROT_STAID , -- int
								1 , -- int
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
								'','','', --cechy
								@DSLID output -- bigint   
				IF @wyniktemp<=0 
				BEGIN
					SET @ROT_CzyZawieszona=1
				end 
				Update ROT_RozmowyTelefoniczne WITH (ROWLOCK) 
				SET ROT_DSLID=@DSLID where ROT_ID= @ROT_ID
			end	
			IF @ROT_CzyZawieszona=1
				Update ROT_RozmowyTelefoniczne WITH (ROWLOCK) 
				SET ROT_CzyZawieszona=@ROT_CzyZawieszona where ROT_ID= @ROT_ID
			
        end
    END
    CLOSE Dodane
    DEALLOCATE Dodane
    
END
";

            // The operator falls back to the reservation's responsible operator, then to the
            // lowest OPR_ID neither deleted nor blocked, and a null cost becomes 0. The row is
            // inserted with ROT_CzyWyslane 0, and only a call with a stay, reservation, article
            // and positive cost is billed. spDSR_OtworzRachunekDoRezerwacji must return a positive
            // result and bill ID, then spDSL_DodajDoRachunku receives the cost and the article. A
            // failed open or add keeps the row but sets ROT_CzyZawieszona 1, and after an add its
            // DSL ID goes into ROT_DSLID even when the add failed.
            return stoObj;
        }
    }
}
