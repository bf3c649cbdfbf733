/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on KXD_KonXKonDoFV, kept as SQL text in
 * _Text. For callers whose APP_NAME() is not a service name, the trigger reads the most recently
 * active STA_Stanowiska row for HOST_NAME() and the TAM_TabeleMetadane flags for KXD_KonXKonDoFV.
 * When every condition marks a branch site whose table is not sent both ways, it raises an error
 * and rolls back. Otherwise it deletes by KXD_ID and records the change through
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF DELETE trigger on KXD_KonXKonDoFV that applies the head-office-only check, then
    /// deletes the rows. Unlike LOW, it writes no log entries.
    /// </summary>
    public class AutoTrigger_KXD_KonXKonDoFV_Delete
    {
        /// <summary>
        /// Returns a new DBStoredObject each time, setting only its name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KXD_KonXKonDoFV_Delete";
            // Several STA_Stanowiska rows with the same computer name resolve to the one with the
            // latest STA_DataOstatniejAktywnosci. The variables are overwritten only when a row is
            // found, so a lookup that finds nothing keeps the defaults set before it.
            obj._Typ = DBStoredObjectTypes.TR;
            // Defaults leave @runCzyCentrala at 1 when no workstation row matches HOST_NAME(), so
            // unknown hosts are allowed through. If the final DELETE is removed, deletes are
            // silently swallowed.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KXD_KonXKonDoFV_Delete
ON KXD_KonXKonDoFV
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXD_KonXKonDoFV'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXD_KonXKonDoFV'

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
    WHERE TAM_TabelaNazwa = 'KXD_KonXKonDoFV' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KXD_KonXKonDoFV WHERE KXD_ID IN (SELECT d.KXD_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KXD_KonXKonDoFV'

END
";
            return obj;
        }
    }
}
