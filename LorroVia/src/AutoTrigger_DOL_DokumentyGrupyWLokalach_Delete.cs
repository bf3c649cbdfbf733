// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an INSTEAD OF DELETE trigger on DOL_DokumentyGrupyWLokalach. The caller's DELETE
    /// removes nothing until the trigger's own DELETE by the IDs in DELETED, which is followed by
    /// one spTZM_ZapiszZmiane call.
    /// </summary>
    public class AutoTrigger_DOL_DokumentyGrupyWLokalach_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DOL_DokumentyGrupyWLokalach_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Sessions whose APP_NAME() is none of the three listed names face a station check
            // first. It rolls back when the station found for HOST_NAME() is not central, two-way
            // sending and non-deletable are off, sending data is on and the activity date is
            // before eleven months from now. Next comes the default-row check: if any deleted row
            // has DOL_ID 1, the whole statement is rolled back, other rows included. The listed
            // applications skip both checks and can delete ID 1.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_DOL_DokumentyGrupyWLokalach_Delete
ON DOL_DokumentyGrupyWLokalach
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DOL_DokumentyGrupyWLokalach'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DOL_DokumentyGrupyWLokalach'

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
    WHERE TAM_TabelaNazwa = 'DOL_DokumentyGrupyWLokalach' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.DOL_ID FROM DELETED d WHERE DOL_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM DOL_DokumentyGrupyWLokalach WHERE DOL_ID IN (SELECT d.DOL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'DOL_DokumentyGrupyWLokalach'

END
";

            return dbObj;
        }
    }


}
