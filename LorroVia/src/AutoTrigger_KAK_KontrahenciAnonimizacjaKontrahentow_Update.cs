/*
 * Supplies the stored-object description of an INSTEAD OF UPDATE trigger on
 * KAK_KontrahenciAnonimizacjaKontrahentow. The method fills a new DBStoredObject with the trigger
 * name, type TR and CREATE TRIGGER text and returns it. The trigger validates the update and then
 * re-applies each row from INSERTED itself with a cursor. Finally it calls spTZM_ZapiszZmiane for
 * the table.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update
	{	
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			retValue._Name = "AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update";
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// For callers other than the three service application names, changing KAK_ID is
			// refused, as is any INSERTED row with a null KAK_KONID or KAK_UIDBazy. Each refusal
			// raises severity 16 and rolls back. Only after these checks are the workstation,
			// matched by HOST_NAME() with the latest activity first, and the table's
			// TAM_TabeleMetadane flags read, so a refused update never reaches those lookups.
			retValue._Text = "\r\nCREATE TRIGGER AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update\r\nON KAK_KontrahenciAnonimizacjaKontrahentow\r\nINSTEAD OF UPDATE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'KAK_KontrahenciAnonimizacjaKontrahentow'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'KAK_KontrahenciAnonimizacjaKontrahentow'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 0\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    IF UPDATE (KAK_ID)\r\n    BEGIN\r\n        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' \r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.KAK_ID FROM INSERTED i WHERE i.KAK_KONID IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.KAK_ID FROM INSERTED i WHERE i.KAK_UIDBazy IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n\r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane with (NOLOCK)\r\n    WHERE TAM_TabelaNazwa = 'KAK_KontrahenciAnonimizacjaKontrahentow' \r\n\r\nEND \r\n\r\nDECLARE \r\n    @KAK_ID int, \r\n    @KAK_KONID int, \r\n    @KAK_UIDBazy nvarchar(50) \r\n\r\nDECLARE \r\n    @KAK_ID_old int, \r\n    @KAK_KONID_old int, \r\n    @KAK_UIDBazy_old nvarchar(50) \r\n\r\nDECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n    KAK_ID, \r\n    KAK_KONID, \r\n    KAK_UIDBazy FROM INSERTED \r\nOPEN Zmienione\r\n\r\nWHILE 1=1\r\nBEGIN\r\n    FETCH NEXT FROM Zmienione INTO \r\n       @KAK_ID, \r\n       @KAK_KONID, \r\n       @KAK_UIDBazy \r\n    IF @@FETCH_STATUS <> 0\r\n        BREAK\r\n\r\n    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n    BEGIN\r\n\r\n        SELECT\r\n            @KAK_ID_old = KAK_ID , \r\n            @KAK_KONID_old = KAK_KONID , \r\n            @KAK_UIDBazy_old = KAK_UIDBazy  \r\n        FROM KAK_KontrahenciAnonimizacjaKontrahentow\r\n        WHERE KAK_ID = @KAK_ID\r\n\r\n        if (\r\n            @KAK_ID <> @KAK_ID_old or \r\n            @KAK_KONID <> @KAK_KONID_old or \r\n            @KAK_UIDBazy <> @KAK_UIDBazy_old \r\n        )\r\n        BEGIN \r\n            set @runCzyBylaZmianaIstotnychPol = 1 \r\n        END \r\n\r\n        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n        BEGIN \r\n            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n            RAISERROR(@Komunikat, 16, 1)\r\n            ROLLBACK TRAN\r\n            RETURN\r\n        END \r\n    END\r\n    UPDATE KAK_KontrahenciAnonimizacjaKontrahentow with (ROWLOCK) SET \r\n       KAK_ID = @KAK_ID, \r\n       KAK_KONID = @KAK_KONID, \r\n       KAK_UIDBazy = @KAK_UIDBazy \r\n    WHERE KAK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KAK_ID FROM DELETED) ELSE @KAK_ID END\r\n\r\nEND\r\n\r\nCLOSE Zmienione\r\nDEALLOCATE Zmienione\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'KAK_KontrahenciAnonimizacjaKontrahentow'\r\n\r\nEND\r\n";		
			return retValue;			
		}
	}
}
