/*
 * Builds, on each call, a TortaDor.DBStoredObject of type TR whose text defines an INSTEAD OF
 * INSERT trigger on PRG_PromocjeGrupy. Because the trigger replaces the insert, rows reach the
 * table only through its own INSERT. It first checks the new rows and can reject the whole
 * statement with an error and a rollback. It then copies INSERTED into a numbered temp table,
 * walks that table with a cursor, inserts each row and writes one log entry per row. Finally it
 * calls spTZM_ZapiszZmiane for the table.
 */
using TortaDor; 
namespace LorroVia
{ 
    /// <summary>
    /// When APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, the script skips the
    /// field checks, the head-office block and the per-row log call. The rows are still inserted,
    /// and spTZM_ZapiszZmiane still runs.
    /// </summary>
    public class AutoTrigger_PRG_PromocjeGrupy_Insert 
    {
        /// <summary>
        /// A row whose PRG_ID is NULL, 0 or negative gets a new ID from spPodajIDDlaTabeli; any
        /// other row keeps its own ID. For example, rows with IDs 57, 0 and 0 become 57 plus two
        /// fetched IDs. ROW_NUMBER with no real ordering still gives each copy a distinct number,
        /// so the two rows with ID 0 stay apart.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The checks run in this order and stop at the first failure with severity 16 and a
            // rollback. PRG_ID must not already be in the table, PRG_Nr must be set and at least
            // 1, and PRG_Skrot and PRG_Nazwa must be set with LEN of at least 1. LEN ignores
            // trailing spaces, so a name of three spaces counts as empty.
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            // The name here and the name after CREATE TRIGGER in the script are the same string.
            triggerStoredObject._Name = "AutoTrigger_PRG_PromocjeGrupy_Insert";
            // The flag defaults set at the top of the script apply when no TAM_TabeleMetadane row
            // names PRG_PromocjeGrupy. In that case two-way sending stays 1, so the head-office
            // block cannot fire. @runCzyBylaZmianaIstotnychPol is never changed and stays 1.
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Order in the script matters. Field checks run before the branch lookup, so bad data
            // fails even at head office. Each row is matched back by its number in a numbered
            // copy of INSERTED, so it is inserted once, under its own ID. The head-office block
            // fires only if the station row found by HOST_NAME() says not head office and the TAM
            // flags allow it; with no matching station, @runCzyCentrala stays 1 and the insert
            // passes.
            triggerStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_PRG_PromocjeGrupy_Insert
ON PRG_PromocjeGrupy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRG_PromocjeGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRG_PromocjeGrupy'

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
    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i, PRG_PromocjeGrupy x WHERE i.PRG_ID = x.PRG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID from inserted i where len(i.PRG_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE LEN(i.PRG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'PRG_PromocjeGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PRG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PRG_ID FROM #PRG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PRG_PromocjeGrupy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PRG_PromocjeGrupy with (ROWLOCK) (
       PRG_ID, 
       PRG_Nr, 
       PRG_Skrot, 
       PRG_Nazwa, 
       PRG_DataOd, 
       PRG_DataDo, 
       PRG_SchematNazwy, 
       PRG_IloscDni, 
       PRG_IloscMiesiecy, 
       PRG_PrzyEdycjiUsuwaPoprzednie, 
       PRG_NrOd, 
       PRG_NrDo, 
       PRG_DostepneDlaOgraniczonejEdycji ) 
    SELECT
       @ustalony_id, 
       PRG_Nr, 
       PRG_Skrot, 
       PRG_Nazwa, 
       PRG_DataOd, 
       PRG_DataDo, 
       PRG_SchematNazwy, 
       PRG_IloscDni, 
       PRG_IloscMiesiecy, 
       PRG_PrzyEdycjiUsuwaPoprzednie, 
       PRG_NrOd, 
       PRG_NrDo, 
       PRG_DostepneDlaOgraniczonejEdycji 
    FROM #PRG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = PRG_Nazwa
        FROM #PRG_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'PRG_PromocjeGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PRG_PromocjeGrupy'

END
";
            // The object is only built and returned; nothing in this method runs the script.
            return triggerStoredObject;
        }
    } 
}
