/*
 * Builds the stored-object definition of an INSTEAD OF DELETE trigger on OXW_ObrXWyr, so rows
 * leave the table only through the trigger's own DELETE by OXW_ID. Ordinary sessions first pass a
 * headquarters check based on the HOST_NAME() workstation and the table's TAM_TabeleMetadane row.
 * Sessions named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip that check.
 * spTZM_ZapiszZmiane is then called for the table.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_OXW_ObrXWyr_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXW_ObrXWyr_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The change flag is preset to 1, so every delete counts as a change. A
            // non-headquarters workstation with a one-way, deletable, sent table is therefore
            // refused, and ROLLBACK TRAN undoes the caller's whole transaction. If no workstation
            // or metadata row matches, the presets (headquarters 1, two-way 1) leave the delete
            // allowed. A DELETE that hits zero rows still fires the trigger and still records the
            // change.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXW_ObrXWyr_Delete
ON OXW_ObrXWyr
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXW_ObrXWyr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXW_ObrXWyr'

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
    WHERE TAM_TabelaNazwa = 'OXW_ObrXWyr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXW_ObrXWyr WHERE OXW_ID IN (SELECT d.OXW_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXW_ObrXWyr'

END
";
            return dbStoredObject;
        }
    }
}
