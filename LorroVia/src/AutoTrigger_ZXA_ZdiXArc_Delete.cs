/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZXA_ZdiXArc as a stored object with
 * name, type and SQL text. For connections outside the three listed service names, the trigger
 * applies only the head-office rule. It then deletes the rows named in DELETED by ZXA_ID and calls
 * spTZM_ZapiszZmiane once with the table name.
 */
namespace LorroVia
{
    public class AutoTrigger_ZXA_ZdiXArc_Delete
    {
        /// <summary>
        /// Generuje obiekt ze skryptem
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject newStoredObject = new TortaDor.DBStoredObject();

            newStoredObject._Name = "AutoTrigger_ZXA_ZdiXArc_Delete";
            newStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The DELETE inside the script targets the same table, and SQL Server does not fire an
            // INSTEAD OF trigger again for that statement, so the rows are removed rather than
            // handed back to this trigger. No field checks run. A delete is refused only when the
            // workstation found by HOST_NAME() is not head office and the table's metadata row
            // reads two-way 0, non-deletable 0, send-data 1.
            newStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXA_ZdiXArc_Delete
ON ZXA_ZdiXArc
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXA_ZdiXArc'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXA_ZdiXArc'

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
    WHERE TAM_TabelaNazwa = 'ZXA_ZdiXArc' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZXA_ZdiXArc WHERE ZXA_ID IN (SELECT d.ZXA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZXA_ZdiXArc'

END
";

            // Returns the filled object; the script is not run here.
            return newStoredObject;
        }
    }
}
