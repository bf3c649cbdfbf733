/*
 * Builds a type TR DBStoredObject whose text is an INSTEAD OF DELETE trigger on
 * FPN_FormyPlatnosciNominaly. The trigger removes rows itself with a DELETE by FPN_ID from
 * DELETED, then records the change through spTZM_ZapiszZmiane. For sessions outside the three
 * listed APP_NAME() values, the station of HOST_NAME() and the table's TAM_TabeleMetadane flags
 * are read first, and both steps can be cancelled.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FPN_FormyPlatnosciNominaly_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_FPN_FormyPlatnosciNominaly_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // Example: a host whose station has VSSP_CzyCentrala 0, with a table metadata row
            // whose TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is 0 and
            // TAM_CzyWysylacDane is 1, and a recent activity date, gets the error. ROLLBACK TRAN
            // then undoes the caller's transaction, and nothing is deleted or logged. If
            // TAM_CzyWysylacDane is 0, or the host's station is central, the delete goes ahead. A
            // null STA_DataOstatniejAktywnosci on the chosen station is replaced by getdate(),
            // which passes the date test.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_FPN_FormyPlatnosciNominaly_Delete
ON FPN_FormyPlatnosciNominaly
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FPN_FormyPlatnosciNominaly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FPN_FormyPlatnosciNominaly'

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
    WHERE TAM_TabelaNazwa = 'FPN_FormyPlatnosciNominaly' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM FPN_FormyPlatnosciNominaly WHERE FPN_ID IN (SELECT d.FPN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'FPN_FormyPlatnosciNominaly'

END
";
            return obj;
        }

    }
}
