/*
 * Builds a DBStoredObject for an INSTEAD OF DELETE trigger on OXT_OprXOpt. Sessions other than
 * ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting have the workstation matching HOST_NAME()
 * read, along with the table's TAM_TabeleMetadane row. The delete is refused with a severity 16
 * error and a rollback when VSSP_CzyCentrala is 0 and the flags are TAM_CzyWysylkaDwukierunkowa 0,
 * TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1. When the check passes, the trigger removes
 * the DELETED rows by OXT_ID and then calls spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_OXT_OprXOpt_Delete
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_OXT_OprXOpt_Delete";
			SO._Typ =         DBStoredObjectTypes.TR;
			// The DELETE near the end is required because an INSTEAD OF trigger replaces the
			// caller's statement, so without it a permitted delete would remove nothing.
			// @runCzyBylaZmianaIstotnychPol is set to 1 and never changed, so that term of the
			// test always holds.
			SO._Text = @"
CREATE TRIGGER AutoTrigger_OXT_OprXOpt_Delete
ON OXT_OprXOpt
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXT_OprXOpt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXT_OprXOpt'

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
    WHERE TAM_TabelaNazwa = 'OXT_OprXOpt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXT_OprXOpt WHERE OXT_ID IN (SELECT d.OXT_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXT_OprXOpt'

END
";
			return SO;
		}
    }
}
