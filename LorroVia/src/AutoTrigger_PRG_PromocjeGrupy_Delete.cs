/*
 * Builds and returns the DBStoredObject for an INSTEAD OF DELETE trigger on PRG_PromocjeGrupy. The
 * trigger can refuse the delete, with an error and a rollback, based on the calling workstation
 * and the table's metadata. Otherwise it writes one log entry per deleted row, deletes the rows
 * itself and records the change with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia 
{
	public class AutoTrigger_PRG_PromocjeGrupy_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbso = new DBStoredObject();
			// Same name as the trigger created in _Text.
			dbso._Name = "AutoTrigger_PRG_PromocjeGrupy_Delete";
			// When APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger skips both
			// the central-only check and the log, but it still deletes the rows and records the
			// change.
			dbso._Typ = DBStoredObjectTypes.TR;
			// The trigger replaces the DELETE, so the rows are removed only by its closing DELETE
			// by PRG_ID from DELETED. If no STA_Stanowiska row matches HOST_NAME(),
			// @runCzyCentrala stays 1. If TAM_TabeleMetadane has no row for the table, two-way
			// sending stays 1. In either case the delete goes through. Example: a non-central
			// station, a one-way table, deletable flag 0, sending on and last activity yesterday.
			// Yesterday is before now plus 11 months, so RAISERROR and ROLLBACK end the delete.
			// Each log entry uses LOTID 3, has PRG_ID as its key and puts PRG_Nazwa in the text.
			dbso._Text =
@"
CREATE TRIGGER AutoTrigger_PRG_PromocjeGrupy_Delete
ON PRG_PromocjeGrupy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRG_PromocjeGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRG_PromocjeGrupy'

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
    WHERE TAM_TabelaNazwa = 'PRG_PromocjeGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PRG_ID, PRG_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'PRG_PromocjeGrupy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PRG_PromocjeGrupy WHERE PRG_ID IN (SELECT d.PRG_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PRG_PromocjeGrupy'

END
";
			
			return dbso;
		}
	}
}
