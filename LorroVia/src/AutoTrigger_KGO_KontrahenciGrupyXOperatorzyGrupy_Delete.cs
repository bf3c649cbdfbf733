/*
 * Produces a TortaDor.DBStoredObject that carries the name and CREATE TRIGGER text of an INSTEAD
 * OF DELETE trigger on KGO_KontrahenciGrupyXOperatorzyGrupy. When the trigger fires, it looks up
 * the calling station and the table's metadata row and may refuse the delete. It also protects the
 * row with KGO_ID 1. Otherwise it deletes the requested rows itself and then calls
 * dbo.spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    public class AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Delete
    {
        /// <summary>
        /// Returns a new object on each call. Nothing here connects to a database, so the SQL in
        /// _Text is not checked until something executes it.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject DBStoredObject;

            DBStoredObject = new TortaDor.DBStoredObject();
            DBStoredObject._Name = "AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Delete";
            DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Connections whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip both
            // checks and can delete any row, KGO_ID 1 included. Other callers are refused when
            // three conditions hold: a station row found by HOST_NAME() has VSSP_CzyCentrala 0;
            // the metadata row has TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0 and
            // TAM_CzyWysylacDane 1; and the last activity is earlier than now plus 11 months.
            // ROLLBACK TRAN also undoes the caller's enclosing transaction. The inner DELETE runs
            // inside this INSTEAD OF trigger, so it does not fire the trigger again.
            DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Delete
ON KGO_KontrahenciGrupyXOperatorzyGrupy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KGO_KontrahenciGrupyXOperatorzyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KGO_KontrahenciGrupyXOperatorzyGrupy'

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
    WHERE TAM_TabelaNazwa = 'KGO_KontrahenciGrupyXOperatorzyGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KGO_ID FROM DELETED d WHERE KGO_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM KGO_KontrahenciGrupyXOperatorzyGrupy WHERE KGO_ID IN (SELECT d.KGO_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KGO_KontrahenciGrupyXOperatorzyGrupy'

END
";




            return DBStoredObject;
        }
    }
}
