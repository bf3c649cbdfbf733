/*
 * Defines an INSTEAD OF DELETE trigger on KNT_KontrahenciNotatki, returned as a DBStoredObject.
 * For sessions whose APP_NAME() is not one of the three listed names, it looks up the station by
 * HOST_NAME() and the table's TAM_TabeleMetadane row, and refuses the delete on a non-central
 * station when the flags allow this. Otherwise it deletes the DELETED keys from the table and
 * calls dbo.spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	public class AutoTrigger_KNT_KontrahenciNotatki_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			dSO._Name = "AutoTrigger_KNT_KontrahenciNotatki_Delete";
			dSO._Typ = DBStoredObjectTypes.TR;
			// Unlike the KKW trigger, no row is protected, so the branch check is the only
			// refusal. Example: a station with VSSP_CzyCentrala = 0 and metadata with two-way 0,
			// non-deletable 0 and send 1 rejects the whole delete and rolls it back. With no
			// matching station row, @runCzyCentrala stays 1 and the delete proceeds.
			dSO._Text = 
@"
CREATE TRIGGER AutoTrigger_KNT_KontrahenciNotatki_Delete
ON KNT_KontrahenciNotatki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KNT_KontrahenciNotatki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KNT_KontrahenciNotatki'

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
    WHERE TAM_TabelaNazwa = 'KNT_KontrahenciNotatki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KNT_KontrahenciNotatki WHERE KNT_ID IN (SELECT d.KNT_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KNT_KontrahenciNotatki'

END
";
			return dSO;
		}
	}
}
