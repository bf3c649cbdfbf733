/*
 * Produces the descriptor for an INSTEAD OF DELETE trigger on KSA_KontrahenciSaldaAbonamenty, with
 * the SQL held only as text in _Text. Unless APP_NAME() is one of the three service names, the
 * trigger reads the caller's workstation by HOST_NAME() and the table's TAM_TabeleMetadane flags,
 * and it may refuse the delete. Otherwise it removes the DELETED rows by KSA_ID and then calls
 * spTZM_ZapiszZmiane once per statement.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF DELETE trigger on KSA_KontrahenciSaldaAbonamenty that applies the
    /// head-office-only rule, then deletes by KSA_ID and records the change.
    /// </summary>
    public class AutoTrigger_KSA_KontrahenciSaldaAbonamenty_Delete
    {
        /// <summary>
        /// Fills a fresh DBStoredObject on each call and runs no SQL. The three field assignments
        /// do not depend on one another.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // _Name matches the name in the CREATE TRIGGER text, so renaming one means renaming
            // the other.
            obj._Name = "AutoTrigger_KSA_KontrahenciSaldaAbonamenty_Delete";
            // Example: a branch workstation (VSSP_CzyCentrala 0) whose TAM row holds 0, 0, 1 and
            // whose last activity was yesterday passes every test, since yesterday is before now
            // plus eleven months, so the delete is refused. A null activity date becomes getdate()
            // and also passes. Being INSTEAD OF, the trigger reaches spTZM_ZapiszZmiane even when
            // no row matched.
            obj._Typ = DBStoredObjectTypes.TR;
            // A missing TAM_TabeleMetadane row keeps the defaults: two-way sync set to 1, which
            // disables the block. The block needs all five flags to line up. ROLLBACK TRAN undoes
            // the caller's whole transaction, not just this statement.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KSA_KontrahenciSaldaAbonamenty_Delete
ON KSA_KontrahenciSaldaAbonamenty
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KSA_KontrahenciSaldaAbonamenty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KSA_KontrahenciSaldaAbonamenty'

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
    WHERE TAM_TabelaNazwa = 'KSA_KontrahenciSaldaAbonamenty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KSA_KontrahenciSaldaAbonamenty WHERE KSA_ID IN (SELECT d.KSA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KSA_KontrahenciSaldaAbonamenty'

END
";
            return obj;
        }
    }
}
