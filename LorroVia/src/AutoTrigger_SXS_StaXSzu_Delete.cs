/*
 * Returns a DBStoredObject holding an INSTEAD OF DELETE trigger on SXS_StaXSzu. Because INSTEAD OF
 * replaces the caller's statement, the script deletes the rows listed in DELETED itself and then
 * calls spTZM_ZapiszZmiane. Before that, callers outside the three named applications may be
 * refused.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXS_StaXSzu_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_SXS_StaXSzu_Delete";
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            // For those callers, the flags come from the station row matching HOST_NAME() (most
            // recently active first) and from the TAM_TabeleMetadane row. The delete is rolled
            // back only when the station is not head office, the table is neither two-way nor
            // undeletable, data is sent, and the activity date is earlier than eleven months from
            // now. The change flag is fixed at 1 here. If no station or metadata row is found, the
            // defaults 1 for head office and 1 for two-way sending stay in place, so nothing is
            // blocked.
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_SXS_StaXSzu_Delete
ON SXS_StaXSzu
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXS_StaXSzu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXS_StaXSzu'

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
    WHERE TAM_TabelaNazwa = 'SXS_StaXSzu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXS_StaXSzu WHERE SXS_ID IN (SELECT d.SXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXS_StaXSzu'

END
";
            return _dbstoredobject;
        }
    }
}
