/*
 * Creates a descriptor for an INSTEAD OF UPDATE trigger on SXK_SspXKat that validates the
 * statement, writes each INSERTED row back itself through a cursor, and then calls
 * spTZM_ZapiszZmiane with the table name. For callers not using an exempt application name, checks
 * run in a fixed order. SXK_ID must not be in the SET list, SXK_SSPID and SXK_KATID must be
 * non-NULL, and changed links must point at existing SSP_StanowiskaSprzedazy and KAT_Kategorie
 * rows. The first failed check raises an error and rolls back, and station and metadata flags are
 * then read once for the per-row test.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXK_SspXKat_Update
    {
        /// <summary>
        /// Only builds the descriptor in memory; nothing here touches a database, and each call
        /// returns a fresh object.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // Keep equal to the trigger name in the CREATE TRIGGER text below.
            dbObj._Name = "AutoTrigger_SXK_SspXKat_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // For each row, the loop reads the stored SXK_SspXKat row with the same SXK_ID and
            // sets the change flag to 1 if any of the three columns differs. The flag starts at 0
            // and is never reset, so after one changed row, later rows are tested as changed too.
            // Take a station with VSSP_CzyCentrala 0 and metadata with TAM_CzyWysylkaDwukierunkowa
            // 0, TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1, and a past activity date. A
            // two-row update there, where only the first row's SXK_KATID differs, rolls back at
            // the first row, while a single unchanged row passes.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SXK_SspXKat_Update
ON SXK_SspXKat
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXK_SspXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXK_SspXKat'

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
    IF UPDATE (SXK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXK_ID FROM INSERTED i WHERE i.SXK_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXK_ID FROM INSERTED i WHERE i.SXK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kategoria do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXK_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXK_SSPID FROM INSERTED i 
            WHERE SXK_SSPID IS NOT NULL AND SXK_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXK_KATID)
    BEGIN
        IF EXISTS(SELECT i.SXK_KATID FROM INSERTED i 
            WHERE SXK_KATID IS NOT NULL AND SXK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'SXK_SspXKat' 

END 

DECLARE 
    @SXK_ID int, 
    @SXK_SSPID int, 
    @SXK_KATID int 

DECLARE 
    @SXK_ID_old int, 
    @SXK_SSPID_old int, 
    @SXK_KATID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXK_ID, 
    SXK_SSPID, 
    SXK_KATID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXK_ID, 
       @SXK_SSPID, 
       @SXK_KATID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXK_ID_old = SXK_ID , 
            @SXK_SSPID_old = SXK_SSPID , 
            @SXK_KATID_old = SXK_KATID  
        FROM SXK_SspXKat
        WHERE SXK_ID = @SXK_ID

        if (
            @SXK_ID <> @SXK_ID_old or 
            @SXK_SSPID <> @SXK_SSPID_old or 
            @SXK_KATID <> @SXK_KATID_old 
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
    UPDATE SXK_SspXKat with (ROWLOCK) SET 
       SXK_ID = @SXK_ID, 
       SXK_SSPID = @SXK_SSPID, 
       SXK_KATID = @SXK_KATID 
    WHERE SXK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXK_ID FROM DELETED) ELSE @SXK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXK_SspXKat'

END
";
            // In the returned text, the UPDATE inside the loop targets the DELETED row's SXK_ID
            // when the statement touched exactly one row, and otherwise the fetched SXK_ID. For
            // example, an exempt caller setting SXK_ID from 4 to 6 on a single row writes 6 into
            // the row keyed 4. In a multi-row statement, each row is matched by its value from
            // INSERTED.
            return dbObj;
        }
    }
}
