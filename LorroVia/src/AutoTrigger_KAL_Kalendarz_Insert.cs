/*
 * Returns the stored-object description of an INSTEAD OF INSERT trigger on KAL_Kalendarz. The
 * single static method builds a new DBStoredObject, sets its name, type TR and CREATE TRIGGER
 * text, and hands it back, with no shared state. Inside the trigger, non-service inserts are
 * checked first. Then every row from INSERTED is copied into a temporary table and inserted one at
 * a time, and spTZM_ZapiszZmiane is called once at the end.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_KAL_Kalendarz_Insert
	{	
		/// <summary>
		/// Each call builds a fresh object, so no instance is shared between calls.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			retValue._Name = "AutoTrigger_KAL_Kalendarz_Insert";
			// Before any lookup, the trigger refuses the whole insert if any incoming KAL_ID
			// already exists in KAL_Kalendarz or any KAL_Data is null, raising severity 16 and
			// rolling back. A null KAL_ID never trips the duplicate check, because equality with
			// NULL is not true.
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Inserts from S4HSerwis, S4HSerwisApp and SQLRemoting skip every check. A row whose
			// KAL_ID is null or at most 0 gets a new ID from spPodajIDDlaTabeli. Each row is
			// matched back by its number in a numbered copy of INSERTED, so it is inserted once,
			// under its own ID. The head-office block only applies when the workstation lookup
			// finds a non-central station and the table metadata turns off two-way sending. If
			// HOST_NAME() matches no station, @runCzyCentrala stays 1 and nothing is blocked.
			retValue._Text = "\r\nCREATE TRIGGER AutoTrigger_KAL_Kalendarz_Insert\r\nON KAL_Kalendarz\r\nINSTEAD OF INSERT\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'KAL_Kalendarz'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'KAL_Kalendarz'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime\r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    IF EXISTS (SELECT i.KAL_ID FROM INSERTED i, KAL_Kalendarz x WHERE i.KAL_ID = x.KAL_ID)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.KAL_ID FROM INSERTED i WHERE i.KAL_Data IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KAL_Data.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n\r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'KAL_Kalendarz' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\n\r\nDECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT \r\nSELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KAL_Dodane FROM INSERTED \r\nDECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KAL_ID FROM #KAL_Dodane \r\nOPEN Dodane\r\n\r\nWHILE 1=1\r\nBEGIN\r\n    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id\r\n    IF @@FETCH_STATUS <> 0\r\n        BREAK\r\n\r\n    SET @ustalony_id = NULL\r\n    IF ISNULL(@id,0) <= 0\r\n    BEGIN\r\n        EXEC spPodajIDDlaTabeli 'KAL_Kalendarz', @ustalony_id OUTPUT \r\n    END\r\n    ELSE\r\n    BEGIN\r\n        SET @ustalony_id = @id\r\n    END\r\n\r\n    INSERT INTO KAL_Kalendarz with (ROWLOCK) (\r\n       KAL_ID, \r\n       KAL_Data, \r\n       KAL_CzySwieto ) \r\n    SELECT\r\n       @ustalony_id, \r\n       KAL_Data, \r\n       KAL_CzySwieto \r\n    FROM #KAL_Dodane \r\n    WHERE NrWiersza_Dodane = @nr_wiersza\r\n\r\n    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n    BEGIN\r\n        DECLARE @strObiekt NVARCHAR(100)\r\n        set @strObiekt = ''\r\n    END\r\nEND\r\n\r\nCLOSE Dodane\r\nDEALLOCATE Dodane\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'KAL_Kalendarz'\r\n\r\nEND\r\n";		
			// The trigger's INSERT names only KAL_ID, KAL_Data and KAL_CzySwieto, so any other
			// KAL_Kalendarz column is left to its default. For example, if INSERTED holds two rows
			// with KAL_ID 0 and 42, the first gets an ID from spPodajIDDlaTabeli and the second
			// keeps 42. The #KAL_Dodane temporary table exists only for the trigger's run.
			return retValue;			
		}
	}
}
