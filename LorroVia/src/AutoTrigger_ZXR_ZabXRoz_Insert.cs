/*
 * Produces the definition of an INSTEAD OF INSERT trigger on ZXR_ZabXRoz and returns it as a
 * DBStoredObject holding the name, type and SQL text. Outside the service applications, the SQL
 * rejects the whole statement on a duplicate ZXR_ID, a null ZXR_ZABID or ZXR_ROZID, or a link to a
 * missing ZAB_Zabiegi or ROZ_RodzajeZasobow row. It then checks whether the branch may change the
 * table. Because the trigger replaces the insert, rows reach the table only through its own
 * per-row INSERT, which writes just ZXR_ID, ZXR_ZABID and ZXR_ROZID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory method and keeps no state between calls.
    /// </summary>
    public class AutoTrigger_ZXR_ZabXRoz_Insert
    {
        /// <summary>
        /// Builds a new object from constant strings on each call, so every call gives equal
        /// content and no caller sees another's changes. Nothing is executed here: the trigger
        /// exists only once a caller runs _Text against the database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            // Same string as the trigger name in the CREATE TRIGGER statement, so renaming one
            // without the other leaves them out of step.
            storedObject._Name = "AutoTrigger_ZXR_ZabXRoz_Insert";
            // Same type value as the other trigger objects in this namespace. In the text below,
            // the five rejection checks run in a fixed order, so a statement with both a duplicate
            // ID and a null ZXR_ZABID reports only the duplicate. Each check pairs RAISERROR at
            // severity 16 with ROLLBACK TRAN and RETURN, so the whole transaction is undone, not
            // only this insert.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The checks are skipped for the named service applications, but ID assignment and
            // spTZM_ZapiszZmiane always run. The branch block happens only when the workstation
            // found for HOST_NAME is not head office, the table metadata has one-way sending, is
            // deletable and sending is on, and the last activity is before now plus 11 months. The
            // defaults of 1 for head office and 1 for two-way sending mean that, with no
            // workstation or metadata row, nothing is blocked. Each row is matched back by its
            // number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXR_ZabXRoz_Insert
ON ZXR_ZabXRoz
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXR_ZabXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXR_ZabXRoz'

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
    IF EXISTS (SELECT i.ZXR_ID FROM INSERTED i, ZXR_ZabXRoz x WHERE i.ZXR_ID = x.ZXR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXR_ID FROM INSERTED i WHERE i.ZXR_ZABID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ZXR_ZABID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXR_ID FROM INSERTED i WHERE i.ZXR_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj zasobu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXR_ZABID FROM INSERTED i 
        WHERE ZXR_ZABID IS NOT NULL AND ZXR_ZABID NOT IN (SELECT ZAB_ID FROM ZAB_Zabiegi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAB_Zabiegi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXR_ROZID FROM INSERTED i 
        WHERE ZXR_ROZID IS NOT NULL AND ZXR_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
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
    WHERE TAM_TabelaNazwa = 'ZXR_ZabXRoz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXR_ID FROM #ZXR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZXR_ZabXRoz', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZXR_ZabXRoz with (ROWLOCK) (
       ZXR_ID, 
       ZXR_ZABID, 
       ZXR_ROZID ) 
    SELECT
       @ustalony_id, 
       ZXR_ZABID, 
       ZXR_ROZID 
    FROM #ZXR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZXR_ZabXRoz'

END
";


            // In the text, a row whose ZXR_ID is null, 0 or negative gets an ID from
            // spPodajIDDlaTabeli, while a row sent with 57 is stored as 57. Outside the service
            // applications, a 57 already in the table is rejected before any row is written.
            return storedObject;
        }
    }
}
