/*
 * Builds the definition of an INSTEAD OF DELETE trigger on PAR_Parametry, so its SQL runs in place
 * of the delete. For sessions whose APP_NAME() is not one of three service names, it reads the
 * workstation and table metadata and rejects the delete under a central-only rule or when PAR_ID 1
 * is among the rows. Otherwise it deletes the DELETED rows itself and calls dbo.spTZM_ZapiszZmiane
 * with the table name.
 */
namespace LorroVia
{
    public class AutoTrigger_PAR_Parametry_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            // If SELECT TOP 1 finds no STA_Stanowiska or TAM_TabeleMetadane row, the flags keep
            // their preset values, and the preset @runCzyCentrala = 1 lets the delete through.
            storedObject._Name = "AutoTrigger_PAR_Parametry_Delete";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The central-only rule needs all flags to agree and an activity date before now plus
            // 11 months. Example: a workstation last active yesterday, or with NULL turned into
            // GETDATE(), passes that date test.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_PAR_Parametry_Delete
ON PAR_Parametry
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PAR_Parametry'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PAR_Parametry'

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
    WHERE TAM_TabelaNazwa = 'PAR_Parametry' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.PAR_ID FROM DELETED d WHERE PAR_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM PAR_Parametry WHERE PAR_ID IN (SELECT d.PAR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PAR_Parametry'

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            // RAISERROR, then ROLLBACK TRAN, then RETURN stops the trigger before its own DELETE,
            // and that DELETE does not fire this INSTEAD OF trigger again.
            return storedObject;
        }
    }
}
