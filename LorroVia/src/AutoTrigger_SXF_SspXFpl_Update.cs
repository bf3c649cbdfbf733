/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on SXF_SspXFpl as a DBStoredObject holding
 * its name, trigger type and full CREATE TRIGGER text. The trigger first checks the update
 * statement as a whole. It then walks INSERTED with a cursor and compares each row with the stored
 * one. At a non-central workstation it may refuse the change, and otherwise it writes each row
 * back itself. Finally it passes the table name to dbo.spTZM_ZapiszZmiane once per statement.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXF_SspXFpl_Update
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call, and _Name repeats the trigger name used in
        /// the CREATE statement inside _Text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject ret = new DBStoredObject();
            ret._Name = "AutoTrigger_SXF_SspXFpl_Update";
            ret._Typ = DBStoredObjectTypes.TR;
            // Checks run only when APP_NAME() is none of the three listed names. For those names
            // all checks and lookups are skipped, but rows are still written. Each failed check
            // raises severity 16, rolls back the transaction and returns, so no row is written.
            // The key may not be in the SET list, and SSPID and FPLID must be non-null and, when
            // updated, present in their parent tables. If several workstations share the host
            // name, the most recently active one is used. The defaults (central 1, two-way 1,
            // send-data 1) hold when no workstation or metadata row matches, and with them the
            // per-row block cannot fire.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_SXF_SspXFpl_Update
ON SXF_SspXFpl
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXF_SspXFpl'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXF_SspXFpl'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (SXF_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXF_ID FROM INSERTED i WHERE i.SXF_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXF_ID FROM INSERTED i WHERE i.SXF_FPLID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Forma płatności do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXF_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXF_SSPID FROM INSERTED i 
            WHERE SXF_SSPID IS NOT NULL AND SXF_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXF_FPLID)
    BEGIN
        IF EXISTS(SELECT i.SXF_FPLID FROM INSERTED i 
            WHERE SXF_FPLID IS NOT NULL AND SXF_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'SXF_SspXFpl' 

END 

DECLARE 
    @SXF_ID int, 
    @SXF_SSPID int, 
    @SXF_FPLID tinyint, 
    @SXF_Numer tinyint 

DECLARE 
    @SXF_ID_old int, 
    @SXF_SSPID_old int, 
    @SXF_FPLID_old tinyint, 
    @SXF_Numer_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXF_ID, 
    SXF_SSPID, 
    SXF_FPLID, 
    SXF_Numer FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXF_ID, 
       @SXF_SSPID, 
       @SXF_FPLID, 
       @SXF_Numer 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXF_ID_old = SXF_ID , 
            @SXF_SSPID_old = SXF_SSPID , 
            @SXF_FPLID_old = SXF_FPLID , 
            @SXF_Numer_old = SXF_Numer  
        FROM SXF_SspXFpl
        WHERE SXF_ID = @SXF_ID

        if (
            @SXF_ID <> @SXF_ID_old or 
            @SXF_SSPID <> @SXF_SSPID_old or 
            @SXF_FPLID <> @SXF_FPLID_old or 
            (@SXF_Numer <> @SXF_Numer_old or (@SXF_Numer is null and @SXF_Numer_old is not null) or (@SXF_Numer is not null and @SXF_Numer_old is null)) 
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
    UPDATE SXF_SspXFpl with (ROWLOCK) SET 
       SXF_ID = @SXF_ID, 
       SXF_SSPID = @SXF_SSPID, 
       SXF_FPLID = @SXF_FPLID, 
       SXF_Numer = @SXF_Numer 
    WHERE SXF_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXF_ID FROM DELETED) ELSE @SXF_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXF_SspXFpl'

END
";
            // In the cursor loop each INSERTED row is compared with the current table row.
            // SXF_Numer is compared null-aware, and the other columns only with <>. Once any row
            // differs, the changed flag stays 1 for every later row of the statement. A change is
            // refused only if the workstation is not central, the metadata gives two-way 0,
            // non-deletable 0 and send-data 1, and the activity date is before now plus eleven
            // months. The write-back targets the DELETED key when DELETED holds exactly one row,
            // and otherwise the row's own SXF_ID.
            return ret;

        }
    }
}
