/*
 * Builds the stored definition of an INSTEAD OF DELETE trigger for PXS_PszXSsp as a DBStoredObject
 * carrying name, TR type and SQL text. For ordinary sessions the trigger may refuse the delete
 * when the workstation and table metadata meet the headquarters rule; the three service
 * application names bypass that check entirely. When the delete is allowed, the rows listed in
 * DELETED are removed by PXS_ID, and spTZM_ZapiszZmiane records the change once per statement.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PXS_PszXSsp_Delete
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PXS_PszXSsp_Delete";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The workstation lookup reads with NOLOCK and NOEXPAND. When several rows share the
            // host name, it takes the newest by STA_DataOstatniejAktywnosci. Without a matching
            // workstation or metadata row, the headquarters and two-way defaults stay in place and
            // the delete proceeds. The closing DELETE is required because an INSTEAD OF trigger
            // removes nothing by itself.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_PXS_PszXSsp_Delete
ON PXS_PszXSsp
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXS_PszXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXS_PszXSsp'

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
    WHERE TAM_TabelaNazwa = 'PXS_PszXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM PXS_PszXSsp WHERE PXS_ID IN (SELECT d.PXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PXS_PszXSsp'

END
";
            return obj;
        }

        #endregion Methods
    }
}
