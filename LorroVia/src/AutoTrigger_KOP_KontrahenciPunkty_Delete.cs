/*
 * Builds the definition of an INSTEAD OF DELETE trigger on KOP_KontrahenciPunkty as a
 * DBStoredObject that carries a name, the trigger type TR and the CREATE TRIGGER text. Because the
 * trigger replaces the delete, its own DELETE statement is what actually removes the rows.
 * spTZM_ZapiszZmiane then runs once per statement, after that delete.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOP_KontrahenciPunkty_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obdbStoredObject =  new DBStoredObject();
                obdbStoredObject._Name = "AutoTrigger_KOP_KontrahenciPunkty_Delete";
                obdbStoredObject._Typ = DBStoredObjectTypes.TR;
                // Checks run only when APP_NAME() is none of the three listed names; sessions with
                // those names delete without any check. The defaults 1, 1, 1, 0, 1 let a host with
                // no workstation row, or a table with no metadata row, pass. The head-office block
                // needs all five flags as tested and an activity date earlier than eleven months
                // ahead; a null date counts as now, which always qualifies. A statement that
                // includes KOP_ID 1 fails, and none of its rows are removed.
                obdbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KOP_KontrahenciPunkty_Delete
ON KOP_KontrahenciPunkty
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOP_KontrahenciPunkty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOP_KontrahenciPunkty'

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
    WHERE TAM_TabelaNazwa = 'KOP_KontrahenciPunkty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KOP_ID FROM DELETED d WHERE KOP_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM KOP_KontrahenciPunkty WHERE KOP_ID IN (SELECT d.KOP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KOP_KontrahenciPunkty'

END
";
            return obdbStoredObject;
        }

    }
}
