/*
 * Builds the stored definition of an INSTEAD OF DELETE trigger for PRI_PromocjeIlosciowe. For
 * sessions other than S4HSerwis, S4HSerwisApp and SQLRemoting, the trigger reads the workstation
 * and TAM_TabeleMetadane values and may reject the statement under the headquarters rule. It then
 * writes one log entry per deleted row through spLOG_ZapiszAuto, reusing the OPR and STA IDs from
 * the workstation lookup. Only after that are the rows removed by PRI_ID and spTZM_ZapiszZmiane
 * called once. Service sessions skip both the rule and the logging.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PRI_PromocjeIlosciowe_Delete
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PRI_PromocjeIlosciowe_Delete";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The log text is built from PRI_Nazwa: a promotion named Lato gives 'Usunieto [Lato]
            // z tabeli [PRI_PromocjeIlosciowe]'. Under the default CONCAT_NULL_YIELDS_NULL
            // setting, a NULL name makes the whole text NULL. When no workstation matches
            // HOST_NAME(), @runOPRID and @runSTAID stay NULL and are passed on as NULL. The log
            // writes and the delete run inside the caller's transaction, so a later failure undoes
            // both.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_PRI_PromocjeIlosciowe_Delete
ON PRI_PromocjeIlosciowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRI_PromocjeIlosciowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRI_PromocjeIlosciowe'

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
    WHERE TAM_TabelaNazwa = 'PRI_PromocjeIlosciowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PRI_ID, PRI_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'PRI_PromocjeIlosciowe',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PRI_PromocjeIlosciowe WHERE PRI_ID IN (SELECT d.PRI_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PRI_PromocjeIlosciowe'

END
";
            return obj;
        }

        #endregion Methods
    }
}
