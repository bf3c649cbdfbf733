/*
 * Produces a DBStoredObject that holds the name, trigger type and full T-SQL text of an INSTEAD OF
 * DELETE trigger on AKK_ArtykulyKodyKreskowe. Because the trigger replaces the delete, rows are
 * removed only by the script's own DELETE over the IDs in DELETED, and only once the guard has
 * passed or been skipped. The guard runs only for clients whose APP_NAME() is none of the three
 * listed. It refuses a delete only when every condition in its test matches.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    /// <summary>
    /// Same guard as the ARN trigger, applied to AKK_ArtykulyKodyKreskowe. After the check, the
    /// trigger repeats the delete by AKK_ID and records the change through spTZM_ZapiszZmiane.
    /// </summary>
    public class AutoTrigger_AKK_ArtykulyKodyKreskowe_Delete
    {
        /// <summary>
        /// With several rows for one computer name, the most recently active workstation decides. A
        /// missing activity date counts as now, so it still passes the 11-month date test.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
            // Same string as the trigger name in the script's CREATE TRIGGER statement.
            StoredObject._Name = "AutoTrigger_AKK_ArtykulyKodyKreskowe_Delete";
            StoredObject._Typ = DBStoredObjectTypes.TR;
            // The script sets @runCzyBylaZmianaIstotnychPol to 1 and never changes it, so that
            // part of the refusal test always holds. The date test holds for any activity date
            // before now plus 11 months, so a workstation last active yesterday passes it. If no
            // workstation matches HOST_NAME(), the date stays null, the comparison is not true and
            // the delete goes through. A refusal rolls back the caller's whole transaction.
            StoredObject._Text = @"
CREATE TRIGGER AutoTrigger_AKK_ArtykulyKodyKreskowe_Delete
ON AKK_ArtykulyKodyKreskowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AKK_ArtykulyKodyKreskowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AKK_ArtykulyKodyKreskowe'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'AKK_ArtykulyKodyKreskowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM AKK_ArtykulyKodyKreskowe WHERE AKK_ID IN (SELECT d.AKK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'AKK_ArtykulyKodyKreskowe'

END
";
			
			return StoredObject;
        }
    }
};
