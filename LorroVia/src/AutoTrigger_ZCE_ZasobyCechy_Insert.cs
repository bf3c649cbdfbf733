/*
 * Builds, without running anything, the definition of an INSTEAD OF INSERT trigger on
 * ZCE_ZasobyCechy as a DBStoredObject holding a name, a type tag and the full CREATE TRIGGER text.
 * The single static method fills those three fields and returns the object. Inside the trigger,
 * validation runs first, but only for callers other than the three named service applications.
 * Every inserted row is then written through a cursor, and the change is registered at the end.
 */
using TortaDor;

#pragma warning disable 1591

namespace LorroVia
{
    public class AutoTrigger_ZCE_ZasobyCechy_Insert
    {
        /// <summary>
        /// For callers whose APP_NAME() is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting,
        /// the trigger rejects the statement if any inserted ID already exists among stored rows or
        /// if any Nazwa is null. It also rejects a Nazwa whose LEN is below 1. Because LEN ignores
        /// trailing blanks, a name made only of spaces counts as empty. Each rejection raises
        /// severity 16, rolls back the transaction and returns before any row is written.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            // The name set here is the same as the name in the CREATE TRIGGER text below.
            dbStoredObject._Name = "AutoTrigger_ZCE_ZasobyCechy_Insert";
            // The head-office rule starts from defaults that do not block, with CzyCentrala = 1,
            // so a host with no matching STA_Stanowiska row passes. It blocks only when two things
            // hold. The newest station row for HOST_NAME() must be a branch. The
            // TAM_TabeleMetadane row must mark the table as one-way, deletable and sent. A null
            // last-activity date becomes GETDATE(), which is below GETDATE() plus eleven months,
            // so that date clause then holds.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // IDs that are null or at most 0 are replaced one row at a time by spPodajIDDlaTabeli,
            // and positive IDs are kept. Each row is matched back by its number in a numbered copy
            // of INSERTED, so it is inserted once, under its own ID. Only ZCE_ID and ZCE_Nazwa are
            // copied into the table. spTZM_ZapiszZmiane is called once after the cursor is closed.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZCE_ZasobyCechy_Insert
ON ZCE_ZasobyCechy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZCE_ZasobyCechy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZCE_ZasobyCechy'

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
    IF EXISTS (SELECT i.ZCE_ID FROM INSERTED i, ZCE_ZasobyCechy x WHERE i.ZCE_ID = x.ZCE_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZCE_ID FROM INSERTED i WHERE i.ZCE_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZCE_ID FROM INSERTED i WHERE LEN(i.ZCE_Nazwa) < 1)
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
    WHERE TAM_TabelaNazwa = 'ZCE_ZasobyCechy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZCE_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZCE_ID FROM #ZCE_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZCE_ZasobyCechy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZCE_ZasobyCechy with (ROWLOCK) (
       ZCE_ID, 
       ZCE_Nazwa ) 
    SELECT
       @ustalony_id, 
       ZCE_Nazwa 
    FROM #ZCE_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZCE_ZasobyCechy'

END
";
            // Each call returns a new object carrying the same fixed text.
            return dbStoredObject;
        }
    }
}
