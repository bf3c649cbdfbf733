/*
 * Two static factories return DBStoredObject descriptors for triggers on ZXW_ZasXZwy, each holding
 * a trigger name, the TR type and the CREATE TRIGGER script; nothing here runs SQL. For ordinary
 * client applications the INSTEAD OF DELETE trigger may reject the delete. Otherwise it deletes
 * the rows itself and calls spTZM_ZapiszZmiane with the table name. That inner DELETE fires the
 * AFTER DELETE trigger, which queues each removed ZXW_ID in URE_UsunieteRekordy as unsent and
 * drops the KMR_KomunikacjaRekordy rows keyed by 'ZXW'.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia
{
    public class AutoTrigger_ZXW_ZasXZwy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_ZXW_ZasXZwy_Delete_Komunikacja";
            // The IF EXISTS guards only the INSERT; the KMR delete runs after it either way and
            // matches nothing when DELETED is empty.
            result._Typ = DBStoredObjectTypes.TR;
            // The existence check is made per deleted row, so only IDs not already queued
            // are inserted.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ZXW_ZasXZwy_Delete_Komunikacja 
    ON ZXW_ZasXZwy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXW_ZasXZwy', 
        ZXW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZXW_ZasXZwy' and URE_TabelaID = ZXW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZXW' AND KMR_TabelaID = ZXW_ID

END
";
            return result;

        }
    }
}
namespace LorroVia {
    public class AutoTrigger_ZXW_ZasXZwy_Delete {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_ZXW_ZasXZwy_Delete";
            result._Typ = DBStoredObjectTypes.TR;
            // A delete is rejected only when every condition holds together: the newest
            // STA_Stanowiska row for HOST_NAME() has VSSP_CzyCentrala 0, the table's TAM row has
            // two-way sending 0, non-deletable 0 and sending 1, and the activity date is before
            // now plus 11 months. With no matching station row, CzyCentrala keeps its default 1
            // and the delete goes through; a missing TAM row keeps two-way sending at 1, with the
            // same result. Service applications skip these checks entirely.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ZXW_ZasXZwy_Delete
ON ZXW_ZasXZwy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXW_ZasXZwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXW_ZasXZwy'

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
    WHERE TAM_TabelaNazwa = 'ZXW_ZasXZwy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZXW_ZasXZwy WHERE ZXW_ID IN (SELECT d.ZXW_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZXW_ZasXZwy'

END
";
            return result;
        }
    }
}
