/*
 * Builds, but does not run, the definition of an INSTEAD OF DELETE trigger for
 * KTZ_KomunikacjaTypyZdarzen, returned as a DBStoredObject holding its name, type code and CREATE
 * TRIGGER script. Because the trigger replaces the delete, its script removes the matching rows
 * itself and then calls spTZM_ZapiszZmiane with the table name. First, a session whose APP_NAME is
 * not one of the three listed names is checked against workstation and table metadata, and may be
 * refused with an error and rollback. If it is allowed, each deleted row is logged through
 * spLOG_ZapiszAuto.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for KTZ_KomunikacjaTypyZdarzen.
    /// </summary>
    public class AutoTrigger_KTZ_KomunikacjaTypyZdarzen_Delete
    {

        /// <summary>
        /// Each call returns a new object with its fields filled in, and no database call is made
        /// here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            // This name is the same as the trigger name written in the script's CREATE TRIGGER
            // line.
            result._Name = "AutoTrigger_KTZ_KomunikacjaTypyZdarzen_Delete";
            // The delete is refused only if the workstation is not head office, two-way sending is
            // off, the table is deletable, sending is on and the activity date is earlier than
            // eleven months from now. If no STA_Stanowiska row matches HOST_NAME(), the
            // head-office flag keeps its default of 1. If no TAM_TabeleMetadane row exists, the
            // two-way flag stays 1. Either case lets the delete through.
            result._Typ = DBStoredObjectTypes.TR;
            // The changed-fields flag starts at 1. Any delete therefore counts as a change for the
            // head-office rule.
            result._Text = "\r\nCREATE TRIGGER AutoTrigger_KTZ_KomunikacjaTypyZdarzen_Delete\r\nON KTZ_KomunikacjaTypyZdarzen\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'KTZ_KomunikacjaTypyZdarzen'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'KTZ_KomunikacjaTypyZdarzen'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'KTZ_KomunikacjaTypyZdarzen' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    DECLARE @id bigint, @kolumna nvarchar(100) \r\n    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KTZ_ID, KTZ_Nazwa FROM DELETED \r\n    OPEN Usuniete \r\n    WHILE 1=1\r\n    BEGIN\r\n        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n        IF @@FETCH_STATUS <> 0\r\n            BREAK\r\n\r\n        DECLARE @strZapis NVARCHAR(1000)\r\n        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'\r\n        EXEC dbo.spLOG_ZapiszAuto\r\n            @LOG_OPRID = @runOPRID,\r\n            @LOG_LOTID = 3,\r\n            @LOG_LOPID = 1,\r\n            @LOG_STAID = @runSTAID,\r\n            @LOG_Klucz = @id,\r\n            @LOG_Tabela = 'KTZ_KomunikacjaTypyZdarzen',\r\n            @LOG_Zapis = @strZapis\r\n    END\r\nEND \r\n\r\nDELETE FROM KTZ_KomunikacjaTypyZdarzen WHERE KTZ_ID IN (SELECT d.KTZ_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'KTZ_KomunikacjaTypyZdarzen'\r\n\r\nEND\r\n";
            // In the script, the cursor logs each deleted row with @LOG_LOTID 3 and @LOG_LOPID 1,
            // using KTZ_ID as the key and KTZ_Nazwa in the text. It stops when FETCH returns a
            // non-zero status.
            return result;
        }
        
    }

}
