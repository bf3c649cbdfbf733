/*
 * Builds the DBStoredObject for an INSTEAD OF DELETE trigger on LGR_LokaleGrupy that guards,
 * cascades, logs and then performs the delete itself. For applications other than three listed
 * names, it reads station and table metadata to refuse deletes outside a central station, protects
 * LGR_ID 1 and refuses groups still referenced by LOK_Lokale. All callers then have dependent
 * PAR_Parametry rows removed. Non-listed callers also get one log entry per deleted group before
 * the rows are deleted and spTZM_ZapiszZmiane records the change.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LGR_LokaleGrupy_Delete {

        /// <summary>
        /// Returns a new object on each call with only _Name, _Typ and _Text set; _Name repeats the
        /// trigger name used in the CREATE TRIGGER statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LGR_LokaleGrupy_Delete";
			retVal._Typ = DBStoredObjectTypes.TR;
			// Order matters: every refusal runs ROLLBACK TRAN and RETURN before any data is
			// deleted, and the PAR_Parametry delete comes before the LGR delete because those rows
			// reference LGR_ID. The checks on LGR_ID 1 and on LOK_Lokale sit inside the APP_NAME()
			// block, so the three listed applications skip them. If a multi-row delete holds one
			// blocked group, the whole statement is rolled back. The cursor reads LGR_ID and
			// LGR_Nazwa from DELETED and calls spLOG_ZapiszAuto once per row. It passes the
			// operator and station IDs found earlier, which stay NULL when no STA_Stanowiska row
			// matches HOST_NAME().
			retVal._Text = ("\r\nCREATE TRIGGER AutoTrigger_LGR_LokaleGrupy_Delete\r\nON LGR_LokaleGrupy\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = \'\'\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = \'LGR_LokaleGrupy\'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = \'LGR_LokaleGrupy\'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> \'S4HSerwis\' AND @AppName <> \'S4HSerwisApp\' AND @AppName <> \'SQLRemoting\') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = \'LGR_LokaleGrupy\' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + \' można zmieniać tylko w centrali.\'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\n    IF EXISTS (SELECT d.LGR_ID FROM DELETED d WHERE LGR_ID = 1)\r\n    BEGIN\r\n        RAISERROR(\'Obiekt domyślny - nie można usunąć.\', 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    -- FK_LOK_Lokale_LGR_LokaleGrupy LOK_Lokale.LOK_LGRID -> LGR_ID\r\n    IF EXISTS (SELECT x.LOK_LGRID FROM LOK_Lokale x JOIN DELETED d ON x.LOK_LGRID = d.LGR_ID)\r\n    BEGIN\r\n        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = \'LGR\' AND KMR_TabelaID IN \r\n            (SELECT x.LOK_LGRID FROM LOK_Lokale x JOIN DELETED d ON x.LOK_LGRID = d.LGR_ID)\r\n        SET @Komunikat = \'Nie można usuwać \' + @NazwaTabeliDopelniacz + \' - powiązanie z tabelą LOK_Lokale\' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\nEND \r\n-- FK_CD_PAR_Parametry_LGR_LokaleGrupy PAR_Parametry.PAR_LGRID -> LGR_ID\r\nIF EXISTS (SELECT x.PAR_LGRID FROM PAR_Parametry x JOIN DELETED d ON x.PAR_LGRID = d.LGR_ID)\r\n    DELETE FROM PAR_Parametry WHERE PAR_LGRID IN (SELECT d.LGR_ID FROM DELETED d)\r\n\r\nIF(@AppName <> \'S4HSerwis\' AND @AppName <> \'S4HSerwisApp\' AND @AppName <> \'SQLRemoting\') \r\nBEGIN \r\n    DECLARE @id bigint, @kolumna nvarchar(100) \r\n    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT LGR_ID, LGR_Nazwa FROM DELETED \r\n    OPEN Usuniete \r\n    WHILE 1=1\r\n    BEGIN\r\n        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n        IF @@FETCH_STATUS <> 0\r\n            BREAK\r\n\r\n        DECLARE @strZapis NVARCHAR(1000)\r\n        SET @strZapis = \'Usunieto [\' +  @kolumna  + \'] z tabeli [\' + @NazwaTabeliMianownik + \']\'\r\n        EXEC dbo.spLOG_ZapiszAuto\r\n            @LOG_OPRID = @runOPRID,\r\n            @LOG_LOTID = 3,\r\n            @LOG_LOPID = 1,\r\n            @LOG_STAID = @runSTAID,\r\n            @LOG_Klucz = @id,\r\n            @LOG_Tabela = \'LGR_LokaleGrupy\',\r\n            @LOG_Zapis = @strZapis\r\n    END\r\nEND \r\n\r\nDELETE FROM LGR_LokaleGrupy WHERE LGR_ID IN (SELECT d.LGR_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane \'LGR_LokaleGrupy\'\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
