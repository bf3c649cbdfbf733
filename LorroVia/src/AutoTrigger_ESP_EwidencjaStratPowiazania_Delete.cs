/*
 * Supplies the TR stored object for an INSTEAD OF DELETE trigger on ESP_EwidencjaStratPowiazania.
 * For ordinary sessions, the trigger first applies the headquarters rule from the STA and TAM
 * lookups, and a failure rejects the whole delete with severity 16 and a rollback. It then walks
 * DELETED with a cursor and writes one spLOG_ZapiszAuto entry per row, built from ESP_Nazwa and
 * keyed by ESP_ID. Only after that does it delete the rows by ESP_ID and call spTZM_ZapiszZmiane
 * once for the statement.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ESP_EwidencjaStratPowiazania_Delete
    {
        /// <summary>
        /// Each call returns a new DBStoredObject with only its name, type and trigger text set.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ESP_EwidencjaStratPowiazania_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Callers named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting bypass both the
            // headquarters check and the logging, but still perform the delete. If no workstation
            // row matches, @runOPRID and @runSTAID stay null in the log call. Deleting here fires
            // the AFTER DELETE trigger, which queues the IDs for synchronisation.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ESP_EwidencjaStratPowiazania_Delete
ON ESP_EwidencjaStratPowiazania
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ESP_EwidencjaStratPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ESP_EwidencjaStratPowiazania'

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
    WHERE TAM_TabelaNazwa = 'ESP_EwidencjaStratPowiazania' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ESP_ID, ESP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ESP_EwidencjaStratPowiazania',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ESP_EwidencjaStratPowiazania WHERE ESP_ID IN (SELECT d.ESP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ESP_EwidencjaStratPowiazania'

END
";
            return dbObj;
        }
    }
}
