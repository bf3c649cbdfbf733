/*
 * Produces an INSTEAD OF DELETE trigger on PXZ_PosXZgz whose only guard is the central-station
 * check; it has no reference checks and writes no log entries. Callers named ZALTARENSerwis,
 * ZALTARENSerwisApp or SQLRemoting skip the check. Everyone else is matched to a workstation by
 * HOST_NAME() and to table flags in TAM_TabeleMetadane, and may be refused with an error and a
 * rollback. Rows that pass are deleted by PXZ_ID, then spTZM_ZapiszZmiane is called once for the
 * table.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_PXZ_PosXZgz_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_PXZ_PosXZgz_Delete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// @runCzyBylaZmianaIstotnychPol is set to 1 and never reassigned, so its term in the
			// check always holds. If no station row matches, @runCzyCentrala keeps its default of
			// 1 and the delete goes ahead. A NULL last-activity date is replaced with getdate(),
			// which is before now plus 11 months.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PXZ_PosXZgz_Delete
ON PXZ_PosXZgz
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXZ_PosXZgz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXZ_PosXZgz'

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
    WHERE TAM_TabelaNazwa = 'PXZ_PosXZgz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM PXZ_PosXZgz WHERE PXZ_ID IN (SELECT d.PXZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PXZ_PosXZgz'

END
";
			return dbObj;
		}
	}
}
