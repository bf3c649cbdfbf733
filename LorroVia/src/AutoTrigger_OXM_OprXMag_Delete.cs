/*
 * Builds the stored definition of an INSTEAD OF DELETE trigger for OXM_OprXMag as a
 * DBStoredObject, setting its name, TR type and SQL text before returning it. Inside the trigger,
 * sessions other than S4HSerwis, S4HSerwisApp and SQLRemoting first read the most recently active
 * STA_Stanowiska row for HOST_NAME() and the table's TAM_TabeleMetadane row, and may then reject
 * the whole statement. Otherwise every row in DELETED is removed by OXM_ID, and spTZM_ZapiszZmiane
 * is called once per statement.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_OXM_OprXMag_Delete
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_OXM_OprXMag_Delete";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rejection needs all of these: a workstation that is not headquarters, a table marked
            // one-way, deletable and sent, and an activity date before eleven months from now. A
            // NULL activity date counts as the current time, so it meets the date test. The
            // defaults set before the lookups let the delete through when no row matches. Because
            // the trigger replaces the delete, the final DELETE is the only thing that removes
            // rows.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_OXM_OprXMag_Delete
ON OXM_OprXMag
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXM_OprXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXM_OprXMag'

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
    WHERE TAM_TabelaNazwa = 'OXM_OprXMag' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXM_OprXMag WHERE OXM_ID IN (SELECT d.OXM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXM_OprXMag'

END
";
            return obj;
        }

        #endregion Methods
    }
}
