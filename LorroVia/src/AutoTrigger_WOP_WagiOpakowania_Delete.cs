/*
 * Returns a TortaDor.DBStoredObject with the text of an INSTEAD OF DELETE trigger on
 * WOP_WagiOpakowania. Outside the three service application names, the trigger loads the station
 * and metadata flags and blocks the delete if the branch condition holds. It then writes one
 * spLOG_ZapiszAuto entry per deleted row from a cursor over DELETED. After that, for every caller,
 * it deletes the rows by WOP_ID and calls spTZM_ZapiszZmiane once.
 */
namespace LorroVia
{

	/// <summary>
	/// Only a static factory; no fields or instance state.
	/// </summary>
	public class AutoTrigger_WOP_WagiOpakowania_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			// Must match the trigger name in the CREATE TRIGGER line of _Text.
			dbObj._Name = "AutoTrigger_WOP_WagiOpakowania_Delete";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Here @runCzyBylaZmianaIstotnychPol is fixed at 1, so only the station flag, the
			// metadata flags and the activity date decide the block. Each log entry takes
			// @runOPRID and @runSTAID from the station lookup, so they stay NULL when no
			// STA_Stanowiska row matches HOST_NAME(). With the default CONCAT_NULL_YIELDS_NULL
			// setting, a NULL WOP_Nazwa makes @strZapis NULL.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_WOP_WagiOpakowania_Delete
ON WOP_WagiOpakowania
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WOP_WagiOpakowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WOP_WagiOpakowania'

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
    WHERE TAM_TabelaNazwa = 'WOP_WagiOpakowania' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT WOP_ID, WOP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'WOP_WagiOpakowania',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM WOP_WagiOpakowania WHERE WOP_ID IN (SELECT d.WOP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'WOP_WagiOpakowania'

END
";
			return (dbObj);
		}
	}
}
