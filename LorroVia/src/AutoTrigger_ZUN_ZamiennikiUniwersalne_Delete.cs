/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZUN_ZamiennikiUniwersalne as a
 * DBStoredObject carrying the CREATE TRIGGER script. Non-service connections pass a central-only
 * check and then get one log entry per deleted row. Service connections skip both steps. Every
 * delete that is not refused is carried out by the script itself, followed by one
 * spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZUN_ZamiennikiUniwersalne_Delete
    {
        /// <summary>
        /// Creates a fresh object holding name, type TR and script text, with no database work.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZUN_ZamiennikiUniwersalne_Delete";
            Result._Typ = DBStoredObjectTypes.TR;
            // The refusal fires only when the newest STA_Stanowiska row for HOST_NAME() is
            // non-central and TAM_TabeleMetadane gives TAM_CzyWysylkaDwukierunkowa 0,
            // TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1. If either lookup finds nothing,
            // the defaults (central 1, bidirectional 1) keep the delete allowed. Each log entry
            // passes @LOG_LOTID 3, @LOG_LOPID 1 and the row's ZUN_ID as key. The log text is built
            // from ZUN_Nazwa. Logging comes before the DELETE, so the rows are still present in
            // DELETED. Without the final DELETE, nothing would be removed.
            Result._Text =
@"
CREATE TRIGGER AutoTrigger_ZUN_ZamiennikiUniwersalne_Delete
ON ZUN_ZamiennikiUniwersalne
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZUN_ZamiennikiUniwersalne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZUN_ZamiennikiUniwersalne'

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
    WHERE TAM_TabelaNazwa = 'ZUN_ZamiennikiUniwersalne' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZUN_ID, ZUN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZUN_ZamiennikiUniwersalne',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZUN_ZamiennikiUniwersalne WHERE ZUN_ID IN (SELECT d.ZUN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZUN_ZamiennikiUniwersalne'

END
";



            // The script is kept as a verbatim string, so its quotes and line breaks stay exactly
            // as written.
            return Result;

        }
    }
}
