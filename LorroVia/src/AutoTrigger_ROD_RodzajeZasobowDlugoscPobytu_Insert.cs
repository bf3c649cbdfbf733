/*
 * Returns a DBStoredObject of type TR whose text creates an INSTEAD OF INSERT trigger on
 * ROD_RodzajeZasobowDlugoscPobytu, so no row reaches the table unless the trigger inserts it
 * itself. Sessions whose APP_NAME() is not one of three listed names first pass validation and a
 * central-only check, and any failure raises severity 16, rolls back and returns. All sessions
 * then get IDs resolved and rows inserted one at a time. spTZM_ZapiszZmiane runs once with the
 * table name after the loop.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Insert
    {
        /// <summary>
        /// Validation in the text rejects a batch when any row reuses an existing ROD_ID, has a
        /// null ROD_ROZID, ROD_DataOd, ROD_DataDo or ROD_MinDlugoscPobytu, or points at a ROD_ROZID
        /// absent from ROZ_RodzajeZasobow. Checks run in that order, so a batch with both a
        /// duplicate ID and a null date reports only the duplicate.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The central-only rule reads the newest STA_Stanowiska row for HOST_NAME() and the
            // TAM_TabeleMetadane flags. SELECT TOP 1 leaves the variables untouched when nothing
            // matches, so an unknown host keeps @runCzyCentrala at 1 and passes. A station with
            // VSSP_CzyCentrala 0, with TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna
            // both 0, and with TAM_CzyWysylacDane 1 is rejected whenever its last activity is
            // earlier than eleven months ahead, for example yesterday.
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // Rows are copied to #ROD_Dodane with a ROW_NUMBER key because ROD_ID need not be
            // unique there, and several rows may all carry 0. The cursor walks that key; a ROD_ID
            // that is null or at most 0 is replaced by the OUTPUT of spPodajIDDlaTabeli, and any
            // positive ID is kept. Inserting IDs 0, 0 and 7 yields two supplied IDs and 7.
            dbObj._Text =
"\r\n" +
@"CREATE TRIGGER AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Insert
ON ROD_RodzajeZasobowDlugoscPobytu
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROD_RodzajeZasobowDlugoscPobytu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROD_RodzajeZasobowDlugoscPobytu'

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
    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i, ROD_RodzajeZasobowDlugoscPobytu x WHERE i.ROD_ID = x.ROD_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> ROZ_ID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Data od.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Data do.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_MinDlugoscPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Min długość pobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROD_ROZID FROM INSERTED i 
        WHERE ROD_ROZID IS NOT NULL AND ROD_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'ROD_RodzajeZasobowDlugoscPobytu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ROD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ROD_ID FROM #ROD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ROD_RodzajeZasobowDlugoscPobytu', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ROD_RodzajeZasobowDlugoscPobytu with (ROWLOCK) (
       ROD_ID, 
       ROD_ROZID, 
       ROD_DataOd, 
       ROD_DataDo, 
       ROD_MinDlugoscPobytu ) 
    SELECT
       @ustalony_id, 
       ROD_ROZID, 
       ROD_DataOd, 
       ROD_DataDo, 
       ROD_MinDlugoscPobytu 
    FROM #ROD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ROD_RodzajeZasobowDlugoscPobytu'

END
";
            return dbObj;
        }
    }
}
