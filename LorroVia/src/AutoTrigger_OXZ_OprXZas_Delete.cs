/*
 * Builds the stored-object definition of an INSTEAD OF DELETE trigger on OXZ_OprXZas, so the table
 * loses rows only through the trigger's own DELETE by OXZ_ID. Except in the ZALTARENSerwis,
 * ZALTARENSerwisApp and SQLRemoting sessions, the delete is first tested against a headquarters
 * rule. That rule uses the latest-active workstation for HOST_NAME() and the TAM_TabeleMetadane
 * flags of the table. Afterwards spTZM_ZapiszZmiane marks the table as changed.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_OXZ_OprXZas_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXZ_OprXZas_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Because the change flag starts at 1, the rule blocks a delete exactly when the
            // workstation is not headquarters and the table is one-way, deletable and sent. It
            // raises severity 16 and rolls back the entire transaction. Missing workstation or
            // metadata rows keep the permissive presets. Zero-row deletes still reach
            // spTZM_ZapiszZmiane.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXZ_OprXZas_Delete
ON OXZ_OprXZas
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXZ_OprXZas'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXZ_OprXZas'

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
    WHERE TAM_TabelaNazwa = 'OXZ_OprXZas' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXZ_OprXZas WHERE OXZ_ID IN (SELECT d.OXZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXZ_OprXZas'

END
";
            return dbStoredObject;
        }
    }
}
