/*
 * Returns the definition of an INSTEAD OF DELETE trigger on ARV_ArtykulyVAT that replaces the
 * caller's delete with its own. For sessions whose APP_NAME() is not one of the three listed
 * names, it reads the most recently active STA_Stanowiska row for HOST_NAME() and the table's
 * TAM_TabeleMetadane row, and may refuse the delete. Otherwise it deletes the DELETED rows by
 * ARV_ID and calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARV_ArtykulyVAT_Delete
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_ARV_ArtykulyVAT_Delete";
            dbso._Typ = DBStoredObjectTypes.TR;
            // A refusal needs all of these: VSSP_CzyCentrala = 0, TAM_CzyWysylkaDwukierunkowa = 0,
            // TAM_CzyTabelaNieusuwalna = 0, TAM_CzyWysylacDane = 1, and an activity date before
            // now plus eleven months. It raises a severity-16 error and rolls back the whole
            // transaction. If no workstation row matches the host, the SELECT assigns nothing,
            // @runCzyCentrala keeps its default 1, and the delete goes ahead.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_ARV_ArtykulyVAT_Delete
ON ARV_ArtykulyVAT
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARV_ArtykulyVAT'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARV_ArtykulyVAT'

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
    WHERE TAM_TabelaNazwa = 'ARV_ArtykulyVAT' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ARV_ArtykulyVAT WHERE ARV_ID IN (SELECT d.ARV_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ARV_ArtykulyVAT'

END
";

            return dbso;
        }

    }
}
