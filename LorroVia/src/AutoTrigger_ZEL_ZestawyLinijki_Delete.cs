/*
 * Builds the SQL text of an INSTEAD OF DELETE trigger on ZEL_ZestawyLinijki and returns it in a
 * DBStoredObject typed DBStoredObjectTypes.TR. Depending on the calling application, the
 * workstation and the table metadata, the trigger either refuses the delete or removes the rows
 * itself. When it removes them, it then calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /********************************************************************************
    ** Przeznaczenie:	Skrypt tablicy ZEL_ZestawyLinijki             
    ** Tabela:        dbo.ZEL_ZestawyLinijki                                                 
    ********************************************************************************/
    public class AutoTrigger_ZEL_ZestawyLinijki_Delete
    {
        /// <summary>
        /// Each call builds and returns a new object with all three fields set; nothing is kept
        /// between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // Equals the trigger name in the CREATE TRIGGER statement of the text below.
            obj._Name = "AutoTrigger_ZEL_ZestawyLinijki_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            // The flags start permissive, so the delete goes through if no STA_Stanowiska row
            // matches HOST_NAME(), because @runCzyCentrala stays 1. It also goes through if no
            // TAM_TabeleMetadane row exists, because two-way sending stays 1.
            // @runCzyBylaZmianaIstotnychPol is fixed at 1, so only the other flags decide. Clients
            // named 'ZALTARENSerwis', 'ZALTARENSerwisApp' or 'SQLRemoting' skip the check. A
            // refusal raises severity 16, rolls back the caller's whole transaction and returns
            // before the DELETE runs.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZEL_ZestawyLinijki_Delete
ON ZEL_ZestawyLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZEL_ZestawyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZEL_ZestawyLinijki'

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
    WHERE TAM_TabelaNazwa = 'ZEL_ZestawyLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZEL_ZestawyLinijki WHERE ZEL_ID IN (SELECT d.ZEL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZEL_ZestawyLinijki'

END
";
            return obj;
        }
    }
}
