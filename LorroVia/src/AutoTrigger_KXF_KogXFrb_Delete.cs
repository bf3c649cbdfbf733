/*
 * Builds a DBStoredObject of type TR with the SQL text of an INSTEAD OF DELETE trigger on
 * KXF_KogXFrb, named the same as in its CREATE TRIGGER statement. Because the trigger replaces the
 * delete, it must reissue the DELETE itself for the rows in DELETED, then calls spTZM_ZapiszZmiane
 * with the table name. Before that, callers whose APP_NAME() is not one of three listed names are
 * checked against station and table metadata and may be refused.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_KXF_KogXFrb_Delete {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_KXF_KogXFrb_Delete";
			retVal._Typ = DBStoredObjectTypes.TR;
			// A refusal needs every flag to line up: the newest STA_Stanowiska row for HOST_NAME()
			// must have VSSP_CzyCentrala = 0, and the TAM_TabeleMetadane row for this table must
			// have TAM_CzyWysylkaDwukierunkowa = 0, TAM_CzyTabelaNieusuwalna = 0 and
			// TAM_CzyWysylacDane = 1. If no station row matches, @runCzyCentrala keeps its default
			// 1 and @runDataAktywnosci stays NULL, so the check fails and the delete goes ahead. A
			// missing metadata row likewise leaves TAM_CzyWysylkaDwukierunkowa's variable at 1. On
			// refusal, RAISERROR severity 16 is followed by ROLLBACK TRAN and RETURN, so neither
			// the DELETE nor spTZM_ZapiszZmiane runs.
			retVal._Text = ("\r\nCREATE TRIGGER AutoTrigger_KXF_KogXFrb_Delete\r\nON KXF_KogXFrb\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = \'\'\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = \'KXF_KogXFrb\'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = \'KXF_KogXFrb\'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> \'S4HSerwis\' AND @AppName <> \'S4HSerwisApp\' AND @AppName <> \'SQLRemoting\') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = \'KXF_KogXFrb\' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + \' można zmieniać tylko w centrali.\'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM KXF_KogXFrb WHERE KXF_ID IN (SELECT d.KXF_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane \'KXF_KogXFrb\'\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
