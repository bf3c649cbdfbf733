/*
 * Defines an INSTEAD OF DELETE trigger on KKW_KonwersjaKoduPocztowegoNaWojewodztwa, returned as a
 * DBStoredObject. For sessions whose APP_NAME() is not one of the three listed names, it reads the
 * station and table metadata. It then refuses the delete on a non-central station when the flags
 * allow this, and refuses any delete that includes KKW_ID 1. Otherwise it deletes the DELETED keys
 * from the table itself, which fires the AFTER DELETE trigger defined in the Komunikacja class,
 * and then calls dbo.spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	public class AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			dSO._Name = "AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete";
			dSO._Typ = DBStoredObjectTypes.TR;
			// @runCzyBylaZmianaIstotnychPol starts at 1 and is never recomputed, so the branch
			// check depends only on the station and metadata values. The branch check runs before
			// the KKW_ID 1 check, and a failure in either rolls back every row of the statement.
			// Applications in the list skip both checks and may delete KKW_ID 1.
			dSO._Text = 
@"
CREATE TRIGGER AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete
ON KKW_KonwersjaKoduPocztowegoNaWojewodztwa
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KKW_KonwersjaKoduPocztowegoNaWojewodztwa'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KKW_KonwersjaKoduPocztowegoNaWojewodztwa'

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
    WHERE TAM_TabelaNazwa = 'KKW_KonwersjaKoduPocztowegoNaWojewodztwa' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KKW_ID FROM DELETED d WHERE KKW_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM KKW_KonwersjaKoduPocztowegoNaWojewodztwa WHERE KKW_ID IN (SELECT d.KKW_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KKW_KonwersjaKoduPocztowegoNaWojewodztwa'

END
";
			return dSO;
		}
	}
}
