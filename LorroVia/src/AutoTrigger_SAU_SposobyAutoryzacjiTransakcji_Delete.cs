/*
 * Builds the text of an INSTEAD OF DELETE trigger on SAU_SposobyAutoryzacjiTransakcji and returns
 * it in a new DBStoredObject. Callers whose APP_NAME() is not S4HSerwis, S4HSerwisApp or
 * SQLRemoting go through several steps first: the trigger loads workstation and table-metadata
 * flags, may refuse the delete outside head office, refuses deleting SAU_ID 1 or any row still
 * referenced elsewhere, and logs each removed row. Those three callers skip every check and the
 * logging. A pass that is not rolled back deletes the rows itself and then calls
 * spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Delete
    {
        /// <summary>
        /// The result is built in three steps: a new DBStoredObject, then its _Name and _Typ, then
        /// _Text with the whole trigger batch. Inside that text the checks run in a fixed order.
        /// The head-office rule comes first, then the default row SAU_ID = 1, then references from
        /// FPL_FormyPlatnosci, KON_Kontrahenci, PAR_Parametry,
        /// SAS_SposobyAutoryzacjiTransakcjiStanowiska and TOR_TypyOtwarciaRachunku. The first
        /// failing check raises a severity-16 error, rolls back and returns.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Delete";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            
            // @runCzyBylaZmianaIstotnychPol is preset to 1 because every delete counts as a
            // change. The refusal fires when the newest STA_Stanowiska row for HOST_NAME() has
            // VSSP_CzyCentrala 0 and the metadata flags are two-way 0, undeletable 0 and send-data
            // 1, with last activity (NULL read as now) before now plus 11 months. For example, a
            // branch workstation with flags 0/0/1 that was active yesterday is refused. If no
            // workstation matches, @runCzyCentrala stays 1. If no metadata row matches, two-way
            // stays 1. In either case the delete moves on to the next checks.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Delete
ON SAU_SposobyAutoryzacjiTransakcji
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SAU_SposobyAutoryzacjiTransakcji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SAU_SposobyAutoryzacjiTransakcji'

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
    WHERE TAM_TabelaNazwa = 'SAU_SposobyAutoryzacjiTransakcji' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.SAU_ID FROM DELETED d WHERE SAU_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FPL_FormyPlatnosci_SAU_SposobyAutoryzacjiTransakcji FPL_FormyPlatnosci.FPL_SAUID -> SAU_ID
    IF EXISTS (SELECT x.FPL_SAUID FROM FPL_FormyPlatnosci x JOIN DELETED d ON x.FPL_SAUID = d.SAU_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID IN 
            (SELECT x.FPL_SAUID FROM FPL_FormyPlatnosci x JOIN DELETED d ON x.FPL_SAUID = d.SAU_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FPL_FormyPlatnosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KON_Kontrahenci_SAU_SposobyAutoryzacjiTransakcji KON_Kontrahenci.KON_SAUID -> SAU_ID
    IF EXISTS (SELECT x.KON_SAUID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_SAUID = d.SAU_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID IN 
            (SELECT x.KON_SAUID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_SAUID = d.SAU_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KON_Kontrahenci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_SAU_SposobyAutoryzacjiTransakcji PAR_Parametry.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA -> SAU_ID
    IF EXISTS (SELECT x.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA FROM PAR_Parametry x JOIN DELETED d ON x.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = d.SAU_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID IN 
            (SELECT x.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA FROM PAR_Parametry x JOIN DELETED d ON x.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = d.SAU_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SAS_SposobyAutoryzacjiTransakcjiStanowiska_SAU_SposobyAutoryzacjiTransakcji SAS_SposobyAutoryzacjiTransakcjiStanowiska.SAS_SAUID -> SAU_ID
    IF EXISTS (SELECT x.SAS_SAUID FROM SAS_SposobyAutoryzacjiTransakcjiStanowiska x JOIN DELETED d ON x.SAS_SAUID = d.SAU_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID IN 
            (SELECT x.SAS_SAUID FROM SAS_SposobyAutoryzacjiTransakcjiStanowiska x JOIN DELETED d ON x.SAS_SAUID = d.SAU_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SAS_SposobyAutoryzacjiTransakcjiStanowiska' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_TOR_TypyOtwarciaRachunku_SAU_SposobyAutoryzacjiTransakcji TOR_TypyOtwarciaRachunku.TOR_SAUIDPrzedOtwarciem -> SAU_ID
    IF EXISTS (SELECT x.TOR_SAUIDPrzedOtwarciem FROM TOR_TypyOtwarciaRachunku x JOIN DELETED d ON x.TOR_SAUIDPrzedOtwarciem = d.SAU_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID IN 
            (SELECT x.TOR_SAUIDPrzedOtwarciem FROM TOR_TypyOtwarciaRachunku x JOIN DELETED d ON x.TOR_SAUIDPrzedOtwarciem = d.SAU_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą TOR_TypyOtwarciaRachunku' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT SAU_ID, SAU_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'SAU_SposobyAutoryzacjiTransakcji',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM SAU_SposobyAutoryzacjiTransakcji WHERE SAU_ID IN (SELECT d.SAU_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SAU_SposobyAutoryzacjiTransakcji'

END
";
            
            // Because the trigger is INSTEAD OF, rows are removed only by its own final DELETE ...
            // WHERE SAU_ID IN DELETED. Every refusal returns before that DELETE and before
            // spTZM_ZapiszZmiane. For non-service callers, the Usuniete cursor first writes one
            // spLOG_ZapiszAuto entry per deleted row. Each entry is keyed by SAU_ID, uses text
            // built from SAU_Nazwa, and carries the operator and workstation IDs loaded earlier,
            // which stay NULL when no workstation matched HOST_NAME().
            return dBStoredObject;
            
        }

    }
}
