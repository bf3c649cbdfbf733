/*
 * Builds the definition of an INSTEAD OF DELETE trigger on LOW_LokaleWyposazenie. For callers
 * outside the three service names, it first finds the most recently active STA_Stanowiska row for
 * the connecting host, joined to VSSP_WidokStanowiskSprzedazy, and reads the table's flags from
 * TAM_TabeleMetadane. Depending on those values it may reject the delete. It then writes one log
 * entry per deleted row through spLOG_ZapiszAuto. Finally it deletes the rows by LOW_ID and calls
 * spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_LOW_LokaleWyposazenie_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Rejection needs all of these: VSSP_CzyCentrala 0, TAM_CzyWysylkaDwukierunkowa 0,
            // TAM_CzyTabelaNieusuwalna 0, TAM_CzyWysylacDane 1, and a last activity before now
            // plus eleven months. @runCzyBylaZmianaIstotnychPol is always 1 here. Example: a
            // workstation last active yesterday, with VSSP_CzyCentrala 0 and a TAM row of 0, 0, 1,
            // raises 'LOW_LokaleWyposazenie można zmieniać tylko w centrali.' at severity 16 and
            // rolls back the transaction. With no TAM row, the default two-way value of 1 lets the
            // delete through.
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_LOW_LokaleWyposazenie_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // The log text concatenates LOW_Nazwa, so a null name yields a null entry. Logging and
            // the head-office check are skipped for the ZALTARENSerwis, ZALTARENSerwisApp and
            // SQLRemoting app names. The real DELETE must remain, or nothing is removed. The
            // workstation lookup uses HOST_NAME(), so an unknown host leaves @runCzyCentrala at 1
            // and allows the delete.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_LOW_LokaleWyposazenie_Delete
ON LOW_LokaleWyposazenie
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LOW_LokaleWyposazenie'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LOW_LokaleWyposazenie'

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
    WHERE TAM_TabelaNazwa = 'LOW_LokaleWyposazenie' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT LOW_ID, LOW_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'LOW_LokaleWyposazenie',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM LOW_LokaleWyposazenie WHERE LOW_ID IN (SELECT d.LOW_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'LOW_LokaleWyposazenie'

END
";
            // Log entries are written before the DELETE. @runOPRID and @runSTAID are passed as
            // NULL when no workstation matched the host.
            return obj;
        }
    }
}
