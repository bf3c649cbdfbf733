/*
 * Builds the DBStoredObject for an INSTEAD OF DELETE trigger on SXE_SspXFep. The trigger decides
 * whether the delete may go ahead, deletes the DELETED IDs itself, then calls spTZM_ZapiszZmiane
 * with the table name.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Holds only the factory that pairs the trigger name with type TR and its creation text.
    /// </summary>
    public class AutoTrigger_SXE_SspXFep_Delete
    {
        /// <summary>
        /// Connections named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip the checks and
        /// go straight to the delete. For other connections, the delete is allowed when there is no
        /// STA_Stanowiska row for HOST_NAME() or no TAM_TabeleMetadane row, because the defaults
        /// then fail the refusal test.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The change flag is preset to 1, so a delete always counts as a change. A NULL
            // activity date becomes getdate(), which is earlier than eleven months ahead and so
            // passes the date test. A refusal raises severity 16 and runs ROLLBACK TRAN on the
            // whole transaction.
            return new DBStoredObject { _Name = "AutoTrigger_SXE_SspXFep_Delete", _Typ = DBStoredObjectTypes.TR, _Text=@"
CREATE TRIGGER AutoTrigger_SXE_SspXFep_Delete
ON SXE_SspXFep
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXE_SspXFep'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXE_SspXFep'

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
    WHERE TAM_TabelaNazwa = 'SXE_SspXFep' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXE_SspXFep WHERE SXE_ID IN (SELECT d.SXE_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXE_SspXFep'

END
"};
        }
    }
}
