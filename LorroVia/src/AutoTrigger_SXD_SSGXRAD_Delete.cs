/*
 * Produces a descriptor whose INSTEAD OF DELETE trigger on SXD_SSGXRAD first decides whether the
 * delete may go ahead, then deletes the rows listed in DELETED and calls spTZM_ZapiszZmiane with
 * the table name. For callers outside the three exempt application names, the trigger looks up
 * their station by HOST_NAME() and reads the table's TAM_TabeleMetadane row. A matching
 * combination of values raises an error and rolls back the transaction. Exempt callers skip the
 * lookup and go straight to the delete.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXD_SSGXRAD_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_SXD_SSGXRAD_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // On a delete the change flag starts at 1, so only the station and metadata values
            // decide the outcome. If no STA_Stanowiska row matches the host, @runCzyCentrala stays
            // at 1 and the delete proceeds. A delete is rolled back when the station has
            // VSSP_CzyCentrala 0, the metadata row has TAM_CzyWysylkaDwukierunkowa 0,
            // TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1, and the activity date is in the
            // past. If the TAM row is missing, the defaults 1, 0 and 1 stay in place, and the
            // two-way default of 1 lets the delete pass.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SXD_SSGXRAD_Delete
ON SXD_SSGXRAD
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXD_SSGXRAD'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXD_SSGXRAD'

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
    WHERE TAM_TabelaNazwa = 'SXD_SSGXRAD' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXD_SSGXRAD WHERE SXD_ID IN (SELECT d.SXD_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXD_SSGXRAD'

END
";
            return dbObj;
        }
    }
}
