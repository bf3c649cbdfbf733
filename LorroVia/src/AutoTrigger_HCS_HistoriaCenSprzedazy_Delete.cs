/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on
 * dbo.HCS_HistoriaCenSprzedazy. The single static method fills a new DBStoredObject with a name, a
 * type and the CREATE TRIGGER text, and returns it. The trigger may refuse the delete on a
 * non-central workstation when the table metadata marks the table as one-way and sendable.
 * Otherwise it deletes the rows itself and records the change through dbo.spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_HCS_HistoriaCenSprzedazy_Delete
    {
        /// <summary>
        /// Each call builds a fresh object, so changing one returned instance does not affect later
        /// calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // Matches the trigger name inside the script text; change both together.
            dbObj._Name = "AutoTrigger_HCS_HistoriaCenSprzedazy_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Connections whose APP_NAME() is one of the three listed names skip the check and go
            // straight to the DELETE. For other connections the flags start at values that let the
            // delete through. If no STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala stays
            // 1. If TAM_TabeleMetadane has no row for the table, @runCzyWysylkaDwukierunkowa stays
            // 1. In either case the refusal block cannot fire. When it does fire, RAISERROR
            // severity 16 and ROLLBACK TRAN undo the statement, and RETURN stops before the DELETE
            // and the change log call.
            dbObj._Text = 
            /* ************************************************************************************* */                        
            /* Delete                                                                                */
            /* ************************************************************************************* */                        
"CREATE TRIGGER AutoTrigger_HCS_HistoriaCenSprzedazy_Delete\r\nON dbo.HCS_HistoriaCenSprzedazy\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'HCS_HistoriaCenSprzedazy'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'HCS_HistoriaCenSprzedazy'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'HCS_HistoriaCenSprzedazy' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM HCS_HistoriaCenSprzedazy WHERE HCS_ID IN (SELECT d.HCS_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'HCS_HistoriaCenSprzedazy'\r\n\r\nEND\r\n";

            return dbObj;
        }
    }
}
