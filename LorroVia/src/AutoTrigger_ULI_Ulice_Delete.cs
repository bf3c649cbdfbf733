/*
 * Builds the stored-object definition of an INSTEAD OF DELETE trigger on ULI_Ulice, so streets are
 * removed only by the trigger's own DELETE near its end. For callers whose APP_NAME() is not
 * S4HSerwis, S4HSerwisApp or SQLRemoting, it first applies the head-office rule and the ADR_Adresy
 * reference check, then writes one spLOG_ZapiszAuto entry per deleted street. Those three
 * applications skip the checks and the logging and go straight to the delete. After the delete,
 * spTZM_ZapiszZmiane is called once with the table name.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_ULI_Ulice_Delete
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_ULI_Ulice_Delete";
t._Typ = DBStoredObjectTypes.TR;

// The workstation is the STA_Stanowiska row for HOST_NAME() with the latest activity; if there is
// none, @runCzyCentrala stays 1 and @runOPRID and @runSTAID stay NULL, so the head-office check
// passes and log entries get NULL operator and station. Without a TAM_TabeleMetadane row,
// @runCzyWysylkaDwukierunkowa stays 1 and the check also passes. If any deleted street is still
// referenced by ADR_Adresy, an error is raised and the transaction is rolled back, so no street in
// the statement is deleted. Each log entry passes @LOG_LOTID 3 and @LOG_LOPID 1, with the street
// ID as key and its ULI_Nazwa in the text.
t._Text = @"
CREATE TRIGGER AutoTrigger_ULI_Ulice_Delete
ON ULI_Ulice
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ULI_Ulice'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ULI_Ulice'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'ULI_Ulice' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ADR_Adresy_ULI_Ulice ADR_Adresy.ADR_ULIID -> ULI_ID
    IF EXISTS (SELECT x.ADR_ULIID FROM ADR_Adresy x JOIN DELETED d ON x.ADR_ULIID = d.ULI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ULI' AND KMR_TabelaID IN 
            (SELECT x.ADR_ULIID FROM ADR_Adresy x JOIN DELETED d ON x.ADR_ULIID = d.ULI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ADR_Adresy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ULI_ID, ULI_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ULI_Ulice',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ULI_Ulice WHERE ULI_ID IN (SELECT d.ULI_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ULI_Ulice'

END
";

return t; }
}
}
