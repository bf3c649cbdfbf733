/*
 * Builds the definition of a SQL Server INSTEAD OF DELETE trigger for ANL_AnkietyLinijki and wraps
 * it in a DBStoredObject. Depending on the calling application, workstation and table metadata,
 * the trigger either rejects the delete or removes the dependent ANO_AnkietyOdpowiedzi rows, then
 * the target rows, and finally calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_ANL_AnkietyLinijki_Delete
    {
        /// <summary>
        /// Returns a new object on each call, and _Name matches the trigger name declared inside
        /// _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_ANL_AnkietyLinijki_Delete";
            // TR marks the stored object as a trigger.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Because the trigger replaces the delete, it must issue the DELETE itself, and the
            // child rows go first because ANO_ANLID refers to ANL_ID. For the three listed
            // APP_NAME values the check is skipped. Otherwise, the HOST_NAME workstation with the
            // latest activity and the TAM_TabeleMetadane row decide. If no rows match, the
            // defaults stay (central = 1), so the delete proceeds. When every condition holds, it
            // raises a severity 16 error, rolls back and returns.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ANL_AnkietyLinijki_Delete
ON ANL_AnkietyLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ANL_AnkietyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ANL_AnkietyLinijki'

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
    WHERE TAM_TabelaNazwa = 'ANL_AnkietyLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
-- FK_CD_ANO_AnkietyOdpowiedzi_ANL_AnkietyLinijki ANO_AnkietyOdpowiedzi.ANO_ANLID -> ANL_ID
IF EXISTS (SELECT x.ANO_ANLID FROM ANO_AnkietyOdpowiedzi x JOIN DELETED d ON x.ANO_ANLID = d.ANL_ID)
    DELETE FROM ANO_AnkietyOdpowiedzi WHERE ANO_ANLID IN (SELECT d.ANL_ID FROM DELETED d)

DELETE FROM ANL_AnkietyLinijki WHERE ANL_ID IN (SELECT d.ANL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ANL_AnkietyLinijki'

END
";
            return dbObj;
        }
    }
}
