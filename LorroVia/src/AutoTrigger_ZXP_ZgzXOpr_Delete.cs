/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZXP_ZgzXOpr. Unless APP_NAME() is one
 * of three service names, the trigger looks up the calling host's station and the table's
 * metadata. It refuses the delete from a branch under the flags shown. Otherwise it deletes the
 * DELETED rows by ZXP_ID and then calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{

    public class AutoTrigger_ZXP_ZgzXOpr_Delete
    {
        /// <summary>
        /// Returns a new object on each call, with a fixed name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
        	DBStoredObject theStoredObject = new DBStoredObject();
        	theStoredObject._Name = "AutoTrigger_ZXP_ZgzXOpr_Delete";
            theStoredObject._Typ = DBStoredObjectTypes.TR;
            // Since the trigger replaces the delete, its own DELETE by ZXP_ID is what removes the
            // rows, and SQL Server does not fire this INSTEAD OF trigger again for that inner
            // statement. Unlike the insert trigger, there are no field checks. A missing station
            // or metadata row leaves the SET defaults, under which the refusal does not fire.
            theStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXP_ZgzXOpr_Delete
ON ZXP_ZgzXOpr
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXP_ZgzXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXP_ZgzXOpr'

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
    WHERE TAM_TabelaNazwa = 'ZXP_ZgzXOpr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZXP_ZgzXOpr WHERE ZXP_ID IN (SELECT d.ZXP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZXP_ZgzXOpr'

END
";
            return theStoredObject;
		}
	}
}
