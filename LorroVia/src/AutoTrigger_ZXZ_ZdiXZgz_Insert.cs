/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZXZ_ZdiXZgz, returned as a
 * DBStoredObject holding the CREATE TRIGGER script. For non-service connections the script
 * validates every inserted row before anything is written. It requires both link columns to be set
 * and to point at existing ZGZ_ZywienieGrupyZywieniowe and ZDI_ZywienieDiety rows, then applies
 * the central-only check. Rows are then written one by one from a numbered copy of INSERTED. The
 * script ends with a single spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXZ_ZdiXZgz_Insert
    {
        /// <summary>
        /// Only fills in the name, type TR and script text of a new object; nothing is executed
        /// here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZXZ_ZdiXZgz_Insert";
            // Validation order is: an ID already in the table, a null ZXZ_ZGZID, a null ZXZ_ZDIID,
            // a ZGZID missing from ZGZ_ZywienieGrupyZywieniowe, then a ZDIID missing from
            // ZDI_ZywienieDiety. The first failure raises its message and rolls back. All checks
            // precede the insert loop, so one bad row in a batch of ten leaves all ten uninserted.
            // The central-only refusal comes after them, so a non-central workstation sending
            // invalid rows sees the validation message first. The workstation and metadata lookups
            // default as in the other triggers when no row matches.
            Result._Typ = DBStoredObjectTypes.TR;
            // Service connections (the three APP_NAME values) skip every check but still get IDs
            // assigned. A row whose ZXZ_ID is null or at most 0 gets a new ID from
            // spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            Result._Text =
@"
CREATE TRIGGER AutoTrigger_ZXZ_ZdiXZgz_Insert
ON ZXZ_ZdiXZgz
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXZ_ZdiXZgz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXZ_ZdiXZgz'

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
    IF EXISTS (SELECT i.ZXZ_ID FROM INSERTED i, ZXZ_ZdiXZgz x WHERE i.ZXZ_ID = x.ZXZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXZ_ID FROM INSERTED i WHERE i.ZXZ_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa żywionych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXZ_ID FROM INSERTED i WHERE i.ZXZ_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Dieta.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXZ_ZGZID FROM INSERTED i 
        WHERE ZXZ_ZGZID IS NOT NULL AND ZXZ_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXZ_ZDIID FROM INSERTED i 
        WHERE ZXZ_ZDIID IS NOT NULL AND ZXZ_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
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
    WHERE TAM_TabelaNazwa = 'ZXZ_ZdiXZgz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXZ_ID FROM #ZXZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZXZ_ZdiXZgz', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZXZ_ZdiXZgz with (ROWLOCK) (
       ZXZ_ID, 
       ZXZ_ZGZID, 
       ZXZ_ZDIID ) 
    SELECT
       @ustalony_id, 
       ZXZ_ZGZID, 
       ZXZ_ZDIID 
    FROM #ZXZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZXZ_ZdiXZgz'

END
";



            // Only ZXZ_ID, ZXZ_ZGZID and ZXZ_ZDIID are copied from #ZXZ_Dodane; any other column
            // of the inserted rows is left to the table's default or null. The cursor is closed
            // and deallocated only after the last row. spTZM_ZapiszZmiane runs once per statement,
            // not per row.
            return Result;

        }
    }
}
