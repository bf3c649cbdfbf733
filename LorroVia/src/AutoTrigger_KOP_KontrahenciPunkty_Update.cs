/*
 * Generates the text of a trigger that replaces every UPDATE on KOP_KontrahenciPunkty and returns
 * it in a DBStoredObject with its name and kind. For callers outside the three service application
 * names, the trigger first validates the statement as a whole: key column, required fields, and
 * references to KON_Kontrahenci and SSG_StanowiskaSprzedazyGrupy. It then reads the workstation
 * and table-metadata flags. A cursor walks INSERTED, compares each new row with the row still
 * stored, applies the head-office rule and writes that row with its own UPDATE. Service callers go
 * straight to the per-row updates, and every call that is not rejected ends with
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory with no instance state; each call to it builds and returns a
    /// separate DBStoredObject.
    /// </summary>
    public class AutoTrigger_KOP_KontrahenciPunkty_Update
    {
        /// <summary>
        /// In the generated text, IF UPDATE(KOP_ID) is true whenever KOP_ID appears in the SET
        /// list, so even SET KOP_ID = KOP_ID is refused for non-service callers. The four NULL
        /// checks look at the new values in INSERTED; KOP_SSGID has no such check. The reference
        /// checks for KOP_KONID and KOP_SSGID run only when that column is in the SET list, and
        /// they let NULL through. Each failure raises severity 16 and rolls back the caller's whole
        /// transaction, so no row of a multi-row update is written.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the cursor, the old values are read from KOP_KontrahenciPunkty itself, which
            // still holds them because this trigger runs instead of the update. KOP_SSGID is
            // compared in a null-aware way, so a change from NULL to 5 or from 5 to NULL counts as
            // a change. The other columns use plain <>.
            DBStoredObject _retVal = new DBStoredObject();
            // Must match the name in the CREATE TRIGGER line of _Text below; a rename touches
            // both.
            _retVal._Name = "AutoTrigger_KOP_KontrahenciPunkty_Update";
            // Set alongside the name; the text assigned next starts with CREATE TRIGGER.
            _retVal._Typ = DBStoredObjectTypes.TR;
            // Unlike the delete and insert triggers in this namespace,
            // @runCzyBylaZmianaIstotnychPol starts at 0 here. It becomes 1 only when a row's new
            // values differ from the stored ones, and once set it stays 1 for every later row of
            // the same statement. A non-head-office station sending SET KOP_Saldo = KOP_Saldo
            // therefore passes the head-office check, while a real change to any column is refused
            // once the station and TAM_TabeleMetadane flags match. With no station or metadata
            // row, the defaults keep the check from firing.
            _retVal._Text =
              "\r\n" +
             "CREATE TRIGGER AutoTrigger_KOP_KontrahenciPunkty_Update\r\n" +
             "ON KOP_KontrahenciPunkty\r\n" +
             "INSTEAD OF UPDATE\r\n" +
             "AS\r\n" +
             "BEGIN\r\n" +
             "SET NOCOUNT ON\r\n" +
             "\r\n" +
             "DECLARE @Komunikat varchar(250)\r\n" +
             "SET @Komunikat = ''\r\n" +
             "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
             "SET @NazwaTabeliMianownik = 'KOP_KontrahenciPunkty'\r\n" +
             "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
             "SET @NazwaTabeliDopelniacz = 'KOP_KontrahenciPunkty'\r\n" +
             "\r\n" +
             "DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  \r\n" +
             "set @runCzyCentrala = 1\r\n" +
             "set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
             "set @runCzyBylaZmianaIstotnychPol  = 0\r\n" +
             "set @runCzyTabelaNieusuwalna  = 0\r\n" +
             "set @runCzyWysylacDane  = 1\r\n" +
              "DECLARE @AppName NVARCHAR(50) \r\n" +
              "SET @AppName = APP_NAME() \r\n" +
              "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
              "BEGIN \r\n" +
              "    SET @AppName = @AppName \r\n" +
             "    IF UPDATE (KOP_ID)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' \r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i WHERE i.KOP_KONID IS NULL)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kontrahent do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i WHERE i.KOP_Saldo IS NULL)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Saldo do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i WHERE i.KOP_OstatniaZmiana IS NULL)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Data ostatniej zmiany do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KOP_ID FROM INSERTED i WHERE i.KOP_CzyWysylac IS NULL)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wysyłać w synchronizacji w sieci lokali do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF UPDATE (KOP_KONID)\r\n" +
             "    BEGIN\r\n" +
             "        IF EXISTS(SELECT i.KOP_KONID FROM INSERTED i \r\n" +
             "            WHERE KOP_KONID IS NOT NULL AND KOP_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))\r\n" +
             "        BEGIN\r\n" +
             "            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'\r\n" +
             "            RAISERROR(@Komunikat, 16, 1)\r\n" +
             "            ROLLBACK TRAN\r\n" +
             "            RETURN\r\n" +
             "        END\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF UPDATE (KOP_SSGID)\r\n" +
             "    BEGIN\r\n" +
             "        IF EXISTS(SELECT i.KOP_SSGID FROM INSERTED i \r\n" +
             "            WHERE KOP_SSGID IS NOT NULL AND KOP_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))\r\n" +
             "        BEGIN\r\n" +
             "            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'\r\n" +
             "            RAISERROR(@Komunikat, 16, 1)\r\n" +
             "            ROLLBACK TRAN\r\n" +
             "            RETURN\r\n" +
             "        END\r\n" +
             "    END\r\n" +
             "\r\n" +
             "\r\n" +
              "    SELECT TOP 1 \r\n" +
              "        @runCzyCentrala = VSSP_CzyCentrala, \r\n" +
              "        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n" +
              "        @runSTAID = STA_ID, \r\n" +
              "        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n" +
              "    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n" +
              "        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n" +
              "    WHERE STA_NazwaKomputera = HOST_NAME() \r\n" +
              "    ORDER BY STA_DataOstatniejAktywnosci desc \r\n" +
              "\r\n" +
             "    SELECT TOP 1 \r\n" +
              "        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n" +
              "        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n" +
              "        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n" +
             "    FROM dbo.TAM_TabeleMetadane with (NOLOCK)\r\n" +
             "    WHERE TAM_TabelaNazwa = 'KOP_KontrahenciPunkty' \r\n" +
             "\r\n" +
              "END \r\n" +
              "\r\n" +
             "DECLARE \r\n" +
             "    @KOP_ID int, \r\n" +
             "    @KOP_KONID int, \r\n" +
             "    @KOP_SSGID smallint, \r\n" +
             "    @KOP_Saldo decimal(19, 3), \r\n" +
             "    @KOP_OstatniaZmiana smalldatetime, \r\n" +
             "    @KOP_CzyWysylac bit \r\n" +
             "\r\n" +
             "DECLARE \r\n" +
             "    @KOP_ID_old int, \r\n" +
             "    @KOP_KONID_old int, \r\n" +
             "    @KOP_SSGID_old smallint, \r\n" +
             "    @KOP_Saldo_old decimal(19, 3), \r\n" +
             "    @KOP_OstatniaZmiana_old smalldatetime, \r\n" +
             "    @KOP_CzyWysylac_old bit \r\n" +
             "\r\n" +
             "DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n" +
             "    KOP_ID, \r\n" +
             "    KOP_KONID, \r\n" +
             "    KOP_SSGID, \r\n" +
             "    KOP_Saldo, \r\n" +
             "    KOP_OstatniaZmiana, \r\n" +
             "    KOP_CzyWysylac FROM INSERTED \r\n" +
             "OPEN Zmienione\r\n" +
             "\r\n" +
             "WHILE 1=1\r\n" +
             "BEGIN\r\n" +
             "    FETCH NEXT FROM Zmienione INTO \r\n" +
             "       @KOP_ID, \r\n" +
             "       @KOP_KONID, \r\n" +
             "       @KOP_SSGID, \r\n" +
             "       @KOP_Saldo, \r\n" +
             "       @KOP_OstatniaZmiana, \r\n" +
             "       @KOP_CzyWysylac \r\n" +
             "    IF @@FETCH_STATUS <> 0\r\n" +
             "        BREAK\r\n" +
             "\r\n" +
              "    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
              "    BEGIN\r\n" +
              "\r\n" +
              "        SELECT\r\n" +
              "            @KOP_ID_old = KOP_ID , \r\n" +
              "            @KOP_KONID_old = KOP_KONID , \r\n" +
              "            @KOP_SSGID_old = KOP_SSGID , \r\n" +
              "            @KOP_Saldo_old = KOP_Saldo , \r\n" +
              "            @KOP_OstatniaZmiana_old = KOP_OstatniaZmiana , \r\n" +
              "            @KOP_CzyWysylac_old = KOP_CzyWysylac  \r\n" +
              "        FROM KOP_KontrahenciPunkty\r\n" +
              "        WHERE KOP_ID = @KOP_ID\r\n" +
              "\r\n" +
              "        if (\r\n" +
              "            @KOP_ID <> @KOP_ID_old or \r\n" +
              "            @KOP_KONID <> @KOP_KONID_old or \r\n" +
              "            (@KOP_SSGID <> @KOP_SSGID_old or (@KOP_SSGID is null and @KOP_SSGID_old is not null) or (@KOP_SSGID is not null and @KOP_SSGID_old is null)) or \r\n" +
              "            @KOP_Saldo <> @KOP_Saldo_old or \r\n" +
              "            @KOP_OstatniaZmiana <> @KOP_OstatniaZmiana_old or \r\n" +
              "            @KOP_CzyWysylac <> @KOP_CzyWysylac_old \r\n" +
              "        )\r\n" +
              "        BEGIN \r\n" +
              "            set @runCzyBylaZmianaIstotnychPol = 1 \r\n" +
              "        END \r\n" +
              "\r\n" +
              "        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
              "        BEGIN \r\n" +
              "            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
              "            RAISERROR(@Komunikat, 16, 1)\r\n" +
              "            ROLLBACK TRAN\r\n" +
              "            RETURN\r\n" +
              "        END \r\n" +
              "    END\r\n" +
             "    UPDATE KOP_KontrahenciPunkty with (ROWLOCK) SET \r\n" +
             "       KOP_ID = @KOP_ID, \r\n" +
             "       KOP_KONID = @KOP_KONID, \r\n" +
             "       KOP_SSGID = @KOP_SSGID, \r\n" +
             "       KOP_Saldo = @KOP_Saldo, \r\n" +
             "       KOP_OstatniaZmiana = @KOP_OstatniaZmiana, \r\n" +
             "       KOP_CzyWysylac = @KOP_CzyWysylac \r\n" +
             "    WHERE KOP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KOP_ID FROM DELETED) ELSE @KOP_ID END\r\n" +
             "\r\n" +
             "END\r\n" +
             "\r\n" +
             "CLOSE Zmienione\r\n" +
             "DEALLOCATE Zmienione\r\n" +
             "\r\n" +
              "exec dbo.spTZM_ZapiszZmiane 'KOP_KontrahenciPunkty'\r\n" +
             "\r\n" +
             "END\r\n";
            // When DELETED holds one row, the per-row UPDATE in the returned text matches that
            // row's old KOP_ID. So a service caller running SET KOP_ID = 10 WHERE KOP_ID = 4 moves
            // row 4 to key 10. With several rows it matches on the new KOP_ID, which equals the
            // old one for non-service callers, because their KOP_ID changes are refused earlier.
            return _retVal;
        }
    }
}
