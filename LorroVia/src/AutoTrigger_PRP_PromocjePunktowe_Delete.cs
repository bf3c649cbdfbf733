/*
 * Supplies the text of an INSTEAD OF DELETE trigger for PRP_PromocjePunktowe as a DBStoredObject.
 * Logging walks DELETED with a cursor and records each row's PRP_ID as the key and PRP_Nazwa in
 * the text. All rows are then removed together by one set-based DELETE that matches on PRP_ID.
 */
namespace LorroVia
{
	/// <summary>
	/// INSTEAD OF DELETE trigger on PRP_PromocjePunktowe. Outside head office it refuses the
	/// delete, otherwise it logs each row and performs the delete itself.
	/// </summary>
	public class AutoTrigger_PRP_PromocjePunktowe_Delete
	{
		/// <summary>
		/// The bypass names in this text are ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting, not
		/// the S4HSerwis names used by the other triggers here. So S4HSerwis connections go through
		/// the head-office check and the logging on this table.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			// A new object is created on every call.
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			// Must match the name in the CREATE TRIGGER text.
			DBStoredObject._Name = "AutoTrigger_PRP_PromocjePunktowe_Delete";
			// In the text, a refused delete returns before any log entry is written, and ROLLBACK
			// TRAN undoes the caller's whole transaction. A trigger fires once per statement, so a
			// DELETE that matches no rows still reaches spTZM_ZapiszZmiane.
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// ZmianaIstotnychPol starts at 1 here because every delete counts as a change. Log
			// type 3 is used for deletes, where RSS updates use 1. The final DELETE and the
			// spTZM_ZapiszZmiane call run for every caller, including the service names.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PRP_PromocjePunktowe_Delete
ON PRP_PromocjePunktowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRP_PromocjePunktowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRP_PromocjePunktowe'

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
    WHERE TAM_TabelaNazwa = 'PRP_PromocjePunktowe' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PRP_ID, PRP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'PRP_PromocjePunktowe',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PRP_PromocjePunktowe WHERE PRP_ID IN (SELECT d.PRP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PRP_PromocjePunktowe'

END
";
			// Returns the object; no SQL is executed here.
			return DBStoredObject;
		}
	}
}
