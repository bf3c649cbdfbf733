/*
 * Produces a DBStoredObject of type TR whose text creates an INSTEAD OF DELETE trigger on
 * PNN_PromocjeNazwy. Because the trigger replaces the delete, rows disappear only through its own
 * DELETE near the end, after the station check and per-row logging. If the check fails, ROLLBACK
 * and RETURN leave the table as it was. Sessions whose APP_NAME is one of the three listed names
 * skip the check and the logging, but still delete and record the change through
 * spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using TortaDor;

namespace LorroVia
{
/// <summary>
/// Holds no state; it only exposes the factory method below.
/// </summary>
public class AutoTrigger_PNN_PromocjeNazwy_Delete
{
	/// <summary>
	/// Returns a new, unsaved description on each call. The name assigned below has to match the
	/// one in the CREATE TRIGGER text.
	/// </summary>
	public static DBStoredObject CreateStoredObject()
	{
		DBStoredObject tr = new DBStoredObject();
		tr._Name = "AutoTrigger_PNN_PromocjeNazwy_Delete";
		tr._Typ = DBStoredObjectTypes.TR;
		// @runCzyBylaZmianaIstotnychPol starts at 1, so any delete counts as a significant change.
		// If no STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala keeps its preset 1 and the
		// delete is not blocked. When several stations match, the one with the latest activity
		// supplies the flags and IDs. Blocking requires every condition in the IF to hold at once.
		tr._Text = @"
CREATE TRIGGER AutoTrigger_PNN_PromocjeNazwy_Delete
ON PNN_PromocjeNazwy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PNN_PromocjeNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PNN_PromocjeNazwy'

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
    WHERE TAM_TabelaNazwa = 'PNN_PromocjeNazwy' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PNN_ID, PNN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'PNN_PromocjeNazwy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PNN_PromocjeNazwy WHERE PNN_ID IN (SELECT d.PNN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PNN_PromocjeNazwy'

END
";
		return tr;
	}
}
}
