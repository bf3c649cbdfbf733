/*
 * Builds the stored script of a SQL Server INSTEAD OF DELETE trigger on TRX_TrasyPowiazania. When
 * APP_NAME() is not one of the three service names, it loads the workstation flags and the
 * table-metadata flags. It refuses the delete with RAISERROR and ROLLBACK when the central-only
 * rule holds. Otherwise, and always for service connections, it deletes the DELETED rows by TRX_ID
 * and then calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia {

    public class AutoTrigger_TRX_TrasyPowiazania_Delete {

        public static DBStoredObject CreateStoredObject() {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_TRX_TrasyPowiazania_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // Unlike the update trigger, the change flag starts at 1, so every delete counts as a
            // change and the refusal depends only on the workstation and metadata flags. With no
            // matching workstation row the central flag stays 1 and the delete goes through. No
            // per-row log entry is written here.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_TRX_TrasyPowiazania_Delete
ON TRX_TrasyPowiazania
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TRX_TrasyPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TRX_TrasyPowiazania'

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
    WHERE TAM_TabelaNazwa = 'TRX_TrasyPowiazania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM TRX_TrasyPowiazania WHERE TRX_ID IN (SELECT d.TRX_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'TRX_TrasyPowiazania'

END
";
            return obj;
        }
    }
}
