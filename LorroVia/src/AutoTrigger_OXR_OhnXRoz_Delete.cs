/*
 * Produces the stored definition of an INSTEAD OF DELETE trigger on OXR_OhnXRoz, packaged as a
 * DBStoredObject with its name, type TR and creation SQL. For sessions outside three listed
 * application names, the trigger can reject the delete based on the calling workstation and the
 * table's metadata. When the delete is not rejected, the trigger removes the rows itself and then
 * calls dbo.spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXR_OhnXRoz_Delete
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_OXR_OhnXRoz_Delete";
            so._Typ = DBStoredObjectTypes.TR;
            // Workstation values come from the row matching HOST_NAME() with the latest activity.
            // If no row matches, the activity date stays NULL and the final check cannot reject.
            // If no TAM_TabeleMetadane row exists, the preset flags allow the delete. Rejection
            // needs a non-central workstation, one-way sending, a deletable table whose data is
            // sent, and activity before now plus 11 months. The explicit DELETE over the DELETED
            // ids is required because INSTEAD OF suppresses the original delete.
            so._Text = @"
CREATE TRIGGER AutoTrigger_OXR_OhnXRoz_Delete
ON OXR_OhnXRoz
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXR_OhnXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXR_OhnXRoz'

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
    WHERE TAM_TabelaNazwa = 'OXR_OhnXRoz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXR_OhnXRoz WHERE OXR_ID IN (SELECT d.OXR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXR_OhnXRoz'

END
";
            return so;
        }
        
    }
}
