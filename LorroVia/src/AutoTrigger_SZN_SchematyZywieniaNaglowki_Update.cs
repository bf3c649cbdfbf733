/*
 * Produces, as a DBStoredObject, the script of an INSTEAD OF UPDATE trigger on
 * SZN_SchematyZywieniaNaglowki; the C# method only fills name, type and text. For other sessions
 * the script validates all of INSERTED and reads the calling station and the table's
 * TAM_TabeleMetadane row. It then walks INSERTED with a cursor: each row is compared with the
 * stored one, may be refused by the head-office rule, is written back, and gets a spLOG_ZapiszAuto
 * entry. After the cursor, spTZM_ZapiszZmiane runs once for the table, for sync sessions as well.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Plik wygenerwany automatycznie 2021-08-13 09:37:43
    /// Trigger do modyfikacji rekordów w tablicy SZN_SchematyZywieniaNaglowki
    /// Trigger ustala wszystkie dane i przygotowuje je do informacji o zmianie
    /// </summary>
    public class AutoTrigger_SZN_SchematyZywieniaNaglowki_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for SZN_SchematyZywieniaNaglowki. Sessions whose
        /// APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every check and the log entry,
        /// so sync traffic always writes through unchanged.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is built on every call. Beyond the checks named above _Text,
            // SZN_CzyDoZamawianaSurowcow may never be NULL. When UPDATE() reports SZN_ZDIID, it
            // must be NULL or an existing ZDI_ZywienieDiety ID. The emptiness tests use LEN, which
            // ignores trailing spaces, so an abbreviation made only of spaces counts as empty.
            // Example: LEN of three spaces is 0, which is below 1, so the update is refused.
            var dbo = new DBStoredObject();
            // The name matches the identifier after CREATE TRIGGER in _Text. The station is found
            // by HOST_NAME() in STA_Stanowiska, joined to VSSP_WidokStanowiskSprzedazy, newest
            // activity first. With no match, @runCzyCentrala stays 1, so the rule cannot fire, and
            // @runOPRID and @runSTAID stay NULL for the log. The change test is null-aware only
            // for SZN_ZDIID and SZN_Opis; the other columns use plain <>. The flag is never reset,
            // so after one changed row it stays 1 for the rest.
            dbo._Name = @"AutoTrigger_SZN_SchematyZywieniaNaglowki_Update";
            // The head-office rule refuses a row only when all of these hold: the station is not
            // head office, TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0, a
            // change was flagged, TAM_CzyWysylacDane is 1, and the activity date is before
            // GETDATE() plus 11 months. Example: a branch station with metadata 0/0/1 edits
            // SZN_Opis from NULL to 'x'. The null-aware test flags a change, every condition
            // holds, and the update is rolled back. Without a TAM row, the default two-way value 1
            // lets the update through.
            dbo._Typ = DBStoredObjectTypes.TR;
            // Inside the script, checks run before the cursor, and each failure raises severity 16
            // and rolls back the whole statement. A null abbreviation or name is rejected on any
            // update. Emptiness and duplicates are checked only when UPDATE() reports the column.
            // Example: setting SZN_Skrot to a value another row already holds is refused.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_SZN_SchematyZywieniaNaglowki_Update
ON SZN_SchematyZywieniaNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SZN_SchematyZywieniaNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SZN_SchematyZywieniaNaglowki'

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
    IF UPDATE (SZN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE i.SZN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SZN_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SZN_ID from inserted i where len(i.SZN_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SZN_ID FROM INSERTED i, SZN_SchematyZywieniaNaglowki x WHERE i.SZN_Skrot = x.SZN_Skrot and i.SZN_ID <> x.SZN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE i.SZN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SZN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE LEN(i.SZN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE i.SZN_CzyDoZamawianaSurowcow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy do zamawiania surowców ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SZN_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.SZN_ZDIID FROM INSERTED i 
            WHERE SZN_ZDIID IS NOT NULL AND SZN_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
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
    WHERE TAM_TabelaNazwa = 'SZN_SchematyZywieniaNaglowki' 

END 

DECLARE 
    @SZN_ID int, 
    @SZN_Skrot nchar(10), 
    @SZN_Nazwa nvarchar(50), 
    @SZN_ZDIID smallint, 
    @SZN_Opis nvarchar(1000), 
    @SZN_CzyDoZamawianaSurowcow bit 

DECLARE 
    @SZN_ID_old int, 
    @SZN_Skrot_old nchar(10), 
    @SZN_Nazwa_old nvarchar(50), 
    @SZN_ZDIID_old smallint, 
    @SZN_Opis_old nvarchar(1000), 
    @SZN_CzyDoZamawianaSurowcow_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SZN_ID, 
    SZN_Skrot, 
    SZN_Nazwa, 
    SZN_ZDIID, 
    SZN_Opis, 
    SZN_CzyDoZamawianaSurowcow FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SZN_ID, 
       @SZN_Skrot, 
       @SZN_Nazwa, 
       @SZN_ZDIID, 
       @SZN_Opis, 
       @SZN_CzyDoZamawianaSurowcow 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SZN_ID_old = SZN_ID , 
            @SZN_Skrot_old = SZN_Skrot , 
            @SZN_Nazwa_old = SZN_Nazwa , 
            @SZN_ZDIID_old = SZN_ZDIID , 
            @SZN_Opis_old = SZN_Opis , 
            @SZN_CzyDoZamawianaSurowcow_old = SZN_CzyDoZamawianaSurowcow  
        FROM SZN_SchematyZywieniaNaglowki
        WHERE SZN_ID = @SZN_ID

        if (
            @SZN_ID <> @SZN_ID_old or 
            @SZN_Skrot <> @SZN_Skrot_old or 
            @SZN_Nazwa <> @SZN_Nazwa_old or 
            (@SZN_ZDIID <> @SZN_ZDIID_old or (@SZN_ZDIID is null and @SZN_ZDIID_old is not null) or (@SZN_ZDIID is not null and @SZN_ZDIID_old is null)) or 
            (@SZN_Opis <> @SZN_Opis_old or (@SZN_Opis is null and @SZN_Opis_old is not null) or (@SZN_Opis is not null and @SZN_Opis_old is null)) or 
            @SZN_CzyDoZamawianaSurowcow <> @SZN_CzyDoZamawianaSurowcow_old 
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
    UPDATE SZN_SchematyZywieniaNaglowki with (ROWLOCK) SET 
       SZN_ID = @SZN_ID, 
       SZN_Skrot = @SZN_Skrot, 
       SZN_Nazwa = @SZN_Nazwa, 
       SZN_ZDIID = @SZN_ZDIID, 
       SZN_Opis = @SZN_Opis, 
       SZN_CzyDoZamawianaSurowcow = @SZN_CzyDoZamawianaSurowcow 
    WHERE SZN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SZN_ID FROM DELETED) ELSE @SZN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SZN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SZN_ID,
            @LOG_Tabela = 'SZN_SchematyZywieniaNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SZN_SchematyZywieniaNaglowki'

END
";
            // The script's write picks its target through DELETED: with exactly one deleted row it
            // matches that row's SZN_ID, otherwise the cursor's @SZN_ID. For other sessions a
            // spLOG_ZapiszAuto entry follows for each written row, whether or not a field changed.
            // It has @LOG_LOTID and @LOG_LOPID fixed at 1 and the row's SZN_ID as key. SZN_Nazwa
            // was checked non-null earlier, so the concatenated @strZapis cannot become NULL
            // through it.
            return dbo;
        }
    }
}
