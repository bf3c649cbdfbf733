/*
 * Supplies the text of an INSTEAD OF INSERT trigger on KNF_Konfiguracja. Unless APP_NAME() names
 * one of three service applications, the trigger rejects the statement on an ID already in the
 * table, a NULL or empty KNF_Nazwa, or a NULL KNF_Wartosc. It then reads the STA_Stanowiska and
 * TAM_TabeleMetadane flags for the edit lock. Surviving rows are written one at a time by a cursor
 * over a temp copy of INSERTED, and spTZM_ZapiszZmiane is called for the table at the end.
 */
namespace LorroVia {
    public class AutoTrigger_KNF_Konfiguracja_Insert
    {
        /// <summary>
        /// Creates a fresh descriptor on each call and fills only its name, type and SQL text;
        /// nothing is executed here.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            // The _Name value repeats the name in the CREATE TRIGGER text, so a rename has to
            // change both strings to keep them equal.
            o._Name = "AutoTrigger_KNF_Konfiguracja_Insert";
            // Checks run in order, and the first failure raises its message and rolls back the
            // whole transaction, so no row of the statement is kept. LEN ignores trailing spaces,
            // so a KNF_Nazwa of three spaces has length 0 and fails the empty-name test; a NULL
            // name is caught by the earlier test. KNF_Opis and KNF_CzyZablokowany are not checked.
            // The ID test compares INSERTED with stored rows only, not with rows in the same
            // statement.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rows with KNF_ID null or not above zero get a fresh ID from spPodajIDDlaTabeli;
            // positive IDs are kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. The edit lock applies only when
            // the workstation is not head office, the table metadata disables two-way sending and
            // marks the table deletable and sendable, and the activity date falls before eleven
            // months from now. With no STA_Stanowiska row for HOST_NAME(), the head-office default
            // of 1 stays and no rows are blocked; the same holds for TAM_TabeleMetadane defaults.
            o._Text = @"
CREATE TRIGGER AutoTrigger_KNF_Konfiguracja_Insert
ON KNF_Konfiguracja
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KNF_Konfiguracja'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KNF_Konfiguracja'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i, KNF_Konfiguracja x WHERE i.KNF_ID = x.KNF_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE i.KNF_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE LEN(i.KNF_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNF_ID FROM INSERTED i WHERE i.KNF_Wartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Wartość.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'KNF_Konfiguracja' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KNF_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KNF_ID FROM #KNF_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KNF_Konfiguracja', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KNF_Konfiguracja with (ROWLOCK) (
       KNF_ID, 
       KNF_Nazwa, 
       KNF_Opis, 
       KNF_Wartosc, 
       KNF_CzyZablokowany ) 
    SELECT
       @ustalony_id, 
       KNF_Nazwa, 
       KNF_Opis, 
       KNF_Wartosc, 
       KNF_CzyZablokowany 
    FROM #KNF_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KNF_Konfiguracja'

END
";
            // The trigger text ends by closing and freeing the cursor, then calling
            // spTZM_ZapiszZmiane once per INSERT statement. This happens even when INSERTED is
            // empty or the service-name branch skipped every check. Only the listed KNF columns
            // are copied from INSERTED.
            return o;
        }
    }
}
