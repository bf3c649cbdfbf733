/*
 * Builds the stored-object definition of an INSTEAD OF DELETE trigger on DXD_DorXDog. The trigger
 * decides whether a delete may proceed, then performs it and records the change through
 * dbo.spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DXD_DorXDog_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_DXD_DorXDog_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The defaults let the delete through when S4HSerwis, S4HSerwisApp or SQLRemoting
            // issue it, when no workstation matches HOST_NAME(), or when TAM_TabeleMetadane has no
            // DXD_DorXDog row. A rejection needs a non-central station (the host's most recently
            // active one), metadata flags of 0 two-way, 0 undeletable and 1 send data, and an
            // activity date before now plus 11 months; a missing date counts as now. For example,
            // flags 0,0,1 with last activity yesterday roll back the transaction. Otherwise the
            // DELETED IDs are removed, and that delete does not re-fire this trigger.
            dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_DXD_DorXDog_Delete\r\nON DXD_DorXDog\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'DXD_DorXDog'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'DXD_DorXDog'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'DXD_DorXDog' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM DXD_DorXDog WHERE DXD_ID IN (SELECT d.DXD_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'DXD_DorXDog'\r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
