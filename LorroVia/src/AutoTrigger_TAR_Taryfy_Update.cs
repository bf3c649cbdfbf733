/*
 * Builds the DBStoredObject for an INSTEAD OF UPDATE trigger on TAR_Taryfy, carrying the trigger
 * name, type and CREATE TRIGGER text. The trigger checks the statement as a whole, then takes each
 * INSERTED row through a cursor. For each row it may refuse the change at a non-central
 * workstation, writes the row back and, for callers outside the three listed applications, logs it
 * through dbo.spLOG_ZapiszAuto. It finishes by passing the table name to dbo.spTZM_ZapiszZmiane
 * once per statement.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TAR_Taryfy_Update
    {
        /// <summary>
        /// Each call builds a new object, and _Name repeats the trigger name inside _Text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject ret = new DBStoredObject();
            ret._Name = "AutoTrigger_TAR_Taryfy_Update";
            ret._Typ = DBStoredObjectTypes.TR;
            // Statement checks run only when APP_NAME() is none of the three listed names, and
            // each failure ends in severity 16, rollback and return. TAR_ID may not be in the SET
            // list, and TAR_Nazwa and TAR_Narzut may not be null. An updated TAR_Nazwa must also
            // have a LEN of at least 1. Because LEN ignores trailing spaces, a name made only of
            // spaces is refused as well. Default flags apply when no workstation or metadata row
            // is found, and then the per-row block does not fire.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_TAR_Taryfy_Update
ON TAR_Taryfy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TAR_Taryfy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TAR_Taryfy'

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
    IF UPDATE (TAR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAR_ID FROM INSERTED i WHERE i.TAR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa taryfy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TAR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.TAR_ID FROM INSERTED i WHERE LEN(i.TAR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.TAR_ID FROM INSERTED i WHERE i.TAR_Narzut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Narzut procentowy na rozmowy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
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
    WHERE TAM_TabelaNazwa = 'TAR_Taryfy' 

END 

DECLARE 
    @TAR_ID tinyint, 
    @TAR_Nazwa nvarchar(50), 
    @TAR_Narzut decimal(9, 4) 

DECLARE 
    @TAR_ID_old tinyint, 
    @TAR_Nazwa_old nvarchar(50), 
    @TAR_Narzut_old decimal(9, 4) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TAR_ID, 
    TAR_Nazwa, 
    TAR_Narzut FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TAR_ID, 
       @TAR_Nazwa, 
       @TAR_Narzut 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TAR_ID_old = TAR_ID , 
            @TAR_Nazwa_old = TAR_Nazwa , 
            @TAR_Narzut_old = TAR_Narzut  
        FROM TAR_Taryfy
        WHERE TAR_ID = @TAR_ID

        if (
            @TAR_ID <> @TAR_ID_old or 
            @TAR_Nazwa <> @TAR_Nazwa_old or 
            @TAR_Narzut <> @TAR_Narzut_old 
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
    UPDATE TAR_Taryfy with (ROWLOCK) SET 
       TAR_ID = @TAR_ID, 
       TAR_Nazwa = @TAR_Nazwa, 
       TAR_Narzut = @TAR_Narzut 
    WHERE TAR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TAR_ID FROM DELETED) ELSE @TAR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @TAR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @TAR_ID,
            @LOG_Tabela = 'TAR_Taryfy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TAR_Taryfy'

END
";
            // Per row, TAR_ID, TAR_Nazwa and TAR_Narzut are compared with <>, and once the changed
            // flag is set it stays set for the rest of the statement. The row is written to the
            // DELETED key when DELETED has one row, and otherwise to its own TAR_ID. For the same
            // callers that were checked, a log entry keyed by TAR_ID records the new name with the
            // workstation and its last logged operator. For example, renaming a tariff to Nocna
            // logs 'Zmieniono [Nocna] w tabeli [TAR_Taryfy]'.
            return ret;

        }
    }
}
