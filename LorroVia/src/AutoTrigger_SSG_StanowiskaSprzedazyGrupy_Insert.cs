/*
 * Builds the stored-object description of an INSTEAD OF INSERT trigger on
 * SSG_StanowiskaSprzedazyGrupy, so an insert into that table runs the script in _Text instead of
 * writing directly. For non-service connections the script validates INSERTED and applies the
 * head-office guard. For every connection it then copies rows into the table one at a time and
 * records the change. Non-service connections also get one audit entry per row. CreateStoredObject
 * only fills a fresh DBStoredObject, and the _Name it sets matches the name after CREATE TRIGGER
 * in the script.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            // In the script, checks run in this order and only the first failure is reported: ID
            // already in the table; SSG_Nr null, below 1 or already used; SSG_Skrot null, empty or
            // already used; SSG_Nazwa null or empty; SSG_LOKID null or not in LOK_Lokale. The
            // uniqueness checks compare INSERTED only with rows already stored. LEN ignores
            // trailing spaces, so a Skrot of three spaces has length 0 and is rejected as empty. A
            // ROLLBACK inside a trigger also undoes the caller's enclosing transaction.
            result._Name = "AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Insert";
            // The station lookup takes TOP 1 ordered by STA_DataOstatniejAktywnosci descending, so
            // when several stations share HOST_NAME() the most recently active one supplies the
            // head-office flag, operator and station IDs. NULL dates sort last and are replaced by
            // getdate(). @runCzyBylaZmianaIstotnychPol is set to 1 and never reassigned, so that
            // term of the guard always holds here. Example: a branch station (VSSP_CzyCentrala 0)
            // whose metadata flags are 0, 0 and 1 and whose last activity was yesterday is
            // blocked, because yesterday is before now plus 11 months.
            result._Typ = DBStoredObjectTypes.TR;
            // Validation runs only when APP_NAME() is not one of the three service names, so
            // service connections skip every check and the head-office guard. The first failing
            // check raises severity 16, rolls back the whole statement and returns, so a multi-row
            // insert succeeds or fails as one. The head-office guard blocks when the current
            // station is not head office, the TAM_TabeleMetadane flags match, and the last
            // activity is before now plus 11 months, which holds for any past date. If HOST_NAME()
            // matches no station or the table has no metadata row, the defaults set above stay in
            // force. Rows with ID null or <= 0 get a new ID from spPodajIDDlaTabeli, one per
            // cursor row. Each row is matched back by its number in a numbered copy of INSERTED,
            // so it is inserted once, under its own ID. The audit entry is written per row, and
            // the change is recorded once after the loop.
            result._Text = @"
CREATE TRIGGER AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Insert
ON SSG_StanowiskaSprzedazyGrupy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSG_StanowiskaSprzedazyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSG_StanowiskaSprzedazyGrupy'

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
    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i, SSG_StanowiskaSprzedazyGrupy x WHERE i.SSG_ID = x.SSG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i, SSG_StanowiskaSprzedazyGrupy x WHERE i.SSG_Nr = x.SSG_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID from inserted i where len(i.SSG_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i, SSG_StanowiskaSprzedazyGrupy x WHERE i.SSG_Skrot = x.SSG_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE LEN(i.SSG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSG_LOKID FROM INSERTED i 
        WHERE SSG_LOKID IS NOT NULL AND SSG_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'SSG_StanowiskaSprzedazyGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SSG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SSG_ID FROM #SSG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SSG_StanowiskaSprzedazyGrupy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SSG_StanowiskaSprzedazyGrupy with (ROWLOCK) (
       SSG_ID, 
       SSG_Nr, 
       SSG_Skrot, 
       SSG_Nazwa, 
       SSG_LOKID, 
       SSG_CzyZablokowana, 
       SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany, 
       SSG_Opis ) 
    SELECT
       @ustalony_id, 
       SSG_Nr, 
       SSG_Skrot, 
       SSG_Nazwa, 
       SSG_LOKID, 
       SSG_CzyZablokowana, 
       SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany, 
       SSG_Opis 
    FROM #SSG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = SSG_Nazwa
        FROM #SSG_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'SSG_StanowiskaSprzedazyGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SSG_StanowiskaSprzedazyGrupy'

END
";

            // Rows are numbered with ROW_NUMBER over (SELECT NULL), so the order in which the
            // cursor visits them, and so the order in which new IDs are handed out, is not
            // defined. Example: inserting one row with SSG_ID NULL and one with 15 gives the first
            // an ID from spPodajIDDlaTabeli and stores the second as 15. The audit text is 'Dodano
            // [name] w tabeli [SSG_StanowiskaSprzedazyGrupy]'. The name is held in NVARCHAR(100),
            // so longer names are cut to 100 characters. Service connections skip the audit but
            // still get ID assignment, the insert and spTZM_ZapiszZmiane.
            return result;
        }

    }
}
