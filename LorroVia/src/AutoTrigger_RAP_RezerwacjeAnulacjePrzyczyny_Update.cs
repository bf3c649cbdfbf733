/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on RAP_RezerwacjeAnulacjePrzyczyny, so SQL
 * Server runs this body in place of the UPDATE and the table still holds the old values while it
 * runs. For applications other than ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting, the body
 * validates the changed rows and reads workstation and table-metadata flags. It may reject the
 * change outside head office and logs each row. For every caller a cursor then writes the rows one
 * by one, and spTZM_ZapiszZmiane runs once at the end.
 */
namespace LorroVia
{
    public class AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Update
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Update";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // For non-service callers, a changed RAP_ID, a NULL RAP_Nazwa in any row, or a name
            // with LEN below 1 when RAP_Nazwa is in the SET list each raise a severity 16 error
            // and roll back. LEN ignores trailing spaces, so a name of only spaces is refused too.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Update
ON RAP_RezerwacjeAnulacjePrzyczyny
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RAP_RezerwacjeAnulacjePrzyczyny'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RAP_RezerwacjeAnulacjePrzyczyny'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (RAP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAP_ID FROM INSERTED i WHERE i.RAP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RAP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RAP_ID FROM INSERTED i WHERE LEN(i.RAP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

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
    WHERE TAM_TabelaNazwa = 'RAP_RezerwacjeAnulacjePrzyczyny' 

END 

DECLARE 
    @RAP_ID int, 
    @RAP_Nazwa nvarchar(50) 

DECLARE 
    @RAP_ID_old int, 
    @RAP_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RAP_ID, 
    RAP_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RAP_ID, 
       @RAP_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RAP_ID_old = RAP_ID , 
            @RAP_Nazwa_old = RAP_Nazwa  
        FROM RAP_RezerwacjeAnulacjePrzyczyny
        WHERE RAP_ID = @RAP_ID

        if (
            @RAP_ID <> @RAP_ID_old or 
            @RAP_Nazwa <> @RAP_Nazwa_old 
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
    UPDATE RAP_RezerwacjeAnulacjePrzyczyny with (ROWLOCK) SET 
       RAP_ID = @RAP_ID, 
       RAP_Nazwa = @RAP_Nazwa 
    WHERE RAP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RAP_ID FROM DELETED) ELSE @RAP_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RAP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RAP_ID,
            @LOG_Tabela = 'RAP_RezerwacjeAnulacjePrzyczyny',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RAP_RezerwacjeAnulacjePrzyczyny'

END
";


            return dbObj;

        }
    }
}
