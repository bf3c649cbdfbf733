/*
 * Produces a DBStoredObject for BRS_BramkiStrefy that holds a name, the trigger type and the full
 * T-SQL text; the text is only stored here and is not run. Sessions that are not exempt first pass
 * set-based checks on INSERTED, then load their station and the table's metadata into the @run
 * variables. A cursor then walks INSERTED row by row. For each row it compares the row with its
 * stored copy, applies the head-office rule, rewrites the row and, for non-exempt sessions, writes
 * a log entry. spTZM_ZapiszZmiane runs once after the loop, for the whole statement.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for BRS_BramkiStrefy. BRS_ID cannot change. BRS_Nazwa
    /// must be non-empty and, when it is updated, unique. BRS_CzyWpuszcza must not be null. A
    /// non-head-office station may change these fields only when the table metadata allows it. The
    /// exempt service application names skip the checks and the log entry.
    /// </summary>
    public class AutoTrigger_BRS_BramkiStrefy_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            // A fresh object is made on every call, so no state is kept between calls and each
            // caller gets its own instance.
            DBStoredObject dBStoredObject = new DBStoredObject();
            // _Name repeats the trigger name written after CREATE TRIGGER in _Text, and the two
            // must stay equal for the object to describe this trigger.
            dBStoredObject._Name = "AutoTrigger_BRS_BramkiStrefy_Update";
            // DBStoredObjectTypes.TR marks the object as a trigger, in line with the CREATE
            // TRIGGER statement in _Text.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Each row's stored values are read before the UPDATE so that a real change can be
            // detected. If a name is null, the log text becomes null. Once one row has changed,
            // the change flag stays set for the rest of the rows in the statement.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_BRS_BramkiStrefy_Update
ON BRS_BramkiStrefy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BRS_BramkiStrefy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BRS_BramkiStrefy'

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
    IF UPDATE (BRS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRS_ID FROM INSERTED i WHERE i.BRS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa strefy bramek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BRS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.BRS_ID FROM INSERTED i WHERE LEN(i.BRS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.BRS_ID FROM INSERTED i, BRS_BramkiStrefy x WHERE i.BRS_Nazwa = x.BRS_Nazwa and i.BRS_ID <> x.BRS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.BRS_ID FROM INSERTED i WHERE i.BRS_CzyWpuszcza IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy strefa początkowa ?  do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'BRS_BramkiStrefy' 

END 

DECLARE 
    @BRS_ID int, 
    @BRS_Nazwa nvarchar(50), 
    @BRS_CzyWpuszcza bit 

DECLARE 
    @BRS_ID_old int, 
    @BRS_Nazwa_old nvarchar(50), 
    @BRS_CzyWpuszcza_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    BRS_ID, 
    BRS_Nazwa, 
    BRS_CzyWpuszcza FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @BRS_ID, 
       @BRS_Nazwa, 
       @BRS_CzyWpuszcza 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @BRS_ID_old = BRS_ID , 
            @BRS_Nazwa_old = BRS_Nazwa , 
            @BRS_CzyWpuszcza_old = BRS_CzyWpuszcza  
        FROM BRS_BramkiStrefy
        WHERE BRS_ID = @BRS_ID

        if (
            @BRS_ID <> @BRS_ID_old or 
            @BRS_Nazwa <> @BRS_Nazwa_old or 
            @BRS_CzyWpuszcza <> @BRS_CzyWpuszcza_old 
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
    UPDATE BRS_BramkiStrefy with (ROWLOCK) SET 
       BRS_ID = @BRS_ID, 
       BRS_Nazwa = @BRS_Nazwa, 
       BRS_CzyWpuszcza = @BRS_CzyWpuszcza 
    WHERE BRS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT BRS_ID FROM DELETED) ELSE @BRS_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @BRS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @BRS_ID,
            @LOG_Tabela = 'BRS_BramkiStrefy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'BRS_BramkiStrefy'

END
";
            // The object is returned fully set. Building it runs none of the SQL, which takes
            // effect only as the trigger in the database.
            return dBStoredObject;
        }
    }
}
