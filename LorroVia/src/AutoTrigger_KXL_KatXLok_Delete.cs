/*
 * Describes an INSTEAD OF DELETE trigger on KXL_KatXLok as a DBStoredObject that holds a name, a
 * type marker and the CREATE TRIGGER script. CreateStoredObject only fills those fields and runs
 * no SQL itself. _Name repeats the trigger name written in the script, so renaming one means
 * renaming the other.
 */
namespace LorroVia
{
    using TortaDor;
    public class AutoTrigger_KXL_KatXLok_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var ret = new DBStoredObject();
            ret._Name = @"AutoTrigger_KXL_KatXLok_Delete";
            ret._Typ = DBStoredObjectTypes.TR;
            // The three service app names skip the checks. For any other session, the script reads
            // the most recently active workstation for HOST_NAME() and the table's
            // TAM_TabeleMetadane flags. SELECT TOP 1 keeps the defaults when nothing matches, and
            // the default CzyCentrala = 1 then lets the delete pass. The delete is refused with a
            // severity 16 error and rollback only for a non-central workstation whose flags read
            // two-way 0, undeletable 0 and send 1. Otherwise the rows are deleted by KXL_ID from
            // DELETED and spTZM_ZapiszZmiane is called with the table name.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_KXL_KatXLok_Delete
ON KXL_KatXLok
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXL_KatXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXL_KatXLok'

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
    WHERE TAM_TabelaNazwa = 'KXL_KatXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KXL_KatXLok WHERE KXL_ID IN (SELECT d.KXL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KXL_KatXLok'

END
";
            return ret;
        }
    }
}
