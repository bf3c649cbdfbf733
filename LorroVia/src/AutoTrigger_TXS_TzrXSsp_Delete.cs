/*
 * Builds the DBStoredObject for an INSTEAD OF DELETE trigger on TXS_TzrXSsp. The trigger looks up
 * the calling workstation and the table's metadata, and may refuse the whole delete. Otherwise it
 * deletes the rows listed in DELETED itself and then passes the table name to
 * dbo.spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TXS_TzrXSsp_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject ret = new DBStoredObject();
            ret._Name = "AutoTrigger_TXS_TzrXSsp_Delete";
            ret._Typ = DBStoredObjectTypes.TR;
            // The changed flag starts at 1 because every delete counts as a change, and the check
            // runs once per statement rather than per row. The delete is refused, with severity 16
            // and rollback, only for a non-central workstation whose metadata gives two-way 0,
            // non-deletable 0 and send-data 1, with an activity date before now plus eleven
            // months. When no workstation or metadata row matches, the defaults let the delete
            // through. The three listed applications skip the check entirely.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_TXS_TzrXSsp_Delete
ON TXS_TzrXSsp
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TXS_TzrXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TXS_TzrXSsp'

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
    WHERE TAM_TabelaNazwa = 'TXS_TzrXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM TXS_TzrXSsp WHERE TXS_ID IN (SELECT d.TXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'TXS_TzrXSsp'

END
";
            return ret;

        }
    }
}
