/*
 * Returns a DBStoredObject holding an INSTEAD OF DELETE trigger for ZSL_ZamowieniaSzablonyLinijki.
 * Outside the three exempt application names, the trigger reads the newest-activity workstation
 * for HOST_NAME and the table's metadata flags. It stops a delete made on a non-central
 * workstation for a table that is not two-way, not undeletable and marked to send data. Rows that
 * pass are deleted by ID from DELETED, and the change is recorded through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oObj = new DBStoredObject();
            oObj._Name = "AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Delete";
            oObj._Typ = DBStoredObjectTypes.TR;
            // The rejection uses RAISERROR at severity 16 followed by ROLLBACK TRAN and RETURN, so
            // the whole statement is undone and the DELETE and spTZM_ZapiszZmiane are never
            // reached. If the trigger body left out its own DELETE, no row would be removed at
            // all, because INSTEAD OF replaces the original statement.
            oObj._Text = @"
CREATE TRIGGER AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Delete
ON ZSL_ZamowieniaSzablonyLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZSL_ZamowieniaSzablonyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZSL_ZamowieniaSzablonyLinijki'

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
    WHERE TAM_TabelaNazwa = 'ZSL_ZamowieniaSzablonyLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZSL_ZamowieniaSzablonyLinijki WHERE ZSL_ID IN (SELECT d.ZSL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZSL_ZamowieniaSzablonyLinijki'

END
";

            return oObj;
        }
    }
}
