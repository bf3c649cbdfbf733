using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the stored definition of the INSTEAD OF DELETE trigger on ARO_ArtykulyOpakowania.
    /// </summary>
    public class AutoTrigger_ARO_ArtykulyOpakowania_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var result = new DBStoredObject();
            result._Name = "AutoTrigger_ARO_ArtykulyOpakowania_Delete";
            result._Typ = DBStoredObjectTypes.TR;
            // Service sessions (app name ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting) skip the
            // branch check. For other sessions, the newest workstation row for HOST_NAME() and the
            // table metadata decide whether a branch may delete. The defaults treat the session as
            // head office, so if no workstation row matches, the delete is allowed. Rows are
            // deleted by ARO_ID. spTZM_ZapiszZmiane records the change for every session, service
            // ones included.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ARO_ArtykulyOpakowania_Delete
ON ARO_ArtykulyOpakowania
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARO_ArtykulyOpakowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARO_ArtykulyOpakowania'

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
    WHERE TAM_TabelaNazwa = 'ARO_ArtykulyOpakowania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ARO_ArtykulyOpakowania WHERE ARO_ID IN (SELECT d.ARO_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ARO_ArtykulyOpakowania'

END
";

            return result;
        }
    }
}
