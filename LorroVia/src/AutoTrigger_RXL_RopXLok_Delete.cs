/*
 * Describes an INSTEAD OF DELETE trigger on RXL_RopXLok, so the statement's own DELETE never
 * touches the table; the trigger deletes the rows listed in DELETED itself and then calls
 * spTZM_ZapiszZmiane with the table name. Before that, callers whose APP_NAME() is not one of the
 * three listed service names are checked against a head-office lock.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RXL_RopXLok_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            // For a delete the change flag is fixed at 1, so the lock depends only on the most
            // recently active STA_Stanowiska row for HOST_NAME() and the table's
            // TAM_TabeleMetadane row. With no matching workstation @runCzyCentrala keeps its
            // default 1 and the delete goes ahead. A block raises severity 16 and rolls back the
            // caller's whole transaction.
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RXL_RopXLok_Delete",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"
CREATE TRIGGER AutoTrigger_RXL_RopXLok_Delete
ON RXL_RopXLok
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXL_RopXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXL_RopXLok'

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
    WHERE TAM_TabelaNazwa = 'RXL_RopXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM RXL_RopXLok WHERE RXL_ID IN (SELECT d.RXL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RXL_RopXLok'

END
"
            };
        }
    }
}
