/*
 * Builds the SQL for an INSTEAD OF DELETE trigger on ZXR_ZabXRoz. Unless the connection comes from
 * one of three named applications, the trigger combines the caller's station row, found by
 * HOST_NAME(), with the table's metadata flags. If the combined check holds, it raises an error
 * and rolls back. Otherwise it deletes the DELETED rows by ZXR_ID and calls dbo.spTZM_ZapiszZmiane
 * for the table.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXR_ZabXRoz_Delete
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "AutoTrigger_ZXR_ZabXRoz_Delete";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Nothing is removed unless the final DELETE runs, because the trigger replaces the
            // original delete. The block needs a station with VSSP_CzyCentrala 0 plus a TAM row
            // with both two-way sending and undeletable set to 0. For example, a host with no STA
            // row keeps @runCzyCentrala at 1, so the rows are deleted and the change is recorded.
            // The RETURN after ROLLBACK stops that final DELETE.
            _Trigger._Text = 
@"
CREATE TRIGGER AutoTrigger_ZXR_ZabXRoz_Delete
ON ZXR_ZabXRoz
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXR_ZabXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXR_ZabXRoz'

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
    WHERE TAM_TabelaNazwa = 'ZXR_ZabXRoz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZXR_ZabXRoz WHERE ZXR_ID IN (SELECT d.ZXR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZXR_ZabXRoz'

END
";
            return _Trigger;
        }
    }
}
