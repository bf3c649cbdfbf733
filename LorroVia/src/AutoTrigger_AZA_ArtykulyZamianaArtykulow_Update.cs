/*
 * Produces the CREATE script for an INSTEAD OF UPDATE trigger on AZA_ArtykulyZamianaArtykulow,
 * packaged by CreateStoredObject as a TR-typed DBStoredObject. Because the trigger replaces the
 * update, the script must write every row itself. It validates the batch and loads workstation and
 * table-metadata flags. It then walks Inserted with a cursor, compares each row with its stored
 * values, may reject the change, and issues the real UPDATE. After the loop it calls
 * spTZM_ZapiszZmiane once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AZA_ArtykulyZamianaArtykulow_Update
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AZA_ArtykulyZamianaArtykulow_Update";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Unless APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the script rejects any
            // statement touching AZA_ID and any row with a NULL AZA_ARTIDUsuwany or
            // AZA_ARTIDZastepujacy. It then reads the flags. If no STA_Stanowiska row matches
            // HOST_NAME(), @runCzyCentrala keeps its default of 1, so the headquarters-only check
            // never fires. Service applications skip validation, flag loading and that per-row
            // check.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AZA_ArtykulyZamianaArtykulow_Update
ON AZA_ArtykulyZamianaArtykulow
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AZA_ArtykulyZamianaArtykulow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AZA_ArtykulyZamianaArtykulow'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (AZA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AZA_ID FROM INSERTED i WHERE i.AZA_ARTIDUsuwany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AZA_ID FROM INSERTED i WHERE i.AZA_ARTIDZastepujacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'AZA_ArtykulyZamianaArtykulow' 

END 

DECLARE 
    @AZA_ID int, 
    @AZA_ARTIDUsuwany int, 
    @AZA_ARTIDZastepujacy int 

DECLARE 
    @AZA_ID_old int, 
    @AZA_ARTIDUsuwany_old int, 
    @AZA_ARTIDZastepujacy_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AZA_ID, 
    AZA_ARTIDUsuwany, 
    AZA_ARTIDZastepujacy FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AZA_ID, 
       @AZA_ARTIDUsuwany, 
       @AZA_ARTIDZastepujacy 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AZA_ID_old = AZA_ID , 
            @AZA_ARTIDUsuwany_old = AZA_ARTIDUsuwany , 
            @AZA_ARTIDZastepujacy_old = AZA_ARTIDZastepujacy  
        FROM AZA_ArtykulyZamianaArtykulow
        WHERE AZA_ID = @AZA_ID

        if (
            @AZA_ID <> @AZA_ID_old or 
            @AZA_ARTIDUsuwany <> @AZA_ARTIDUsuwany_old or 
            @AZA_ARTIDZastepujacy <> @AZA_ARTIDZastepujacy_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE AZA_ArtykulyZamianaArtykulow with (ROWLOCK) SET 
       AZA_ID = @AZA_ID, 
       AZA_ARTIDUsuwany = @AZA_ARTIDUsuwany, 
       AZA_ARTIDZastepujacy = @AZA_ARTIDZastepujacy 
    WHERE AZA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AZA_ID FROM DELETED) ELSE @AZA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AZA_ArtykulyZamianaArtykulow'

END
";

            return storedObject;
        }
    }
}
