using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for IXZ_IspXZas, which refuses deletes at a branch
    /// workstation and otherwise removes the rows itself.
    /// </summary>
    public class AutoTrigger_IXZ_IspXZas_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_IXZ_IspXZas_Delete";
            o._Typ = DBStoredObjectTypes.TR;
            // The defaults let the delete through. Connections from ZALTARENSerwis,
            // ZALTARENSerwisApp or SQLRemoting skip the workstation lookup and so always delete. If
            // HOST_NAME() matches no workstation, the defaults stay and the delete also passes.
            // Because the trigger is INSTEAD OF, its own DELETE is what removes the rows, so
            // dropping it would make every delete a silent no-op. spTZM_ZapiszZmiane then notes
            // the table change.
            o._Text = @"
CREATE TRIGGER AutoTrigger_IXZ_IspXZas_Delete
ON IXZ_IspXZas
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXZ_IspXZas'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXZ_IspXZas'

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
    WHERE TAM_TabelaNazwa = 'IXZ_IspXZas' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM IXZ_IspXZas WHERE IXZ_ID IN (SELECT d.IXZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'IXZ_IspXZas'

END
";
            // The caller owns the returned object and installs its text; nothing here runs the
            // SQL.
            return o;
        }
    }
}
