/*
 * Builds a DBStoredObject for an INSTEAD OF DELETE trigger on IXU_IspXUdh. For callers whose
 * APP_NAME is not one of the three listed, it loads the newest workstation row matching HOST_NAME
 * and the table's metadata flags. It refuses the delete, with a severity 16 error and rollback,
 * when these describe a non-central workstation, one-way sending, a deletable table and data
 * sending, subject to the activity-date term. Otherwise it removes the IXU_ID values listed in
 * DELETED and calls spTZM_ZapiszZmiane once afterwards.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_IXU_IspXUdh_Delete
	{
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_IXU_IspXUdh_Delete";
            SO._Typ = DBStoredObjectTypes.TR;
            // For deletes the significant-change flag is always 1, so the outcome depends only on
            // the looked-up flags and the activity date. Lookups that return no row keep the
            // starting values: @runCzyCentrala 1 or @runCzyWysylkaDwukierunkowa 1, and either one
            // allows the delete.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_IXU_IspXUdh_Delete
ON IXU_IspXUdh
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXU_IspXUdh'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXU_IspXUdh'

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
    WHERE TAM_TabelaNazwa = 'IXU_IspXUdh' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM IXU_IspXUdh WHERE IXU_ID IN (SELECT d.IXU_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'IXU_IspXUdh'

END
";
            return SO;
        }
    }
}
