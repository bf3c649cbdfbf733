/*
 * Builds a DBStoredObject for an INSTEAD OF DELETE trigger on PRL_PromocjeLinijki. For other
 * sessions, the trigger reads the most recently active workstation matching HOST_NAME() through
 * VSSP_WidokStanowiskSprzedazy, along with the table's TAM_TabeleMetadane flags. It raises a
 * severity 16 error and rolls back when VSSP_CzyCentrala is 0 and the flags are
 * TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1. When the
 * check passes, the trigger deletes the rows itself by PRL_ID and then calls spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PRL_PromocjeLinijki_Delete
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_PRL_PromocjeLinijki_Delete";
			SO._Typ =         DBStoredObjectTypes.TR;
			// Sessions named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check. If
			// no workstation row matches HOST_NAME(), @runCzyCentrala stays 1 and the delete is
			// allowed. A missing TAM_TabeleMetadane row keeps the defaults set here. The date test
			// passes for any activity date earlier than 11 months from now.
			SO._Text = @"
CREATE TRIGGER AutoTrigger_PRL_PromocjeLinijki_Delete
ON PRL_PromocjeLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRL_PromocjeLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRL_PromocjeLinijki'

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
    WHERE TAM_TabelaNazwa = 'PRL_PromocjeLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM PRL_PromocjeLinijki WHERE PRL_ID IN (SELECT d.PRL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PRL_PromocjeLinijki'

END
";
			return SO;
		}
    }
}
