/*
 * Builds the text of an INSTEAD OF INSERT trigger on ZXC_ZasXZce and returns it, unexecuted, as a
 * DBStoredObject of type TR. The trigger checks that each row has a new ID and points at existing
 * ZAS_Zasoby and ZCE_ZasobyCechy rows, and may refuse the batch at a branch station. It then
 * inserts the rows one by one, copying only ZXC_ID, ZXC_ZASID and ZXC_ZCEID. It ends with one
 * spTZM_ZapiszZmiane call for the table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXC_ZasXZce_Insert
    {
        /// <summary>
        /// The checks are skipped when APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or
        /// SQLRemoting, so rows from those connections go in unvalidated. The head-office block
        /// fires only when the station row and the TAM metadata both show a branch table that is
        /// not two-way, is deletable and is sent. An ID of NULL or of 0 or less gets a new one from
        /// spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
        /// INSERTED, so it is inserted once, under its own ID.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            // Each failed check raises severity 16, rolls back and returns, so none of the batch
            // is kept. The order is an existing ZXC_ID, a NULL ZASID, a NULL ZCEID, a ZASID
            // missing from ZAS_Zasoby, then a ZCEID missing from ZCE_ZasobyCechy. A row with a
            // NULL ZASID and an unknown ZCEID reports only the ZASID message.
            dBStoredObject._Name = "AutoTrigger_ZXC_ZasXZce_Insert";
            // If several STA_Stanowiska rows match HOST_NAME(), the one with the latest activity
            // date sets the station values. With none, @runCzyCentrala stays 1 and the head-office
            // refusal cannot fire.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // IDs are resolved per cursor row, so a batch with IDs (NULL, -3, 12) is stored as
            // (new, new, 12), each new value from its own spPodajIDDlaTabeli call. Columns of
            // INSERTED other than the three listed are not carried into the table.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXC_ZasXZce_Insert
ON ZXC_ZasXZce
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXC_ZasXZce'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXC_ZasXZce'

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
    IF EXISTS (SELECT i.ZXC_ID FROM INSERTED i, ZXC_ZasXZce x WHERE i.ZXC_ID = x.ZXC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXC_ID FROM INSERTED i WHERE i.ZXC_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zasób.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXC_ID FROM INSERTED i WHERE i.ZXC_ZCEID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cecha zasobu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXC_ZASID FROM INSERTED i 
        WHERE ZXC_ZASID IS NOT NULL AND ZXC_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXC_ZCEID FROM INSERTED i 
        WHERE ZXC_ZCEID IS NOT NULL AND ZXC_ZCEID NOT IN (SELECT ZCE_ID FROM ZCE_ZasobyCechy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZCE_ZasobyCechy.'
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
    WHERE TAM_TabelaNazwa = 'ZXC_ZasXZce' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXC_ID FROM #ZXC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZXC_ZasXZce', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZXC_ZasXZce with (ROWLOCK) (
       ZXC_ID, 
       ZXC_ZASID, 
       ZXC_ZCEID ) 
    SELECT
       @ustalony_id, 
       ZXC_ZASID, 
       ZXC_ZCEID 
    FROM #ZXC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZXC_ZasXZce'

END
";
            // A zero-row insert passes every EXISTS check but can still be refused by the station
            // check. If not refused, it reaches the single spTZM_ZapiszZmiane call after the
            // cursor is deallocated.
            return dBStoredObject;
        }
    }
}
