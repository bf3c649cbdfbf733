/*
 * Builds a DBStoredObject holding an INSTEAD OF DELETE trigger on ZSM_ZasobyMiedzynarodoweOpisy,
 * so rows disappear only through the DELETE written inside the trigger text. For sessions whose
 * APP_NAME() is none of three listed names, the trigger first reads workstation and table
 * metadata. It may then reject the delete with an error and rollback, and it logs each removed
 * row. Sessions running those three applications skip both steps. Every delete that is not rolled
 * back ends by recording a change through spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete ====================
    
    public class AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The defaults assume a central workstation, so a host with no STA_Stanowiska row is
            // never blocked and logs with null operator and station ids. A missing
            // TAM_TabeleMetadane row keeps the other defaults. Example: VSSP_CzyCentrala 0 with
            // TAM flags two-way 0, undeletable 0 and send 1, plus an activity date passing the
            // DATEADD check, raises severity 16. It then rolls back and returns before any logging
            // or deleting. Otherwise a cursor over Deleted calls spLOG_ZapiszAuto once per row
            // with LOTID 3, LOPID 1 and the ZSM_ID as key.
            dbObj._Text = "\r\n" +
                "CREATE TRIGGER AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete\r\n" +
                "ON ZSM_ZasobyMiedzynarodoweOpisy\r\n" +
                "INSTEAD OF DELETE\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "SET NOCOUNT ON\r\n" +
                "\r\n" +
                "DECLARE @Komunikat varchar(250)\r\n" +
                "SET @Komunikat = ''\r\n" +
                "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
                "SET @NazwaTabeliMianownik = 'ZSM_ZasobyMiedzynarodoweOpisy'\r\n" +
                "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
                "SET @NazwaTabeliDopelniacz = 'ZSM_ZasobyMiedzynarodoweOpisy'\r\n" +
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
                "    WHERE TAM_TabelaNazwa = 'ZSM_ZasobyMiedzynarodoweOpisy' \r\n" +
                "\r\n" +
                "    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
                "    BEGIN \r\n" +
                "        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END \r\n" +
                "\r\n" +
                "END \r\n" +
                "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
                "BEGIN \r\n" +
                "    DECLARE @id bigint, @kolumna nvarchar(100) \r\n" +
                "    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZSM_ID, ZSM_Nazwa FROM DELETED \r\n" +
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
                "            @LOG_Tabela = 'ZSM_ZasobyMiedzynarodoweOpisy',\r\n" +
                "            @LOG_Zapis = @strZapis\r\n" +
                "    END\r\n" +
                "END \r\n" +
                "\r\n" +
                "DELETE FROM ZSM_ZasobyMiedzynarodoweOpisy WHERE ZSM_ID IN (SELECT d.ZSM_ID FROM DELETED d)\r\n" +
                "\r\n" +
                "exec dbo.spTZM_ZapiszZmiane 'ZSM_ZasobyMiedzynarodoweOpisy'\r\n" +
                "\r\n" +
                "END\r\n";

            // The text ends by deleting the original rows by ZSM_ID. In SQL Server an INSTEAD OF
            // trigger is not fired again by its own statement against the same table, so this
            // delete does not recurse before spTZM_ZapiszZmiane runs.
            return dbObj;
        }
    }
}
