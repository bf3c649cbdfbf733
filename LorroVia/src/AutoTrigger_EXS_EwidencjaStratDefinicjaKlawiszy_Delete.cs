/*
 * Supplies the SQL definition of a delete trigger on EXS_EwidencjaStratDefinicjaKlawiszy that
 * either refuses the whole statement under the head-office rule or carries out the delete itself.
 * The workstation and metadata lookups run first, then the delete and the spTZM_ZapiszZmiane call,
 * with nothing else between them.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF DELETE trigger with the same head-office check as the FVR trigger, taking its
    /// defaults from the same workstation and metadata lookup. It has no default-row, foreign-key
    /// or logging steps. Once the check passes, and always for service sessions, it deletes by
    /// EXS_ID and then calls spTZM_ZapiszZmiane for the table.
    /// </summary>
    public class AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Delete
    {
        /// <summary>
        /// Each call builds a fresh object from constant strings and takes no input, so repeated
        /// calls give equal definitions.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The trigger runs instead of the delete, so only the DELETE on EXS_ID inside it
            // removes rows. When the check raises and returns, the rows stay and the caller's
            // transaction is rolled back. As in the FVR trigger, a host with no matching
            // workstation keeps @runCzyCentrala at 1 and @runDataAktywnosci at NULL, so the check
            // does not fire. @Komunikat stays empty unless the check fails.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Delete
ON EXS_EwidencjaStratDefinicjaKlawiszy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'EXS_EwidencjaStratDefinicjaKlawiszy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'EXS_EwidencjaStratDefinicjaKlawiszy'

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
    WHERE TAM_TabelaNazwa = 'EXS_EwidencjaStratDefinicjaKlawiszy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM EXS_EwidencjaStratDefinicjaKlawiszy WHERE EXS_ID IN (SELECT d.EXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'EXS_EwidencjaStratDefinicjaKlawiszy'

END
";

            // _Name and the CREATE TRIGGER name inside _Text are the same string; keep them in
            // step if either one changes.
            return dbStoredObject;
        }
    }
}
