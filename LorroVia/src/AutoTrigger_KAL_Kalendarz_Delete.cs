/*
 * Supplies the text of an INSTEAD OF DELETE trigger on KAL_Kalendarz. Unless APP_NAME() is one of
 * three service names, the trigger finds the newest STA_Stanowiska row for HOST_NAME() and reads
 * the table's TAM_TabeleMetadane flags. It rolls back with an error when the edit lock applies.
 * Otherwise it deletes the requested KAL_ID rows itself and then calls spTZM_ZapiszZmiane for the
 * table.
 */
namespace LorroVia {
    public class AutoTrigger_KAL_Kalendarz_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_KAL_Kalendarz_Delete";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, its own DELETE is what removes rows; without it,
            // deletes would report success and change nothing. @runCzyBylaZmianaIstotnychPol is
            // fixed at 1, so only the other flags and the date decide the lock. An activity date
            // of yesterday is before now plus 11 months and passes. With no STA row the date stays
            // NULL, the test is not true, and nothing is blocked.
            o._Text = @"
CREATE TRIGGER AutoTrigger_KAL_Kalendarz_Delete
ON KAL_Kalendarz
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KAL_Kalendarz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KAL_Kalendarz'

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
    WHERE TAM_TabelaNazwa = 'KAL_Kalendarz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KAL_Kalendarz WHERE KAL_ID IN (SELECT d.KAL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KAL_Kalendarz'

END
";
            return o;
        }
    }
}
