/*
 * Produces the SQL text of an INSTEAD OF DELETE trigger for ZHO_ZasobyHandloweOpisy, so the
 * client's DELETE is replaced by the trigger's own. For ordinary connections, it reads the
 * workstation for HOST_NAME() and the table's metadata, and may refuse the whole delete at a
 * branch site. It then writes one log entry per DELETED row through spLOG_ZapiszAuto. Last, it
 * deletes all DELETED keys in one statement and calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ZHO_ZasobyHandloweOpisy. It can refuse the delete
    /// at branch sites, logs each deleted row, and then performs the delete itself.
    /// </summary>
    public class AutoTrigger_ZHO_ZasobyHandloweOpisy_Delete
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call, carrying the trigger name, its type and the
        /// script. The trigger takes effect only once a caller runs _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZHO_ZasobyHandloweOpisy_Delete";
            // @runCzyBylaZmianaIstotnychPol starts at 1 here, because a delete has no columns to
            // compare, so the refusal depends only on the site, activity and metadata flags. A
            // host with no STA_Stanowiska row keeps @runCzyCentrala at 1 and is never refused, and
            // the same holds for a table with no TAM row, whose two-way flag stays 1. A refusal
            // rolls back before any log entry is written. Each entry uses ZHO_ID as its key, so a
            // row named X logs 'Usunieto [X] z tabeli [ZHO_ZasobyHandloweOpisy]'.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Connections whose APP_NAME is one of the three service names skip both the branch
            // check and the logging. Only the DELETE and spTZM_ZapiszZmiane always run.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZHO_ZasobyHandloweOpisy_Delete
ON ZHO_ZasobyHandloweOpisy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHO_ZasobyHandloweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHO_ZasobyHandloweOpisy'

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
    WHERE TAM_TabelaNazwa = 'ZHO_ZasobyHandloweOpisy' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZHO_ID, ZHO_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZHO_ZasobyHandloweOpisy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZHO_ZasobyHandloweOpisy WHERE ZHO_ID IN (SELECT d.ZHO_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZHO_ZasobyHandloweOpisy'

END
";
            return dbObj;
        }
    }
}
