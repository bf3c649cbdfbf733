/*
 * Builds the definition of an INSTEAD OF INSERT trigger on BTB_BonyTypyBonow and returns it with
 * its name, its type and its SQL text. For callers other than S4HSerwis, S4HSerwisApp and
 * SQLRemoting, the trigger first refuses the whole batch on any failed check and rolls it back. It
 * then copies INSERTED into a numbered temp table and walks it with a cursor. For each row it
 * picks an ID, inserts the row and, for those same callers, writes a log entry. A single
 * spTZM_ZapiszZmiane call closes the trigger, and it runs even when INSERTED is empty and the loop
 * does nothing.
 */
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF INSERT trigger for BTB_BonyTypyBonow. It checks Skrot and Nazwa for NULL, empty
    /// and duplicate Skrot, and checks the FRB and FPL references, before inserting rows with
    /// assigned IDs.
    /// </summary>
    public class AutoTrigger_BTB_BonyTypyBonow_Insert
    {
        /// <summary>
        /// Only fills in a fresh DBStoredObject and returns it; nothing here touches a database.
        /// Each call gives a new instance, so callers share no state through it. The SQL runs only
        /// wherever the returned object is applied.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The object starts empty; the three assignments below are its whole content, and no
            // other field is set.
            TortaDor.DBStoredObject dsoDBStoredObject = new TortaDor.DBStoredObject();
            // This string is identical to the trigger name after CREATE TRIGGER in _Text; keep the
            // two in step when either one is renamed.
            dsoDBStoredObject._Name = "AutoTrigger_BTB_BonyTypyBonow_Insert";
            // TR fits the CREATE TRIGGER statement in _Text; a different type here would not match
            // the SQL it carries.
            dsoDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // LEN ignores trailing spaces, so a Skrot or Nazwa made only of spaces counts as empty
            // and is refused. Unlike the DXL update trigger, the metadata read here uses no
            // NOLOCK. For each inserted row, a log entry is written through spLOG_ZapiszAuto with
            // LOTID 2 and LOPID 1, keyed by the final ID. If Nazwa concatenates to NULL, @strZapis
            // becomes NULL under the default CONCAT_NULL_YIELDS_NULL setting. Each row is matched
            // back by its number in a numbered copy of INSERTED, so it is inserted once, under its
            // own ID.
            dsoDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_BTB_BonyTypyBonow_Insert
ON BTB_BonyTypyBonow
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BTB_BonyTypyBonow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BTB_BonyTypyBonow'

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
    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i, BTB_BonyTypyBonow x WHERE i.BTB_ID = x.BTB_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i WHERE i.BTB_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BTB_ID from inserted i where len(i.BTB_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i, BTB_BonyTypyBonow x WHERE i.BTB_Skrot = x.BTB_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i WHERE i.BTB_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i WHERE LEN(i.BTB_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BTB_FRBID FROM INSERTED i 
        WHERE BTB_FRBID IS NOT NULL AND BTB_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BTB_FPLID FROM INSERTED i 
        WHERE BTB_FPLID IS NOT NULL AND BTB_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'BTB_BonyTypyBonow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #BTB_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, BTB_ID FROM #BTB_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'BTB_BonyTypyBonow', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO BTB_BonyTypyBonow with (ROWLOCK) (
       BTB_ID, 
       BTB_Skrot, 
       BTB_Nazwa, 
       BTB_FRBID, 
       BTB_FPLID, 
       BTB_Wartosc, 
       BTB_WaznoscMiesiecy, 
       BTB_WaznoscDni, 
       BTB_KluczPrywatny, 
       BTB_Opis ) 
    SELECT
       @ustalony_id, 
       BTB_Skrot, 
       BTB_Nazwa, 
       BTB_FRBID, 
       BTB_FPLID, 
       BTB_Wartosc, 
       BTB_WaznoscMiesiecy, 
       BTB_WaznoscDni, 
       BTB_KluczPrywatny, 
       BTB_Opis 
    FROM #BTB_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = BTB_Nazwa
        FROM #BTB_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'BTB_BonyTypyBonow',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'BTB_BonyTypyBonow'

END
";

    // Here the essential-change flag starts at 1 and is never cleared, so a branch workstation
    // (VSSP_CzyCentrala = 0) is refused whenever TAM says one-way, deletable and sent. Example: a
    // host with no STA row keeps @runCzyCentrala = 1 and passes. A missing TAM row keeps two-way =
    // 1 and also passes. A NULL last-activity date becomes GETDATE(), which is always earlier than
    // now plus 11 months. The Skrot duplicate check compares only with stored rows, so two batch
    // rows sharing a Skrot both pass. For service callers every check and log is skipped.
    return dsoDBStoredObject;
        }
    }
} 
