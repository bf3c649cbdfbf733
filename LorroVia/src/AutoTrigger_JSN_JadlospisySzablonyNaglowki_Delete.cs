/*
 * Produces the stored-object description for an INSTEAD OF DELETE trigger on
 * JSN_JadlospisySzablonyNaglowki. The static method fills a new DBStoredObject with a name, the
 * type TR and the full CREATE TRIGGER text, then returns it. Because the trigger replaces the
 * delete, rows are removed only by the trigger's own final DELETE. That DELETE runs after the
 * checks and logging, and a call to spTZM_ZapiszZmiane follows it.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete
	{	
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			// The name matches the trigger name written inside the CREATE TRIGGER text below.
			retValue._Name = "AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete";
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// For callers other than the three service application names, the trigger finds the
			// workstation by HOST_NAME(), taking the most recently active one, and reads the
			// table's TAM_TabeleMetadane flags. It refuses the delete with severity 16 and a
			// rollback when all of these hold: the station is not central, two-way sending and the
			// undeletable flag are both off, data sending is on, and the activity date is earlier
			// than eleven months from now. It also refuses when any JSL_JadlospisySzablonyLinijki
			// row still references a deleted JSN_ID.
			retValue._Text = "\r\nCREATE TRIGGER AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete\r\nON JSN_JadlospisySzablonyNaglowki\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'JSN_JadlospisySzablonyNaglowki'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'JSN_JadlospisySzablonyNaglowki'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'JSN_JadlospisySzablonyNaglowki' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\n    -- FK_JSL_JadlospisySzablonyLinijki_JSN_JadlospisySzablonyNaglowki JSL_JadlospisySzablonyLinijki.JSL_JSNID -> JSN_ID\r\n    IF EXISTS (SELECT x.JSL_JSNID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_JSNID = d.JSN_ID)\r\n    BEGIN\r\n        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JSN' AND KMR_TabelaID IN \r\n            (SELECT x.JSL_JSNID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_JSNID = d.JSN_ID)\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą JSL_JadlospisySzablonyLinijki' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\nEND \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    DECLARE @id bigint, @kolumna nvarchar(100) \r\n    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT JSN_ID, JSN_Nazwa FROM DELETED \r\n    OPEN Usuniete \r\n    WHILE 1=1\r\n    BEGIN\r\n        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n        IF @@FETCH_STATUS <> 0\r\n            BREAK\r\n\r\n        DECLARE @strZapis NVARCHAR(1000)\r\n        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'\r\n        EXEC dbo.spLOG_ZapiszAuto\r\n            @LOG_OPRID = @runOPRID,\r\n            @LOG_LOTID = 3,\r\n            @LOG_LOPID = 1,\r\n            @LOG_STAID = @runSTAID,\r\n            @LOG_Klucz = @id,\r\n            @LOG_Tabela = 'JSN_JadlospisySzablonyNaglowki',\r\n            @LOG_Zapis = @strZapis\r\n    END\r\nEND \r\n\r\nDELETE FROM JSN_JadlospisySzablonyNaglowki WHERE JSN_ID IN (SELECT d.JSN_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'JSN_JadlospisySzablonyNaglowki'\r\n\r\nEND\r\n";		
			return retValue;			
		}
	}
}
