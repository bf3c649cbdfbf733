/*
 * Builds a type TR DBStoredObject that holds an INSTEAD OF DELETE trigger on CEW_CenyEwidencyjne.
 * The trigger does the delete itself, removing the CEW_ID values found in DELETED, and then calls
 * spTZM_ZapiszZmiane with the table name. For sessions whose APP_NAME() is not one of the three
 * listed names, it first reads the host's station row and the table's TAM_TabeleMetadane row. It
 * may then raise an error and roll back instead of deleting.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CEW_CenyEwidencyjne_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_CEW_CenyEwidencyjne_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // The trigger replaces the delete, so the final DELETE is the only step that removes
            // rows. The RAISERROR branch returns before both that DELETE and the change log. A
            // lookup that finds no row leaves its defaults in place, and the default of 1 for
            // @runCzyWysylkaDwukierunkowa on its own makes the block condition false. If several
            // stations share the host name, the one with the latest STA_DataOstatniejAktywnosci is
            // used.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_CEW_CenyEwidencyjne_Delete
ON CEW_CenyEwidencyjne
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CEW_CenyEwidencyjne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CEW_CenyEwidencyjne'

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
    WHERE TAM_TabelaNazwa = 'CEW_CenyEwidencyjne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM CEW_CenyEwidencyjne WHERE CEW_ID IN (SELECT d.CEW_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'CEW_CenyEwidencyjne'

END
";
            return obj;
        }

    }
}
