/*
 * Builds a DBStoredObject whose text creates an INSTEAD OF DELETE trigger on ZXC_ZasXZce. For
 * callers whose APP_NAME is not one of three service names, the trigger finds this host's most
 * recently active workstation and the table's metadata flags, and rejects the delete with an error
 * and rollback when the workstation is not central and the flags forbid local changes. Otherwise
 * the trigger deletes the rows itself and calls spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXC_ZasXZce_Delete
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject t = new DBStoredObject();
            t._Name = "AutoTrigger_ZXC_ZasXZce_Delete";
            // TR marks the stored object as a trigger, matching the CREATE TRIGGER text below.
            t._Typ = DBStoredObjectTypes.TR;
            // The defaults are chosen so that a missing lookup still lets the delete through. With
            // no STA_Stanowiska row for HOST_NAME(), @runCzyCentrala stays 1. With no
            // TAM_TabeleMetadane row, @runCzyWysylkaDwukierunkowa stays 1. Because the trigger is
            // INSTEAD OF, rows disappear only through its own DELETE statement.
            t._Text =
"\r\n" +
"CREATE TRIGGER AutoTrigger_ZXC_ZasXZce_Delete\r\n" +
"ON ZXC_ZasXZce\r\n" +
"INSTEAD OF DELETE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'ZXC_ZasXZce'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'ZXC_ZasXZce'\r\n" +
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
"    WHERE TAM_TabelaNazwa = 'ZXC_ZasXZce' \r\n" +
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
"DELETE FROM ZXC_ZasXZce WHERE ZXC_ID IN (SELECT d.ZXC_ID FROM DELETED d)\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'ZXC_ZasXZce'\r\n" +
"\r\n" +
"END\r\n";

            return t;
        }

    }

}
