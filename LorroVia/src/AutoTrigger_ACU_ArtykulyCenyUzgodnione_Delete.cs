/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ACU_ArtykulyCenyUzgodnione and returns
 * it as a TortaDor.DBStoredObject holding the name, the TR type and the CREATE TRIGGER text. The
 * trigger has two outcomes. It can fail the statement with an error and roll back the transaction.
 * Otherwise it deletes the rows itself by the IDs found in DELETED and then passes the table name
 * to spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    public class AutoTrigger_ACU_ArtykulyCenyUzgodnione_Delete
    {
        /// <summary>
        /// Each call returns a new object. The name set here is the same as the one in the CREATE
        /// TRIGGER text. CREATE TRIGGER has to open its batch, so no statement may be placed in
        /// front of it in _Text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_ACU_ArtykulyCenyUzgodnione_Delete";
            // The workstation comes from STA_Stanowiska by HOST_NAME(), and with several rows for
            // one computer the most recently active one wins. With no such row the head office
            // flag keeps its default of 1 and the delete goes ahead. Because the trigger is
            // INSTEAD OF, its own DELETE on the same table does not fire it again.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Sessions named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip the head office
            // check. Other sessions are refused only when their workstation is not head office and
            // the table metadata marks it as one-way, deletable and sent. spTZM_ZapiszZmiane runs
            // after every delete that is allowed through.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ACU_ArtykulyCenyUzgodnione_Delete
ON ACU_ArtykulyCenyUzgodnione
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ACU_ArtykulyCenyUzgodnione'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ACU_ArtykulyCenyUzgodnione'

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
    WHERE TAM_TabelaNazwa = 'ACU_ArtykulyCenyUzgodnione' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ACU_ArtykulyCenyUzgodnione WHERE ACU_ID IN (SELECT d.ACU_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ACU_ArtykulyCenyUzgodnione'

END
";
            return obj;
        }
    }
}
