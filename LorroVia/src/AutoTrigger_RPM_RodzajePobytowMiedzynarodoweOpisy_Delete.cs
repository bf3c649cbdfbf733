using TortaDor;

namespace LorroVia
{
    // Trigger dla tabeli RPM_RodzajePobytowMiedzynarodoweOpisy dla operacj: DELETE

    public class AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Delete
    {
        /// <summary>
        /// Builds the INSTEAD OF DELETE trigger for RPM_RodzajePobytowMiedzynarodoweOpisy.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Delete";
            so._Typ = DBStoredObjectTypes.TR;
            // Because this is INSTEAD OF, rows vanish only through the explicit DELETE near the
            // end. The head-office check returns before it, so a refused delete removes nothing
            // and skips spTZM_ZapiszZmiane. Connections whose APP_NAME() is ZALTARENSerwis,
            // ZALTARENSerwisApp or SQLRemoting skip both the check and the logging. The defaults
            // make the check pass when nothing is found: @runCzyCentrala starts at 1, so a
            // HOST_NAME() matching no workstation counts as head office.
            // @runCzyWysylkaDwukierunkowa starts at 1, so a table with no TAM_TabeleMetadane row
            // is not blocked. When several workstations share a computer name, the most recently
            // active one supplies the operator and workstation IDs. The cursor writes one log
            // entry per deleted row, keyed by RPM_ID and named by RPM_Nazwa.
            so._Text = @"
CREATE TRIGGER AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Delete
ON RPM_RodzajePobytowMiedzynarodoweOpisy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPM_RodzajePobytowMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPM_RodzajePobytowMiedzynarodoweOpisy'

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
    WHERE TAM_TabelaNazwa = 'RPM_RodzajePobytowMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RPM_ID, RPM_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RPM_RodzajePobytowMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RPM_RodzajePobytowMiedzynarodoweOpisy WHERE RPM_ID IN (SELECT d.RPM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RPM_RodzajePobytowMiedzynarodoweOpisy'

END
";
            return so;
        }
    }
}
