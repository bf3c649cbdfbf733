/*
 * Builds the INSTEAD OF DELETE trigger for UDM_UslugiDodatkoweMiedzynarodoweOpisy. For callers
 * other than ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting, it finds the workstation by
 * HOST_NAME() and reads the table's TAM_TabeleMetadane flags. It rolls back the statement when a
 * non-head-office workstation deletes from a table marked one-way, deletable and sent. Otherwise
 * it logs each deleted row through spLOG_ZapiszAuto. Service callers skip both the check and the
 * logging. Rows are then deleted by UDM_ID, and the change is recorded once per statement through
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Delete";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            // @runCzyBylaZmianaIstotnychPol starts at 1 because every delete counts as a change.
            // If no STA_Stanowiska row matches the host, @runCzyCentrala keeps its default of 1
            // and the delete is allowed. If no metadata row exists, the default two-way flag of 1
            // also lets it through. The log text is built from each row's UDM_Nazwa and keyed by
            // UDM_ID. The final DELETE against the same table does not fire this INSTEAD OF
            // trigger again.
            triggerobject._Text =
 @"
CREATE TRIGGER AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Delete
ON UDM_UslugiDodatkoweMiedzynarodoweOpisy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'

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
    WHERE TAM_TabelaNazwa = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT UDM_ID, UDM_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM UDM_UslugiDodatkoweMiedzynarodoweOpisy WHERE UDM_ID IN (SELECT d.UDM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'

END
";
            // The method only fills the name, type and text fields; it does not run the SQL.
            return triggerobject;
        }
    }
}
