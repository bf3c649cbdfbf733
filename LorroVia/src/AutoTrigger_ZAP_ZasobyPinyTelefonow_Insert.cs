/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZAP_ZasobyPinyTelefonow and returns it
 * as a DBStoredObject holding a name, a type and the T-SQL text. When the trigger runs, it first
 * validates the inserted rows, except for three named service connections. It then refuses the
 * write on a branch station when the TAM metadata marks the table as sent one way. After that it
 * inserts each row through a cursor, keeping a positive ID or taking a new one from
 * spPodajIDDlaTabeli. It calls spTZM_ZapiszZmiane once at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for ZAP_ZasobyPinyTelefonow. ZASID, Pin,
    /// NumerTelefonuWCentrali and NumerMiejsca must not be NULL, and ZASID must exist in
    /// ZAS_Zasoby. Empty strings are not rejected here, unlike in the ZEN trigger.
    /// </summary>
    public class AutoTrigger_ZAP_ZasobyPinyTelefonow_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Each call creates a new object, so changing a returned object never affects a later
            // call.
            DBStoredObject dBStoredObject = new DBStoredObject();
            // This string and the name after CREATE TRIGGER in the text are the same; renaming one
            // without the other makes them differ.
            dBStoredObject._Name = "AutoTrigger_ZAP_ZasobyPinyTelefonow_Insert";
            // TR is the same type value the other trigger builders in this namespace set.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only the five listed columns reach the table; when a column is added to ZAP it must
            // be added to both the column list and the SELECT list.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZAP_ZasobyPinyTelefonow_Insert
ON ZAP_ZasobyPinyTelefonow
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAP_ZasobyPinyTelefonow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAP_ZasobyPinyTelefonow'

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
    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i, ZAP_ZasobyPinyTelefonow x WHERE i.ZAP_ID = x.ZAP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> Zasób.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_Pin IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Pin dla klienta.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_NumerTelefonuWCentrali IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer telefonu w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAP_ID FROM INSERTED i WHERE i.ZAP_NumerMiejsca IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer miejsca.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAP_ZASID FROM INSERTED i 
        WHERE ZAP_ZASID IS NOT NULL AND ZAP_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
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
    WHERE TAM_TabelaNazwa = 'ZAP_ZasobyPinyTelefonow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZAP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZAP_ID FROM #ZAP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZAP_ZasobyPinyTelefonow', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZAP_ZasobyPinyTelefonow with (ROWLOCK) (
       ZAP_ID, 
       ZAP_ZASID, 
       ZAP_Pin, 
       ZAP_NumerTelefonuWCentrali, 
       ZAP_NumerMiejsca ) 
    SELECT
       @ustalony_id, 
       ZAP_ZASID, 
       ZAP_Pin, 
       ZAP_NumerTelefonuWCentrali, 
       ZAP_NumerMiejsca 
    FROM #ZAP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZAP_ZasobyPinyTelefonow'

END
";
            // Returning the object only hands back its definition; building it does not touch the
            // database.
            return dBStoredObject;
        }
    }
}
