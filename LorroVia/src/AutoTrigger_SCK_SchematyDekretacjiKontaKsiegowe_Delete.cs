/*
 * Supplies the SQL text of an INSTEAD OF DELETE trigger on SCK_SchematyDekretacjiKontaKsiegowe,
 * wrapped in a DBStoredObject with the trigger's name and the TR type tag. The trigger lets the
 * delete through by re-issuing it for the IDs in DELETED, and then records the change through
 * spTZM_ZapiszZmiane. The exception is a client whose application name is not one of the three
 * listed, sitting at a workstation the lookup marks as non-central; that delete is refused.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Delete
	{
		/// <summary>
		/// Builds a fresh object on every call; nothing is cached or executed here.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Delete";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			// The defaults leave the delete allowed. With no matching workstation row,
			// @runCzyCentrala stays 1 and the activity date stays NULL, so the final test is not
			// true. Example: a non-central workstation, a TAM row with both flags 0 and sending
			// set to 1, and last activity yesterday, which is earlier than now plus 11 months; the
			// error is raised and the transaction rolled back. The inner DELETE on the same table
			// does not fire this INSTEAD OF trigger again, so it performs the real removal.
			StoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Delete
ON SCK_SchematyDekretacjiKontaKsiegowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCK_SchematyDekretacjiKontaKsiegowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCK_SchematyDekretacjiKontaKsiegowe'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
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
    WHERE TAM_TabelaNazwa = 'SCK_SchematyDekretacjiKontaKsiegowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SCK_SchematyDekretacjiKontaKsiegowe WHERE SCK_ID IN (SELECT d.SCK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SCK_SchematyDekretacjiKontaKsiegowe'

END
";
		return StoredObject;
		}
	}
}
