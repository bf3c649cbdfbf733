/*
 * Builds a DBStoredObject of type TR whose text creates an INSTEAD OF DELETE trigger on
 * KAK_KontrahenciAnonimizacjaKontrahentow. Unless APP_NAME is one of the three service names, the
 * trigger first finds the newest STA_Stanowiska row for HOST_NAME and the table's
 * TAM_TabeleMetadane flags, and from these it may reject the whole statement. If the statement is
 * not rejected, the trigger deletes the rows itself and then calls spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Delete
    {
        /// <summary>
        /// Each call returns a new object, and _Name matches the name in the CREATE TRIGGER
        /// statement inside _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Delete";
            result._Typ = DBStoredObjectTypes.TR;

            // When no workstation row matches HOST_NAME, @runCzyCentrala keeps its default of 1,
            // so the central-only check is skipped. Service callers skip the ID 1 guard too. If a
            // regular app deletes IDs 1 and 5, both deletes are rolled back. The final DELETE runs
            // inside this INSTEAD OF trigger on its own table, so SQL Server does not fire the
            // trigger again.
            result._Text = @"
CREATE TRIGGER AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Delete
ON KAK_KontrahenciAnonimizacjaKontrahentow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KAK_KontrahenciAnonimizacjaKontrahentow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KAK_KontrahenciAnonimizacjaKontrahentow'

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
    WHERE TAM_TabelaNazwa = 'KAK_KontrahenciAnonimizacjaKontrahentow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KAK_ID FROM DELETED d WHERE KAK_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM KAK_KontrahenciAnonimizacjaKontrahentow WHERE KAK_ID IN (SELECT d.KAK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KAK_KontrahenciAnonimizacjaKontrahentow'

END
";
            return result;
        }
    }
}
