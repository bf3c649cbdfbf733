/*
 * Holds an INSTEAD OF DELETE trigger for SZL_SchematyZywieniaLinijki as a TR stored object.
 * CreateStoredObject only fills in the name, the type and the script and returns them, so nothing
 * runs until the caller deploys the text. Inside the trigger, a guard can cancel the delete.
 * Otherwise the trigger removes the rows itself and then calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_SZL_SchematyZywieniaLinijki_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_SZL_SchematyZywieniaLinijki_Delete";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger replaces the delete, so its own DELETE by the SZL_ID values in DELETED
            // is what removes the rows. Callers whose APP_NAME() is one of the three listed names
            // skip the guard. For any other caller, the workstation matched on HOST_NAME() and the
            // table metadata row can veto the delete. Example: VSSP_CzyCentrala 0,
            // TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0, TAM_CzyWysylacDane 1 and
            // last activity yesterday raise a severity 16 error and roll back. With no matching
            // workstation, the preset central flag of 1 keeps the veto off.
            obj._Text = "\r\nCREATE TRIGGER AutoTrigger_SZL_SchematyZywieniaLinijki_Delete\r\nON SZL_SchematyZywieniaLinijki\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = \'\'\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = \'SZL_SchematyZywieniaLinijki\'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = \'SZL_SchematyZywieniaLinijki\'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> \'S4HSerwis\' AND @AppName <> \'S4HSerwisApp\' AND @AppName <> \'SQLRemoting\') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = \'SZL_SchematyZywieniaLinijki\' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + \' można zmieniać tylko w centrali.\'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM SZL_SchematyZywieniaLinijki WHERE SZL_ID IN (SELECT d.SZL_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane \'SZL_SchematyZywieniaLinijki\'\r\n\r\nEND\r\n";
            return obj;
        }
    }
}
