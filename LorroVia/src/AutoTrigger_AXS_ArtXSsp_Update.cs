/*
 * Produces the deployable definition of an INSTEAD OF UPDATE trigger on AXS_ArtXSsp.
 * CreateStoredObject only fills a descriptor with a name, a type and the T-SQL text; nothing runs
 * until the caller deploys it. Inside the trigger, the statement-level checks and the station and
 * metadata lookups come first, then the per-row cursor loop, and last the change-log call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for AXS_ArtXSsp. It follows the same pattern as the
    /// BON_Bony trigger, but checks different columns and only the ART_Artykuly and
    /// SSP_StanowiskaSprzedazy links.
    /// </summary>
    public class AutoTrigger_AXS_ArtXSsp_Update 
    {
        /// <summary>
        /// Returns a fresh descriptor whose text is the trigger body that gets deployed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are set on this new descriptor.
            DBStoredObject toCreate = new DBStoredObject();
            // Must match the name in the CREATE TRIGGER line of the text; keep the two the same
            // when renaming.
            toCreate._Name = "AutoTrigger_AXS_ArtXSsp_Update"; 
            // In the text, IF UPDATE(AXS_ID) rejects any statement that lists the key in SET, even
            // when the values do not change. The null checks scan every INSERTED row, whichever
            // columns were set. Rows are compared with plain <>, so a pair where either side is
            // NULL does not set the flag; the checks above keep the new values non-null. Without a
            // TAM_TabeleMetadane row the two-way default of 1 stays, so the head-office rule
            // cannot fire.
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // ARTID, SSPID, Numer, NumerKlawisza and PoziomMenu must not be null. The error text
            // leaves the field name empty, so all five checks raise the same message. Link checks
            // run only when UPDATE() reports the column in the SET list, and NULL links are
            // allowed there. The session-name bypass, the head-office rule and the row-by-row
            // write-back work as in the BON_Bony trigger. Once one changed row sets the change
            // flag, it stays set for every later row in the statement. spTZM_ZapiszZmiane runs
            // once per statement, after the cursor ends.
            toCreate._Text = @"
CREATE TRIGGER AutoTrigger_AXS_ArtXSsp_Update
ON AXS_ArtXSsp
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXS_ArtXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXS_ArtXSsp'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (AXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_Numer IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_NumerKlawisza IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_PoziomMenu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (AXS_ARTID)
    BEGIN
        IF EXISTS(SELECT i.AXS_ARTID FROM INSERTED i 
            WHERE AXS_ARTID IS NOT NULL AND AXS_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (AXS_SSPID)
    BEGIN
        IF EXISTS(SELECT i.AXS_SSPID FROM INSERTED i 
            WHERE AXS_SSPID IS NOT NULL AND AXS_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END


    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'AXS_ArtXSsp' 

END 

DECLARE 
    @AXS_ID int, 
    @AXS_ARTID int, 
    @AXS_SSPID int, 
    @AXS_Numer int, 
    @AXS_NumerKlawisza smallint, 
    @AXS_PoziomMenu tinyint 

DECLARE 
    @AXS_ID_old int, 
    @AXS_ARTID_old int, 
    @AXS_SSPID_old int, 
    @AXS_Numer_old int, 
    @AXS_NumerKlawisza_old smallint, 
    @AXS_PoziomMenu_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AXS_ID, 
    AXS_ARTID, 
    AXS_SSPID, 
    AXS_Numer, 
    AXS_NumerKlawisza, 
    AXS_PoziomMenu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AXS_ID, 
       @AXS_ARTID, 
       @AXS_SSPID, 
       @AXS_Numer, 
       @AXS_NumerKlawisza, 
       @AXS_PoziomMenu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AXS_ID_old = AXS_ID , 
            @AXS_ARTID_old = AXS_ARTID , 
            @AXS_SSPID_old = AXS_SSPID , 
            @AXS_Numer_old = AXS_Numer , 
            @AXS_NumerKlawisza_old = AXS_NumerKlawisza , 
            @AXS_PoziomMenu_old = AXS_PoziomMenu  
        FROM AXS_ArtXSsp
        WHERE AXS_ID = @AXS_ID

        if (
            @AXS_ID <> @AXS_ID_old or 
            @AXS_ARTID <> @AXS_ARTID_old or 
            @AXS_SSPID <> @AXS_SSPID_old or 
            @AXS_Numer <> @AXS_Numer_old or 
            @AXS_NumerKlawisza <> @AXS_NumerKlawisza_old or 
            @AXS_PoziomMenu <> @AXS_PoziomMenu_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE AXS_ArtXSsp with (ROWLOCK) SET 
       AXS_ID = @AXS_ID, 
       AXS_ARTID = @AXS_ARTID, 
       AXS_SSPID = @AXS_SSPID, 
       AXS_Numer = @AXS_Numer, 
       AXS_NumerKlawisza = @AXS_NumerKlawisza, 
       AXS_PoziomMenu = @AXS_PoziomMenu 
    WHERE AXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AXS_ID FROM DELETED) ELSE @AXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AXS_ArtXSsp'

END
";
            // The write-back in the text matches on the DELETED key when the statement changed
            // exactly one row, and on the INSERTED AXS_ID otherwise. A one-row key change by a
            // service session therefore lands on the row found by its old key. Service sessions
            // skip every check but still get the write-back. A statement that matches no rows
            // opens an empty cursor and still calls spTZM_ZapiszZmiane.
            return toCreate;
        }
    }
}
