/*
 * Produces the T-SQL text of a trigger that takes the place of every DELETE on KGR_KategorieGrupy,
 * and returns it in a DBStoredObject together with its name and kind. Inside the trigger, callers
 * other than the three service application names pass through the checks in a fixed order:
 * head-office rule, default row, then the three referencing tables. The first failing check stops
 * the statement. Calls that are not rejected end with the real DELETE and a call to
 * spTZM_ZapiszZmiane for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for KGR_KategorieGrupy. Outside the service
    /// applications it applies the head-office rule, refuses to delete KGR_ID 1, and refuses groups
    /// still used by KAT_Kategorie, KOS_KontrahenciSalda or PAR_Parametry.
    /// </summary>
    public class AutoTrigger_KGR_KategorieGrupy_Delete
    {
        /// <summary>
        /// Returns a fresh DBStoredObject on each call and only assembles strings, without sending
        /// anything to the database. In the generated trigger, the service names S4HSerwis,
        /// S4HSerwisApp and SQLRemoting skip every check and the logging, but they still reach the
        /// final DELETE and spTZM_ZapiszZmiane. For other callers, a reference check fails when any
        /// deleted KGR_ID is still held in KAT_KGRID, KOS_KGRID or PAR_KGRIDWplatNaKarty. If the
        /// checks pass, a cursor over DELETED writes one spLOG_ZapiszAuto entry per removed row,
        /// keyed by KGR_ID and naming the row by KGR_Nazwa, before the actual DELETE runs.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _retVal = new DBStoredObject();
            // This repeats the trigger name written in the CREATE TRIGGER line of _Text, so a
            // rename has to touch both places.
            _retVal._Name = "AutoTrigger_KGR_KategorieGrupy_Delete";
            // The kind is set next to the name, and _Text below opens with CREATE TRIGGER, so all
            // three fields describe the same object.
            _retVal._Typ = DBStoredObjectTypes.TR;
            // The run flags start at values under which the head-office check cannot fire
            // (CzyCentrala 1, WysylkaDwukierunkowa 1). A SELECT TOP 1 that finds no row leaves
            // them unchanged, so a host with no STA_Stanowiska entry, or a table with no
            // TAM_TabeleMetadane row, is never stopped by that check. The check fires only when
            // the newest station row for HOST_NAME() reports VSSP_CzyCentrala 0 and the metadata
            // reports two-way sending 0, undeletable 0 and send-data 1. Because every failure
            // rolls back, deleting KGR_ID 1 and 5 together removes neither row.
            _retVal._Text =
              "\r\n" +
             "CREATE TRIGGER AutoTrigger_KGR_KategorieGrupy_Delete\r\n" +
             "ON KGR_KategorieGrupy\r\n" +
             "INSTEAD OF DELETE\r\n" +
             "AS\r\n" +
             "BEGIN\r\n" +
             "SET NOCOUNT ON\r\n" +
             "\r\n" +
             "DECLARE @Komunikat varchar(250)\r\n" +
             "SET @Komunikat = ''\r\n" +
             "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
             "SET @NazwaTabeliMianownik = 'KGR_KategorieGrupy'\r\n" +
             "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
             "SET @NazwaTabeliDopelniacz = 'KGR_KategorieGrupy'\r\n" +
             "\r\n" +
             "DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\n" +
             "set @runCzyCentrala = 1\r\n" +
             "set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
             "set @runCzyBylaZmianaIstotnychPol  = 1\r\n" +
             "set @runCzyTabelaNieusuwalna  = 0\r\n" +
             "set @runCzyWysylacDane  = 1\r\n" +
              "DECLARE @AppName NVARCHAR(50) \r\n" +
              "SET @AppName = APP_NAME() \r\n" +
              "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
              "BEGIN \r\n" +
              "    SET @AppName = @AppName \r\n" +
              "    SELECT TOP 1 \r\n" +
              "        @runCzyCentrala = VSSP_CzyCentrala, \r\n" +
              "        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n" +
              "        @runSTAID = STA_ID, \r\n" +
              "        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n" +
              "    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n" +
              "       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n" +
              "    WHERE STA_NazwaKomputera = HOST_NAME() \r\n" +
              "    ORDER BY STA_DataOstatniejAktywnosci desc \r\n" +
              "\r\n" +
             "    SELECT TOP 1 \r\n" +
              "        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n" +
              "        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n" +
              "        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n" +
             "    FROM dbo.TAM_TabeleMetadane \r\n" +
             "    WHERE TAM_TabelaNazwa = 'KGR_KategorieGrupy' \r\n" +
             "\r\n" +
              "    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
              "    BEGIN \r\n" +
              "        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
              "        RAISERROR(@Komunikat, 16, 1)\r\n" +
              "        ROLLBACK TRAN\r\n" +
              "        RETURN\r\n" +
              "    END \r\n" +
              "\r\n" +
             "    IF EXISTS (SELECT d.KGR_ID FROM DELETED d WHERE KGR_ID = 1)\r\n" +
             "    BEGIN\r\n" +
             "        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    -- FK_KAT_Kategorie_KGR_KategorieGrupy KAT_Kategorie.KAT_KGRID -> KGR_ID\r\n" +
             "    IF EXISTS (SELECT x.KAT_KGRID FROM KAT_Kategorie x JOIN DELETED d ON x.KAT_KGRID = d.KGR_ID)\r\n" +
             "    BEGIN\r\n" +
             "        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KGR' AND KMR_TabelaID IN \r\n" +
             "            (SELECT x.KAT_KGRID FROM KAT_Kategorie x JOIN DELETED d ON x.KAT_KGRID = d.KGR_ID)\r\n" +
             "        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KAT_Kategorie' \r\n" +
             "        RAISERROR(@komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    -- FK_KOS_KontrahenciSalda_KGR_KategorieGrupy KOS_KontrahenciSalda.KOS_KGRID -> KGR_ID\r\n" +
             "    IF EXISTS (SELECT x.KOS_KGRID FROM KOS_KontrahenciSalda x JOIN DELETED d ON x.KOS_KGRID = d.KGR_ID)\r\n" +
             "    BEGIN\r\n" +
             "        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KGR' AND KMR_TabelaID IN \r\n" +
             "            (SELECT x.KOS_KGRID FROM KOS_KontrahenciSalda x JOIN DELETED d ON x.KOS_KGRID = d.KGR_ID)\r\n" +
             "        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOS_KontrahenciSalda' \r\n" +
             "        RAISERROR(@komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    -- FK_PAR_Parametry_KGR_KategorieGrupy PAR_Parametry.PAR_KGRIDWplatNaKarty -> KGR_ID\r\n" +
             "    IF EXISTS (SELECT x.PAR_KGRIDWplatNaKarty FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KGRIDWplatNaKarty = d.KGR_ID)\r\n" +
             "    BEGIN\r\n" +
             "        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KGR' AND KMR_TabelaID IN \r\n" +
             "            (SELECT x.PAR_KGRIDWplatNaKarty FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KGRIDWplatNaKarty = d.KGR_ID)\r\n" +
             "        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' \r\n" +
             "        RAISERROR(@komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "END \r\n" +
              "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
              "BEGIN \r\n" +
              "    DECLARE @id bigint, @kolumna nvarchar(100) \r\n" +
              "    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KGR_ID, KGR_Nazwa FROM DELETED \r\n" +
              "    OPEN Usuniete \r\n" +
              "    WHILE 1=1\r\n" +
              "    BEGIN\r\n" +
              "        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n" +
              "        IF @@FETCH_STATUS <> 0\r\n" +
              "            BREAK\r\n" +
              "\r\n" +
              "        DECLARE @strZapis NVARCHAR(1000)\r\n" +
              "        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'\r\n" +
              "        EXEC dbo.spLOG_ZapiszAuto\r\n" +
              "            @LOG_OPRID = @runOPRID,\r\n" +
              "            @LOG_LOTID = 3,\r\n" +
              "            @LOG_LOPID = 1,\r\n" +
              "            @LOG_STAID = @runSTAID,\r\n" +
              "            @LOG_Klucz = @id,\r\n" +
              "            @LOG_Tabela = 'KGR_KategorieGrupy',\r\n" +
              "            @LOG_Zapis = @strZapis\r\n" +
              "    END\r\n" +
              "END \r\n" +
              "\r\n" +
             "DELETE FROM KGR_KategorieGrupy WHERE KGR_ID IN (SELECT d.KGR_ID FROM DELETED d)\r\n" +
             "\r\n" +
              "exec dbo.spTZM_ZapiszZmiane 'KGR_KategorieGrupy'\r\n" +
             "\r\n" +
             "END\r\n";
            // The object goes back with its SQL text unexecuted; nothing in this method runs or
            // checks the trigger body.
            return _retVal;
        }
    }
}
