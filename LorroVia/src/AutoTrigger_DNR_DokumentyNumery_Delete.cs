/*
 * Produces a DBStoredObject of type TR whose text creates an INSTEAD OF DELETE trigger on
 * DNR_DokumentyNumery. Because the trigger replaces the delete, rows are removed only by its own
 * DELETE by DNR_ID from DELETED. That DELETE is followed by a spTZM_ZapiszZmiane call naming the
 * table. A central-only rule can stop both steps, but it is checked only for sessions whose
 * APP_NAME() is not among the three listed names.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DNR_DokumentyNumery_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DNR_DokumentyNumery_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // The block fires only when @runCzyCentrala is 0, @runCzyWysylkaDwukierunkowa is 0,
            // @runCzyTabelaNieusuwalna is 0, @runCzyWysylacDane is 1, and the activity date is
            // earlier than eleven months ahead. The first two default to 1, so a host with no
            // STA_Stanowiska row is never blocked, and neither is a table with no
            // TAM_TabeleMetadane row. When blocked, RAISERROR at severity 16 is followed by
            // ROLLBACK TRAN, which undoes the caller's whole transaction, and then by RETURN.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_DNR_DokumentyNumery_Delete
ON DNR_DokumentyNumery
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DNR_DokumentyNumery'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DNR_DokumentyNumery'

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
    WHERE TAM_TabelaNazwa = 'DNR_DokumentyNumery' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM DNR_DokumentyNumery WHERE DNR_ID IN (SELECT d.DNR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'DNR_DokumentyNumery'

END
";
            return obj;
        }

    }
}
