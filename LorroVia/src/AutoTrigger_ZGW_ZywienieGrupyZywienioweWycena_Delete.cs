/*
 * Builds, as a DBStoredObject, an INSTEAD OF DELETE trigger for ZGW_ZywienieGrupyZywienioweWycena.
 * The trigger finds the session's workstation by HOST_NAME and reads the table's
 * TAM_TabeleMetadane row. It rejects the delete with an error and a rollback when the workstation
 * is not central and the table is marked for one-way sending. Otherwise it deletes the rows itself
 * and then calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oObj = new DBStoredObject();
            oObj._Name = "AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Delete";
            oObj._Typ = DBStoredObjectTypes.TR;
            // The @run defaults let the delete through when a lookup finds no row. With no
            // workstation match, @runCzyCentrala stays 1, and with no metadata row,
            // @runCzyWysylkaDwukierunkowa stays 1. Example: CzyCentrala 0, two-way 0, undeletable
            // 0, send-data 1 and a past activity date raise the error. Because the trigger
            // replaces the delete, its own DELETE over the DELETED IDs is what removes the rows,
            // and it runs only after the check has passed.
            oObj._Text = @"
CREATE TRIGGER AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Delete
ON ZGW_ZywienieGrupyZywienioweWycena
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGW_ZywienieGrupyZywienioweWycena'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGW_ZywienieGrupyZywienioweWycena'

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
    WHERE TAM_TabelaNazwa = 'ZGW_ZywienieGrupyZywienioweWycena' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZGW_ZywienieGrupyZywienioweWycena WHERE ZGW_ID IN (SELECT d.ZGW_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZGW_ZywienieGrupyZywienioweWycena'

END
";

            return oObj;
        }
    }
}
