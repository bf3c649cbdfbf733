/*
 * Produces the script for an INSTEAD OF DELETE trigger on OHM_OfertyHoteloweMiedzynarodoweOpisy.
 * For applications other than the three named in the IF, it looks up the calling workstation by
 * HOST_NAME() and reads the table's metadata row. It then rolls back with an error when the
 * workstation is not central and the metadata flags forbid local changes. Those same sessions then
 * log each deleted row. Every session that is not rolled back finally deletes the rows listed in
 * DELETED and calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    public class AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            // Matches the trigger name inside the script text.
            objDBStoredObject._Name = "AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The cursor walks DELETED one row at a time and breaks once FETCH sets a non-zero
            // @@FETCH_STATUS. It writes one log entry per row, with OHM_ID as the key and text
            // built from OHM_Nazwa. @runOPRID and @runSTAID come from the workstation lookup and
            // stay NULL when no STA_Stanowiska row matched. A NULL OHM_Nazwa makes @strZapis NULL
            // under default concatenation settings. Unlike the OHL trigger, no ID is protected
            // from deletion.
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete
ON OHM_OfertyHoteloweMiedzynarodoweOpisy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHM_OfertyHoteloweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHM_OfertyHoteloweMiedzynarodoweOpisy'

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
    WHERE TAM_TabelaNazwa = 'OHM_OfertyHoteloweMiedzynarodoweOpisy' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT OHM_ID, OHM_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'OHM_OfertyHoteloweMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM OHM_OfertyHoteloweMiedzynarodoweOpisy WHERE OHM_ID IN (SELECT d.OHM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OHM_OfertyHoteloweMiedzynarodoweOpisy'

END
";
            return objDBStoredObject;
        }
    }

}
