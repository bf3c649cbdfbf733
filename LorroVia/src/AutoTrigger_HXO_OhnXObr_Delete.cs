/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on HXO_OhnXObr that performs the delete
 * itself once a check passes. Sessions whose APP_NAME() is one of three listed names skip the
 * check. Other sessions are checked against the calling workstation, found by HOST_NAME() with the
 * most recent activity first, and against the table's row in TAM_TabeleMetadane. After the rows
 * are deleted, dbo.spTZM_ZapiszZmiane is called with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_HXO_OhnXObr_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_HXO_OhnXObr_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The delete is refused only when every flag lines up. @runCzyBylaZmianaIstotnychPol
            // stays 1 throughout. A lookup that finds no row keeps its defaults: with no
            // workstation row @runCzyCentrala stays 1, and with no metadata row two-way sending
            // stays 1, and either of these lets the delete through. Example: a workstation with
            // VSSP_CzyCentrala 0, metadata flags 0, 0, 1 and last activity yesterday gets the
            // error and a rollback, and RETURN skips both the DELETE and the change log.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_HXO_OhnXObr_Delete
ON HXO_OhnXObr
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'HXO_OhnXObr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'HXO_OhnXObr'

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
    WHERE TAM_TabelaNazwa = 'HXO_OhnXObr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM HXO_OhnXObr WHERE HXO_ID IN (SELECT d.HXO_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'HXO_OhnXObr'

END
";
            return dbObj;
        }
    }
}
