/*
 * Builds the definition of an INSTEAD OF DELETE trigger on SXL_SspXFel, returned as a
 * DBStoredObject. Because the trigger replaces the delete, rows are removed only by its own
 * DELETE, which matches SXL_ID against DELETED and is followed by a call to spTZM_ZapiszZmiane for
 * the table. Before that, the trigger may refuse the delete, based on the workstation found by
 * host name and on the table's row in TAM_TabeleMetadane.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Plik wygenerwany automatycznie 2021-08-13 09:37:46
    /// Trigger do usuwania rekordów w tablicy SXL_SspXFel
    /// Trigger usuwa wszystkie dane i nie przygotowuje ich do informacji o zmianie
    /// </summary>
    public class AutoTrigger_SXL_SspXFel_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbo = new DBStoredObject();
            dbo._Name = @"AutoTrigger_SXL_SspXFel_Delete";
            dbo._Typ = DBStoredObjectTypes.TR;
            // Connections whose APP_NAME is one of the three listed names skip the check. If no
            // workstation row or metadata row matches, SELECT TOP 1 leaves the defaults in place,
            // and those defaults let the delete through. The delete is refused with a severity 16
            // error and a rollback only for a non-central workstation, on a one-way, deletable,
            // sent table, whose last activity is earlier than eleven months from now.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_SXL_SspXFel_Delete
ON SXL_SspXFel
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXL_SspXFel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXL_SspXFel'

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
    WHERE TAM_TabelaNazwa = 'SXL_SspXFel' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXL_SspXFel WHERE SXL_ID IN (SELECT d.SXL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXL_SspXFel'

END
";
            return dbo;
        }
    }
}
