/*
 * Builds a DBStoredObject whose text is an INSTEAD OF INSERT trigger script for
 * ROM_RodzajeZasobowMiedzynarodoweOpisy. The script first validates every row in INSERTED and
 * applies a workstation-based rule that restricts changes to central stations. It then copies the
 * rows into the table one at a time through a cursor. Going row by row lets each row without a
 * usable ROM_ID get a new one from spPodajIDDlaTabeli, and a single change record is written at
 * the end.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;
using TortaDor;
    
namespace LorroVia
{
    /// <summary>
    /// Has no state of its own and serves only as a holder for the static factory.
    /// </summary>
    public class AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Insert
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call; the SQL is stored as text and is not run
        /// here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The script checks in a fixed order: a ROM_ID already present in the table, then each
            // null or empty required field, then the two key lookups, and only then the
            // workstation rule. A row that is both invalid and sent from a non-central station
            // therefore reports the field error first. Callers whose APP_NAME() is ZALTARENSerwis,
            // ZALTARENSerwisApp or SQLRemoting skip all of these checks and go straight to the
            // insert loop.
            DBStoredObject dbo = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER line of the script.
            dbo._Name = "AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Insert";
            // The central-only rule rejects the statement when the most recently active
            // workstation with this HOST_NAME() has VSSP_CzyCentrala = 0 and the table's
            // TAM_TabeleMetadane row has two-way sending off, the nieusuwalna flag off and sending
            // on. If no workstation or metadata row matches, the variables keep their defaults of
            // 1, and the insert proceeds.
            dbo._Typ = DBStoredObjectTypes.TR;
            // The trigger requires ROM_ROZID, ROM_JEZID, a non-empty ROM_Nazwa and a non-null
            // ROM_Opis, and ROM_Opis may be an empty string. Both keys must exist in
            // ROZ_RodzajeZasobow and JEZ_Jezyki. Nothing checks for a second description in the
            // same language for the same resource type. The first failure rolls back the whole
            // statement. ID assignment, row copying by row number and the single
            // spTZM_ZapiszZmiane call at the end follow the same pattern as the resource-type
            // trigger. Because ROZ_RodzajeZasobow must already hold the parent ID, the resource
            // type has to be inserted first.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Insert
ON ROM_RodzajeZasobowMiedzynarodoweOpisy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROM_RodzajeZasobowMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROM_RodzajeZasobowMiedzynarodoweOpisy'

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
    IF EXISTS (SELECT i.ROM_ID FROM INSERTED i, ROM_RodzajeZasobowMiedzynarodoweOpisy x WHERE i.ROM_ID = x.ROM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROM_ID FROM INSERTED i WHERE i.ROM_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> powiazanie roz.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROM_ID FROM INSERTED i WHERE i.ROM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Język.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROM_ID FROM INSERTED i WHERE i.ROM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROM_ID FROM INSERTED i WHERE LEN(i.ROM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROM_ID FROM INSERTED i WHERE i.ROM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROM_ROZID FROM INSERTED i 
        WHERE ROM_ROZID IS NOT NULL AND ROM_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROM_JEZID FROM INSERTED i 
        WHERE ROM_JEZID IS NOT NULL AND ROM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'ROM_RodzajeZasobowMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ROM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ROM_ID FROM #ROM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ROM_RodzajeZasobowMiedzynarodoweOpisy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ROM_RodzajeZasobowMiedzynarodoweOpisy with (ROWLOCK) (
       ROM_ID, 
       ROM_ROZID, 
       ROM_JEZID, 
       ROM_Nazwa, 
       ROM_Opis ) 
    SELECT
       @ustalony_id, 
       ROM_ROZID, 
       ROM_JEZID, 
       ROM_Nazwa, 
       ROM_Opis 
    FROM #ROM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ROM_RodzajeZasobowMiedzynarodoweOpisy'

END
";
            // Each cursor pass copies exactly one row, found by its ROW_NUMBER, and that number
            // stays unique even when several INSERTED rows share a ROM_ID such as 0. A ROM_ID of
            // NULL, 0 or -5 is replaced by a value from spPodajIDDlaTabeli, while 42 is kept as
            // given. With no inserted rows the loop ends at the first fetch, yet
            // spTZM_ZapiszZmiane still runs once. The LOCAL cursor is closed and deallocated
            // explicitly, and #ROM_Dodane is dropped when the trigger finishes.
            return dbo;
        }
    }
}
