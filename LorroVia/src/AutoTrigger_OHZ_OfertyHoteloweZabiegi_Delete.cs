/*
 * Assembles a DBStoredObject with the name, trigger type and text of an INSTEAD OF DELETE trigger
 * for OHZ_OfertyHoteloweZabiegi. The trigger replaces the delete, so rows go away only through its
 * own DELETE, which removes every row whose OHZ_ID appears in DELETED. A check that returns first
 * raises a severity 16 error and rolls back the caller's transaction, so all rows stay in place.
 * After a successful delete, spTZM_ZapiszZmiane is called once with the table name.
 */
using System;
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for OHZ_OfertyHoteloweZabiegi, which also refuses to
    /// remove the default record.
    /// </summary>
    public class AutoTrigger_OHZ_OfertyHoteloweZabiegi_Delete
    {

      /// <summary>
      /// Each call builds and returns a new object. _Name and the name after CREATE TRIGGER in the
      /// text are the same string and must be changed together.
      /// </summary>
      public static DBStoredObject CreateStoredObject()
      {
        DBStoredObject obj = new DBStoredObject();

        obj._Name = "AutoTrigger_OHZ_OfertyHoteloweZabiegi_Delete";
        // For ordinary connections, the head-office rule uses the workstation matched on
        // HOST_NAME(); TOP 1 with ORDER BY STA_DataOstatniejAktywnosci desc picks the most
        // recently active one. The rule fires when that workstation is not head office and this
        // table's TAM_TabeleMetadane row has two-way sending off, non-deletable off and sending
        // on. If either lookup finds nothing, the preset 1 in @runCzyCentrala or
        // @runCzyWysylkaDwukierunkowa keeps the rule from firing. A delete affecting no rows
        // passes both checks and still calls spTZM_ZapiszZmiane.
        obj._Typ = DBStoredObjectTypes.TR;
        // The default-record check sits inside the APP_NAME() block. Connections from the three
        // listed services can therefore delete OHZ_ID = 1, and they also skip the head-office
        // rule. For everyone else, any batch that contains ID 1 is rejected as a whole; no other
        // rows in it are deleted. The head-office rule is checked before the default-record rule,
        // so a branch workstation sees the head-office message first. The delete and
        // spTZM_ZapiszZmiane run only when neither check has returned.
        obj._Text = "" + Environment.NewLine + 
        "CREATE TRIGGER AutoTrigger_OHZ_OfertyHoteloweZabiegi_Delete" + Environment.NewLine + 
        "ON OHZ_OfertyHoteloweZabiegi" + Environment.NewLine + 
        "INSTEAD OF DELETE" + Environment.NewLine + 
        "AS" + Environment.NewLine + 
        "BEGIN" + Environment.NewLine + 
        "SET NOCOUNT ON" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @Komunikat varchar(250)" + Environment.NewLine + 
        "SET @Komunikat = ''" + Environment.NewLine + 
        "DECLARE @NazwaTabeliMianownik varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliMianownik = 'OHZ_OfertyHoteloweZabiegi'" + Environment.NewLine + 
        "DECLARE @NazwaTabeliDopelniacz varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliDopelniacz = 'OHZ_OfertyHoteloweZabiegi'" + Environment.NewLine + 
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
        "    WHERE TAM_TabelaNazwa = 'OHZ_OfertyHoteloweZabiegi' " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())" + Environment.NewLine + 
        "    BEGIN " + Environment.NewLine + 
        "        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT d.OHZ_ID FROM DELETED d WHERE OHZ_ID = 1)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END " + Environment.NewLine + 
        "DELETE FROM OHZ_OfertyHoteloweZabiegi WHERE OHZ_ID IN (SELECT d.OHZ_ID FROM DELETED d)" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "exec dbo.spTZM_ZapiszZmiane 'OHZ_OfertyHoteloweZabiegi'" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END" + Environment.NewLine + 
        "";

        // The script is only carried by the returned object and is not executed here.
        return obj;

      }

    }
}
