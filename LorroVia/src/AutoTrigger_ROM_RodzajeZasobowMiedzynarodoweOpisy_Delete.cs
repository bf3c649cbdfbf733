/*
 * Builds the description of a SQL Server trigger that performs deletes on
 * ROM_RodzajeZasobowMiedzynarodoweOpisy itself. For ordinary connections, the trigger first sets
 * permissive default flags. It then reads the station matching HOST_NAME() with the latest
 * activity and the table's TAM_TabeleMetadane row, and either read may overwrite those defaults.
 * If the branch-site rule passes, a cursor over DELETED logs each row through spLOG_ZapiszAuto
 * with its ROM_ID as key. Deleting three rows from a head-office station gives three log entries,
 * one DELETE of three rows and one spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies an INSTEAD OF DELETE trigger for ROM_RodzajeZasobowMiedzynarodoweOpisy with the
    /// same head-office rule and logging as the ROZ trigger, but without reference checks.
    /// </summary>
    public class AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Delete
    {
        /// <summary>
        /// Takes no input, and the returned SQL is fixed text that repeats the table name in the
        /// metadata lookup, the log call, the final DELETE and the change record.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is created on every call, so no two callers share an instance.
            DBStoredObject SO = new DBStoredObject();
            // Equals the name in the CREATE TRIGGER statement inside _Text, so the two strings
            // need changing together.
            SO._Name = "AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Delete";
            // Uses the same type value as the other trigger builders in this namespace.
            SO._Typ = DBStoredObjectTypes.TR;
            // The head-office block ends with ROLLBACK and RETURN, so a blocked branch-site delete
            // writes no log and removes nothing. Service connections named by APP_NAME() skip both
            // the check and the log, yet still get the final DELETE and spTZM_ZapiszZmiane. A NULL
            // ROM_Nazwa makes the logged message NULL.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Delete
ON ROM_RodzajeZasobowMiedzynarodoweOpisy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROM_RodzajeZasobowMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROM_RodzajeZasobowMiedzynarodoweOpisy'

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
    WHERE TAM_TabelaNazwa = 'ROM_RodzajeZasobowMiedzynarodoweOpisy' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ROM_ID, ROM_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ROM_RodzajeZasobowMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ROM_RodzajeZasobowMiedzynarodoweOpisy WHERE ROM_ID IN (SELECT d.ROM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ROM_RodzajeZasobowMiedzynarodoweOpisy'

END
";
            // The object is only built here, and nothing in this method runs the SQL.
            return SO;
        }
    }
}
