/*
 * Produces a DBStoredObject holding an INSTEAD OF DELETE trigger script for OST_OpisyStorn, with
 * the text assembled in three appended pieces. For sessions whose APP_NAME() is none of the three
 * listed names, the trigger first reads the calling workstation and the table's metadata flags. It
 * may then refuse the delete with an error and a rollback; otherwise it writes one log entry per
 * deleted row. Sessions that are not refused then reach the trigger's own DELETE of the rows in
 * DELETED and the spTZM_ZapiszZmiane call.
 */
using System;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_OST_OpisyStorn_Delete
    {

      public static DBStoredObject CreateStoredObject()
      {
        DBStoredObject obj = new DBStoredObject();

        obj._Name = "AutoTrigger_OST_OpisyStorn_Delete";
        obj._Typ = DBStoredObjectTypes.TR;
        // Refusal needs @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa = 0, but both start at
        // 1. A SELECT that matches no rows leaves its variables unchanged, so a host name absent
        // from STA_Stanowiska, or a table missing from TAM_TabeleMetadane, keeps a 1 and no error
        // is raised. When several stations share a host, ORDER BY ... desc takes the most recently
        // active one. A NULL activity date becomes GETDATE(), which is earlier than GETDATE() plus
        // 11 months. RAISERROR at severity 16 plus ROLLBACK TRAN undoes the caller's transaction,
        // and RETURN skips logging and the delete.
        obj._Text = "" + Environment.NewLine + 
        "CREATE TRIGGER AutoTrigger_OST_OpisyStorn_Delete" + Environment.NewLine + 
        "ON OST_OpisyStorn" + Environment.NewLine + 
        "INSTEAD OF DELETE" + Environment.NewLine + 
        "AS" + Environment.NewLine + 
        "BEGIN" + Environment.NewLine + 
        "SET NOCOUNT ON" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @Komunikat varchar(250)" + Environment.NewLine + 
        "SET @Komunikat = ''" + Environment.NewLine + 
        "DECLARE @NazwaTabeliMianownik varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliMianownik = 'OST_OpisyStorn'" + Environment.NewLine + 
        "DECLARE @NazwaTabeliDopelniacz varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliDopelniacz = 'OST_OpisyStorn'" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime " + Environment.NewLine + 
        "set @runCzyCentrala = 1" + Environment.NewLine + 
        "set @runCzyWysylkaDwukierunkowa  = 1" + Environment.NewLine + 
        "set @runCzyBylaZmianaIstotnychPol  = 1" + Environment.NewLine + 
        "set @runCzyTabelaNieusuwalna  = 0" + Environment.NewLine + 
        "set @runCzyWysylacDane  = 1" + Environment.NewLine + 
        "DECLARE @AppName NVARCHAR(50) " + Environment.NewLine + 
        "SET @AppName = APP_NAME() " + Environment.NewLine + 
        "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') " + Environment.NewLine + 
        "BEGIN " + Environment.NewLine + 
        "    SET @AppName = @AppName " + Environment.NewLine + 
        "    SELECT TOP 1 " + Environment.NewLine + 
        "        @runCzyCentrala = VSSP_CzyCentrala, " + Environment.NewLine + 
        "        @runOPRID = STA_OPRIDOstatnioZalogowany, " + Environment.NewLine + 
        "        @runSTAID = STA_ID, " + Environment.NewLine + 
        "        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) " + Environment.NewLine + 
        "    FROM dbo.STA_Stanowiska with (NOLOCK) " + Environment.NewLine + 
        "       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID " + Environment.NewLine + 
        "    WHERE STA_NazwaKomputera = HOST_NAME() " + Environment.NewLine + 
        "    ORDER BY STA_DataOstatniejAktywnosci desc " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    SELECT TOP 1 " + Environment.NewLine + 
        "        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa " + Environment.NewLine + 
        "        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna " + Environment.NewLine + 
        "        ,@runCzyWysylacDane  = TAM_CzyWysylacDane" + Environment.NewLine + 
        "    FROM dbo.TAM_TabeleMetadane " + Environment.NewLine + 
        "    WHERE TAM_TabelaNazwa = 'OST_OpisyStorn' " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())" + Environment.NewLine + 
        "    BEGIN " + Environment.NewLine + 
        "        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END " + Environment.NewLine + 
        "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') " + Environment.NewLine + 
        "BEGIN " + Environment.NewLine + 
        "    DECLARE @id bigint, @kolumna nvarchar(100) " + Environment.NewLine + 
        "    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT OST_ID, OST_Nazwa FROM DELETED " + Environment.NewLine + 
        "    OPEN Usuniete " + Environment.NewLine + 
        "    WHILE 1=1" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        FETCH NEXT FROM Usuniete INTO @id, @kolumna " + Environment.NewLine + 
        "        IF @@FETCH_STATUS <> 0" + Environment.NewLine + 
        "            BREAK" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "        DECLARE @strZapis NVARCHAR(1000)" + Environment.NewLine + 
        "        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'" + Environment.NewLine + 
        "        EXEC dbo.spLOG_ZapiszAuto" + Environment.NewLine + 
        "            @LOG_OPRID = @runOPRID,";
        // Continues the EXEC argument list straight after '@LOG_OPRID = @runOPRID,', so that
        // trailing comma must stay. The cursor loop ends once @@FETCH_STATUS is nonzero after the
        // last row. Each deleted row gets one spLOG_ZapiszAuto call keyed by its OST_ID, with a
        // message naming its OST_Nazwa. @runOPRID and @runSTAID stay NULL when no workstation row
        // matched.
        obj._Text += Environment.NewLine + 
        "            @LOG_LOTID = 3," + Environment.NewLine + 
        "            @LOG_LOPID = 1," + Environment.NewLine + 
        "            @LOG_STAID = @runSTAID," + Environment.NewLine + 
        "            @LOG_Klucz = @id," + Environment.NewLine + 
        "            @LOG_Tabela = 'OST_OpisyStorn'," + Environment.NewLine + 
        "            @LOG_Zapis = @strZapis" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "END " + Environment.NewLine;

        // This DELETE is what actually removes the rows: an INSTEAD OF trigger suppresses the
        // original statement, so without it deletes on OST_OpisyStorn would change nothing. SQL
        // Server does not fire the INSTEAD OF trigger again for this inner statement on the same
        // table, so it does not recurse. spTZM_ZapiszZmiane runs once per statement, after the
        // rows are gone.
        obj._Text += "" + Environment.NewLine + 
        "DELETE FROM OST_OpisyStorn WHERE OST_ID IN (SELECT d.OST_ID FROM DELETED d)" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "exec dbo.spTZM_ZapiszZmiane 'OST_OpisyStorn'" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END" + Environment.NewLine + 
        "";

        return obj;

      }

    }
}
