/*
 * Builds the record for an INSTEAD OF INSERT trigger on PKW_PoziomKwalifikacji. Unless APP_NAME is
 * one of the three listed service names, the trigger first checks the whole inserted set and rolls
 * everything back on the first rule that fails. It then writes each row into the table one at a
 * time under a resolved ID. Last, it calls spTZM_ZapiszZmiane once with the table name. Only
 * PKW_ID, PKW_Nr and PKW_Nazwa are written, so any other value supplied with the insert is
 * dropped.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PKW_PoziomKwalifikacji_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The checks run in this order. PKW_ID may not match an existing row. PKW_Nr must be
            // non-null, at least 1 and unused. PKW_Nazwa must be non-null, non-empty and unused.
            // Each check compares the inserted rows with rows already in the table. LEN ignores
            // trailing spaces, so a name made only of spaces counts as empty.
            var result = new DBStoredObject();
            // Next the caller's station is read by HOST_NAME, newest activity first, and the
            // table's flags are read from TAM_TabeleMetadane. The insert is refused only when the
            // station is not central and the table is not two-way, not undeletable and sends data,
            // with activity before eleven months from now. A missing station row keeps
            // @runCzyCentrala at 1, and a missing metadata row keeps the two-way flag at 1, so
            // either absence lets the insert through.
            result._Name = "AutoTrigger_PKW_PoziomKwalifikacji_Insert";
            // Example: inserting rows with PKW_ID 0 and 7 gives the first an ID from
            // spPodajIDDlaTabeli and keeps 7 for the second. The INSERT inside the trigger does
            // not fire it again, because SQL Server does not rerun an INSTEAD OF trigger for its
            // own table.
            result._Typ = DBStoredObjectTypes.TR;
            // A row whose ID is null or 0 or less gets a key from spPodajIDDlaTabeli. Each row
            // is matched back by its number in a numbered copy of INSERTED, so it is inserted
            // once, under its own ID.
            result._Text = @"
CREATE TRIGGER AutoTrigger_PKW_PoziomKwalifikacji_Insert
ON PKW_PoziomKwalifikacji
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PKW_PoziomKwalifikacji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PKW_PoziomKwalifikacji'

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
    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i, PKW_PoziomKwalifikacji x WHERE i.PKW_ID = x.PKW_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE i.PKW_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Poziom.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE i.PKW_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i, PKW_PoziomKwalifikacji x WHERE i.PKW_Nr = x.PKW_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE i.PKW_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i WHERE LEN(i.PKW_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PKW_ID FROM INSERTED i, PKW_PoziomKwalifikacji x WHERE i.PKW_Nazwa = x.PKW_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'PKW_PoziomKwalifikacji' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PKW_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PKW_ID FROM #PKW_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PKW_PoziomKwalifikacji', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PKW_PoziomKwalifikacji with (ROWLOCK) (
       PKW_ID, 
       PKW_Nr, 
       PKW_Nazwa ) 
    SELECT
       @ustalony_id, 
       PKW_Nr, 
       PKW_Nazwa 
    FROM #PKW_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PKW_PoziomKwalifikacji'

END
";
            // CreateStoredObject runs no SQL itself; it only returns the filled record.
            return result;
        }
    }
}
