/*
 * Builds the definition of a SQL Server INSTEAD OF INSERT trigger for ZGZ_ZywienieGrupyZywieniowe
 * as a name, a type value and T-SQL text, and returns it without running it. The script first
 * checks INSERTED as a whole against the stored table. It then reads the workstation and table
 * metadata and applies the head-office restriction once for the statement. Next it copies INSERTED
 * into a numbered temporary table and walks it with a cursor, picking an ID for each row, then
 * inserting and logging it. Finally it calls spTZM_ZapiszZmiane once.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger for ZGZ_ZywienieGrupyZywieniowe, which checks the new
    /// rows, assigns IDs and logs each row.
    /// </summary>
    public class AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Insert
    {
        /// <summary>
        /// Each call returns a new object with _Name, _Typ and _Text set. The duplicate checks
        /// compare INSERTED with rows already stored, not with each other, so two new rows that
        /// share a Skrot in one statement both pass them. A row whose ZGZ_ID is NULL never equals a
        /// stored ID, so it passes the ID check and gets a generated one. For example, inserting ID
        /// 5 while a stored row has ID 5 is refused. LEN ignores trailing spaces, so a Skrot made
        /// only of spaces counts as empty.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The parent check looks up ZGZ_ZGZIDNadrzedna among stored rows only, so a child that
            // names a parent inserted in the same statement is refused. A NULL in the KON, ZDI or
            // parent reference passes these checks; only a non-null value missing from its table
            // stops the insert. @runCzyBylaZmianaIstotnychPol starts at 1 here and is never
            // recomputed. The head-office refusal therefore depends only on the workstation, the
            // metadata and the activity date, and it refuses the whole statement before any row is
            // written.
            DBStoredObject dbObj = new DBStoredObject();
            // ID example: three rows carrying ZGZ_ID NULL, 0 and 42 lead to two calls to
            // spPodajIDDlaTabeli for the first two rows, and the third keeps 42. @ustalony_id is
            // reset to NULL before each row, so a row never inherits the previous row's ID.
            // ROW_NUMBER over (SELECT NULL) numbers the rows in no set order, but each number is
            // unique, which is all the per-row lookup needs.
            dbObj._Name = @"AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Insert";
            // Any column left out of the INSERT list takes the table's default. The inner INSERT
            // writes directly, because SQL Server does not fire an INSTEAD OF trigger again for
            // statements it issues against its own table. The log entry uses the assigned ID as
            // its key, not the one supplied.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // All checks run before any row is written, so one bad row rolls back the whole
            // statement. They are skipped for the service application names, which only get ID
            // assignment and the change record. A row with ID 0, a negative ID or no ID gets one
            // from spPodajIDDlaTabeli; a positive ID is kept as given. Each row is matched back by
            // its number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            // The workstation and metadata lookups come after the data checks, so invalid data is
            // reported before the head-office restriction. If no workstation row matches
            // HOST_NAME(), the defaults keep @runCzyCentrala at 1 and the insert goes ahead. The
            // log text joins the name to a string, so a null ZGZ_Nazwa would give a null log
            // entry, but the earlier null check stops such rows.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Insert
ON ZGZ_ZywienieGrupyZywieniowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGZ_ZywienieGrupyZywieniowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGZ_ZywienieGrupyZywieniowe'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i, ZGZ_ZywienieGrupyZywieniowe x WHERE i.ZGZ_ID = x.ZGZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i, ZGZ_ZywienieGrupyZywieniowe x 
    WHERE  i.ZGZ_Skrot = x.ZGZ_Skrot )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID from inserted i where len(i.ZGZ_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i, ZGZ_ZywienieGrupyZywieniowe x WHERE i.ZGZ_Skrot = x.ZGZ_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE LEN(i.ZGZ_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGZ_ID FROM INSERTED i WHERE i.ZGZ_Stawka IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stawka żywieniowa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGZ_KONID FROM INSERTED i 
        WHERE ZGZ_KONID IS NOT NULL AND ZGZ_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGZ_ZDIID FROM INSERTED i 
        WHERE ZGZ_ZDIID IS NOT NULL AND ZGZ_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGZ_ZGZIDNadrzedna FROM INSERTED i 
        WHERE ZGZ_ZGZIDNadrzedna IS NOT NULL AND ZGZ_ZGZIDNadrzedna NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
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
    WHERE TAM_TabelaNazwa = 'ZGZ_ZywienieGrupyZywieniowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZGZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZGZ_ID FROM #ZGZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZGZ_ZywienieGrupyZywieniowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZGZ_ZywienieGrupyZywieniowe with (ROWLOCK) (
       ZGZ_ID, 
       ZGZ_Skrot, 
       ZGZ_Nazwa, 
       ZGZ_KONID, 
       ZGZ_ZDIID, 
       ZGZ_Stawka, 
       ZGZ_IloscOsob, 
       ZGZ_DataRozpoczecia, 
       ZGZ_DataZakonczenia, 
       ZGZ_Opis, 
       ZGZ_KosztOsobodnia, 
       ZGZ_ZGZIDNadrzedna, 
       ZGZ_CzyZablokowana ) 
    SELECT
       @ustalony_id, 
       ZGZ_Skrot, 
       ZGZ_Nazwa, 
       ZGZ_KONID, 
       ZGZ_ZDIID, 
       ZGZ_Stawka, 
       ZGZ_IloscOsob, 
       ZGZ_DataRozpoczecia, 
       ZGZ_DataZakonczenia, 
       ZGZ_Opis, 
       ZGZ_KosztOsobodnia, 
       ZGZ_ZGZIDNadrzedna, 
       ZGZ_CzyZablokowana 
    FROM #ZGZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ZGZ_Nazwa
        FROM #ZGZ_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ZGZ_ZywienieGrupyZywieniowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZGZ_ZywienieGrupyZywieniowe'

END
";
            // The temporary table and the LOCAL cursor both end with the trigger, so a later
            // insert in the same session can create #ZGZ_Dodane again. The ROLLBACK on a refusal
            // ends the caller's transaction too, so the calling code sees both the raised message
            // and a rolled-back transaction.
            return dbObj;
        }
    }
}
