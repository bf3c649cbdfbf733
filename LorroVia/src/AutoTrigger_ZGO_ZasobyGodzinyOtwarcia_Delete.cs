/*
 * CreateStoredObject returns a DBStoredObject carrying the name, trigger type and T-SQL of an
 * INSTEAD OF DELETE trigger on ZGO_ZasobyGodzinyOtwarcia. For sessions other than ZALTARENSerwis,
 * ZALTARENSerwisApp and SQLRemoting, the trigger reads workstation and metadata flags and may
 * refuse the delete. Otherwise it removes the DELETED rows by ZGO_ID and then calls
 * spTZM_ZapiszZmiane with the table name. It writes no per-row log and touches no child tables.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ZGO_ZasobyGodzinyOtwarcia, following the same
    /// pattern as ZSL and ZGW.
    /// </summary>
    public class AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Delete
    {
        /// <summary>
        /// Example: a workstation with VSSP_CzyCentrala 0 and metadata flags two-way sync 0,
        /// nieusuwalna 0 and send 1 last showed activity a month ago. That date is earlier than
        /// eleven months ahead, so every condition holds and the delete is refused. With
        /// VSSP_CzyCentrala 1, the same delete goes through. A SQLRemoting session skips the
        /// lookups entirely and always reaches the DELETE.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oObj = new DBStoredObject();
            // This name matches the one after CREATE TRIGGER in _Text, so a rename has to change
            // both.
            oObj._Name = "AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Delete";
            oObj._Typ = DBStoredObjectTypes.TR;
            // RAISERROR with severity 16 followed by ROLLBACK TRAN undoes the caller's whole
            // transaction, not only this delete. The RETURN after them keeps the DELETE and
            // spTZM_ZapiszZmiane from running.
            oObj._Text = @"
CREATE TRIGGER AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Delete
ON ZGO_ZasobyGodzinyOtwarcia
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGO_ZasobyGodzinyOtwarcia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGO_ZasobyGodzinyOtwarcia'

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
    WHERE TAM_TabelaNazwa = 'ZGO_ZasobyGodzinyOtwarcia' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZGO_ZasobyGodzinyOtwarcia WHERE ZGO_ID IN (SELECT d.ZGO_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZGO_ZasobyGodzinyOtwarcia'

END
";

            // Only the description is returned; no SQL runs in this method.
            return oObj;
        }
    }
}
