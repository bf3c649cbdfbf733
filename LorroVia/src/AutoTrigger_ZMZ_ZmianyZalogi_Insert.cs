/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZMZ_ZmianyZalogi, returned as a
 * DBStoredObject holding the CREATE TRIGGER script. For non-service connections the script first
 * validates the inserted rows and the workstation's right to change the table, rolling back at the
 * first failed check. Then every row, from any caller, is inserted one at a time under an assigned
 * ID. Finally spTZM_ZapiszZmiane is called once for the table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZMZ_ZmianyZalogi_Insert
    {
        /// <summary>
        /// Sets only name, type TR and script text on a new object; the script is not executed
        /// here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            // This name matches the one in the script's CREATE TRIGGER line.
            Result._Name = "AutoTrigger_ZMZ_ZmianyZalogi_Insert";
            Result._Typ = DBStoredObjectTypes.TR;
            // Checks run in this order and stop at the first hit: an inserted ID already present
            // in the table, a null ZMZ_Nazwa, then an empty name. LEN ignores trailing spaces, so
            // a name made only of spaces also fails. The central-only refusal follows, using the
            // same workstation lookup and defaults as the delete triggers. In the loop, a null or
            // non-positive ID is replaced by spPodajIDDlaTabeli's output: inserting IDs 0, NULL
            // and 57 gives two fresh IDs and keeps 57. Only ZMZ_ID and ZMZ_Nazwa are copied into
            // the table.
            Result._Text =
@"
CREATE TRIGGER AutoTrigger_ZMZ_ZmianyZalogi_Insert
ON ZMZ_ZmianyZalogi
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZMZ_ZmianyZalogi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZMZ_ZmianyZalogi'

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
    IF EXISTS (SELECT i.ZMZ_ID FROM INSERTED i, ZMZ_ZmianyZalogi x WHERE i.ZMZ_ID = x.ZMZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMZ_ID FROM INSERTED i WHERE i.ZMZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMZ_ID FROM INSERTED i WHERE LEN(i.ZMZ_Nazwa) < 1)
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
    WHERE TAM_TabelaNazwa = 'ZMZ_ZmianyZalogi' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZMZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZMZ_ID FROM #ZMZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZMZ_ZmianyZalogi', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZMZ_ZmianyZalogi with (ROWLOCK) (
       ZMZ_ID, 
       ZMZ_Nazwa ) 
    SELECT
       @ustalony_id, 
       ZMZ_Nazwa 
    FROM #ZMZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZMZ_ZmianyZalogi'

END
";



            // ROW_NUMBER over (SELECT NULL) numbers the copied rows 1 to n in no set order. Each
            // cursor pass therefore re-selects exactly one row from #ZMZ_Dodane. The cursor is
            // closed and deallocated after the last row.
            return Result;

        }
    }
}
