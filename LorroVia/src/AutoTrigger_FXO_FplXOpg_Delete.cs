/*
 * Builds a DBStoredObject for an INSTEAD OF DELETE trigger on FXO_FplXOpg. For callers whose
 * APP_NAME is not one of the three listed, it reads the newest STA_Stanowiska row for HOST_NAME
 * and this table's TAM_TabeleMetadane flags. It rejects the delete with a severity 16 error and
 * rollback when they show a non-central workstation, one-way sending, a deletable table and data
 * sending, subject to the activity-date term. Otherwise it deletes the FXO_ID values found in
 * DELETED and then calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_FXO_FplXOpg_Delete
	{
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_FXO_FplXOpg_Delete";
            SO._Typ = DBStoredObjectTypes.TR;
            // @runCzyBylaZmianaIstotnychPol is fixed at 1 here, so only the workstation, metadata
            // and activity-date terms decide a rejection. If the lookups find nothing, the
            // defaults let the delete through: with no workstation row @runCzyCentrala stays 1,
            // and with no metadata row @runCzyWysylkaDwukierunkowa stays 1.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_FXO_FplXOpg_Delete
ON FXO_FplXOpg
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FXO_FplXOpg'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FXO_FplXOpg'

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
    WHERE TAM_TabelaNazwa = 'FXO_FplXOpg' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM FXO_FplXOpg WHERE FXO_ID IN (SELECT d.FXO_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'FXO_FplXOpg'

END
";
            return SO;
        }
    }
}
