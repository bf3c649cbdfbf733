/*
 * Produces the script for an INSTEAD OF DELETE trigger on OHL_OfertyHoteloweLinijki, so a DELETE
 * removes nothing until the trigger's own final DELETE runs for the IDs in DELETED. Before that,
 * sessions whose APP_NAME() is not one of the three names in the IF are checked against the
 * calling workstation and the table's metadata, and may be refused. After deleting, the trigger
 * calls spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
    public class AutoTrigger_OHL_OfertyHoteloweLinijki_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            objDBStoredObject._Name = "AutoTrigger_OHL_OfertyHoteloweLinijki_Delete";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The flags start at values that let the delete through, and SELECT TOP 1 assigns
            // nothing when no workstation or metadata row matches, so the defaults stay. Example:
            // VSSP_CzyCentrala 0 with metadata two-way 0, undeletable 0 and send 1 raises the
            // 'tylko w centrali' error and rolls back. The OHL_ID = 1 refusal sits in the same
            // block, so the three listed applications skip both checks.
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OHL_OfertyHoteloweLinijki_Delete
ON OHL_OfertyHoteloweLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHL_OfertyHoteloweLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHL_OfertyHoteloweLinijki'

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
    WHERE TAM_TabelaNazwa = 'OHL_OfertyHoteloweLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.OHL_ID FROM DELETED d WHERE OHL_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM OHL_OfertyHoteloweLinijki WHERE OHL_ID IN (SELECT d.OHL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OHL_OfertyHoteloweLinijki'

END
";
            return objDBStoredObject;
        }
    }

}
