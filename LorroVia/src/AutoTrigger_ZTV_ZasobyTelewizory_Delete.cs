/*
 * Produces an INSTEAD OF DELETE trigger for ZTV_ZasobyTelewizory that checks the workstation and
 * table flags the same way as the other delete triggers. It also writes one spLOG_ZapiszAuto entry
 * per deleted row before removing the rows and calling spTZM_ZapiszZmiane. Logging comes after the
 * check, so a rejected delete leaves no log entries.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ZTV_ZasobyTelewizory. Sessions whose APP_NAME is
    /// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip both the branch check and the per-row
    /// log, but still delete and record the change.
    /// </summary>
    public class AutoTrigger_ZTV_ZasobyTelewizory_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oObj = new DBStoredObject();
            oObj._Name = "AutoTrigger_ZTV_ZasobyTelewizory_Delete";
            oObj._Typ = DBStoredObjectTypes.TR;
            // The cursor walks DELETED one row at a time, passing ZTV_ID as @LOG_Klucz and the
            // workstation's @runOPRID and @runSTAID, which stay NULL if no workstation matched.
            // Example: deleting a row named Sala builds 'Usunieto [Sala] z tabeli
            // [ZTV_ZasobyTelewizory]'. A NULL ZTV_Nazwa makes @strZapis NULL under the default
            // CONCAT_NULL_YIELDS_NULL setting.
            oObj._Text = @"
CREATE TRIGGER AutoTrigger_ZTV_ZasobyTelewizory_Delete
ON ZTV_ZasobyTelewizory
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZTV_ZasobyTelewizory'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZTV_ZasobyTelewizory'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'ZTV_ZasobyTelewizory' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZTV_ID, ZTV_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'ZTV_ZasobyTelewizory',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZTV_ZasobyTelewizory WHERE ZTV_ID IN (SELECT d.ZTV_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZTV_ZasobyTelewizory'

END
";

            return oObj;
        }
    }
}
