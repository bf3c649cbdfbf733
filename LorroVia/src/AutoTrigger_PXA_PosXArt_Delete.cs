/*
 * Builds the definition of an INSTEAD OF DELETE trigger on PXA_PosXArt. For sessions outside three
 * service names, its SQL reads the workstation and table metadata and rejects the delete under the
 * central-only rule or when PXA_ID 1 is among the rows. Otherwise it deletes the DELETED rows
 * itself and calls dbo.spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
    public class AutoTrigger_PXA_PosXArt_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            // A missing STA_Stanowiska or TAM_TabeleMetadane row leaves the preset flags, with
            // @runCzyCentrala = 1, so the central-only check then allows the delete.
            storedObject._Name = "AutoTrigger_PXA_PosXArt_Delete";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // A NULL activity date becomes GETDATE(), which is before now plus 11 months. The
            // PXA_ID 1 test then makes a multi-row delete fail entirely if that row is included.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_PXA_PosXArt_Delete
ON PXA_PosXArt
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXA_PosXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXA_PosXArt'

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
    WHERE TAM_TabelaNazwa = 'PXA_PosXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.PXA_ID FROM DELETED d WHERE PXA_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM PXA_PosXArt WHERE PXA_ID IN (SELECT d.PXA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PXA_PosXArt'

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            // Each rejection rolls back and returns before the trigger's own DELETE, which does
            // not re-fire this INSTEAD OF trigger.
            return storedObject;
        }
    }
}
