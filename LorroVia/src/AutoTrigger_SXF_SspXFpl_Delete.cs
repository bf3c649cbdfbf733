/*
 * Yields a descriptor for an INSTEAD OF DELETE trigger on SXF_SspXFpl that gates the delete,
 * removes the rows whose SXF_ID appears in DELETED, and ends with a call to spTZM_ZapiszZmiane
 * passing the table name. Only callers outside the three exempt application names are gated. For
 * them, the most recently active station row for HOST_NAME() supplies the central flag and
 * activity date, and TAM_TabeleMetadane supplies three table flags. When the block applies, the
 * error is raised and the transaction rolled back before anything is deleted.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXF_SspXFpl_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_SXF_SspXFpl_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The block fires only when every condition holds at once: VSSP_CzyCentrala is 0,
            // TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is 0, TAM_CzyWysylacDane
            // is 1, the change flag is 1 (fixed at 1 for deletes), and the activity date is
            // earlier than now plus eleven months. A NULL activity date is replaced by the current
            // time, which still satisfies that last test. An unknown host keeps @runCzyCentrala at
            // 1, so its delete goes through.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SXF_SspXFpl_Delete
ON SXF_SspXFpl
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXF_SspXFpl'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXF_SspXFpl'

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
    WHERE TAM_TabelaNazwa = 'SXF_SspXFpl' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXF_SspXFpl WHERE SXF_ID IN (SELECT d.SXF_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXF_SspXFpl'

END
";
            return dbObj;
        }
    }
}
