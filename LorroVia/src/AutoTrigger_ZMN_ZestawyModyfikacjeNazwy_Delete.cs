/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZMN_ZestawyModyfikacjeNazwy and returns
 * it as a DBStoredObject whose text is the full CREATE TRIGGER script. For connections whose
 * APP_NAME is not one of the three service names, the script looks up the calling workstation and
 * the table's metadata. It may then refuse the delete, or else write one log entry per deleted
 * row. Every caller that is not refused then gets the actual delete and one spTZM_ZapiszZmiane
 * call.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete
    {
        /// <summary>
        /// Only fills in _Name, _Typ and _Text on a new object each call; nothing here runs the
        /// script.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete";
            Result._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF means the script's own DELETE over DELETED is what removes rows; without
            // it nothing would be deleted. The workstation is the most recently active
            // STA_Stanowiska row for HOST_NAME(). If none matches, @runCzyCentrala stays 1, so the
            // refusal cannot fire, and the log gets null operator and workstation IDs. A refusal
            // needs a non-central workstation plus TAM_CzyWysylkaDwukierunkowa 0,
            // TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1. A null activity date becomes
            // now and passes the date test. ROLLBACK undoes the whole statement.
            Result._Text =
@"
CREATE TRIGGER AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete
ON ZMN_ZestawyModyfikacjeNazwy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZMN_ZestawyModyfikacjeNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZMN_ZestawyModyfikacjeNazwy'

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
    WHERE TAM_TabelaNazwa = 'ZMN_ZestawyModyfikacjeNazwy' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZMN_ID, ZMN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZMN_ZestawyModyfikacjeNazwy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZMN_ZestawyModyfikacjeNazwy WHERE ZMN_ID IN (SELECT d.ZMN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZMN_ZestawyModyfikacjeNazwy'

END
";



            // The returned text is a verbatim string, so its quotes and line breaks are kept
            // exactly as written.
            return Result;

        }
    }
}
