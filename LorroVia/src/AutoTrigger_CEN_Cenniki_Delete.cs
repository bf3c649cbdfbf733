/*
 * Produces the SQL text of an INSTEAD OF DELETE trigger on CEN_Cenniki and wraps it in a
 * DBStoredObject along with its name and trigger type. Inside the trigger, callers whose
 * APP_NAME() is not one of the three service names go through three kinds of checks: a head-office
 * check, a ban on deleting CEN_ID 1, and thirteen reference checks. Any failed check raises an
 * error, rolls back and returns. After the checks, for every caller, child rows in four tables are
 * deleted. Non-service callers also get one log entry per deleted row. Finally the CEN_Cenniki
 * rows are removed and spTZM_ZapiszZmiane records the change for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for CEN_Cenniki. Because it replaces the delete, rows
    /// leave CEN_Cenniki only through the DELETE near the end of the trigger text; any early RETURN
    /// after a ROLLBACK leaves every row in place.
    /// </summary>
    public class AutoTrigger_CEN_Cenniki_Delete
    {
        /// <summary>
        /// Returns a new DBStoredObject each call, holding the name, the Trigger type and the full
        /// CREATE TRIGGER text; nothing is run against the database here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only three fields are set on the object, and the method reads no state, so two calls
            // yield objects with equal contents. Because each call builds its own object, a caller
            // that changes one result does not change what a later call returns.
            DBStoredObject _ReturnValue = new DBStoredObject();
            // _Name holds the same string as the trigger name written after CREATE TRIGGER in
            // _Text. If one is renamed without the other, the object and the trigger it creates
            // carry different names.
            _ReturnValue._Name = "AutoTrigger_CEN_Cenniki_Delete";
            // TR marks the object as a trigger, in line with the CREATE TRIGGER statement in
            // _Text. In that text, the deletes from CED_CennikiLinijkiDlaDaty, CEL_CennikiLinijki,
            // HCS_HistoriaCenSprzedazy and SXC_SspXCen sit outside the app-name block, so they run
            // for service callers too. They come before the CEN_Cenniki delete, so no child row
            // still points at a removed price list. Each log entry uses the operator and
            // workstation ids read earlier; these stay NULL when HOST_NAME() matched no
            // workstation. A NULL CEN_Nazwa makes the log text NULL under the default
            // null-concatenation setting.
            _ReturnValue._Typ = DBStoredObjectTypes.TR;
            // The defaults set at the top decide what happens when lookups find nothing. A host
            // with no STA_Stanowiska row keeps @runCzyCentrala = 1 and is never blocked by the
            // head-office check. A missing TAM_TabeleMetadane row for CEN_Cenniki leaves
            // @runCzyWysylkaDwukierunkowa at 1, with the same effect. When several workstations
            // share a host name, the most recently active one is used. Example: the workstation is
            // not head office (0), metadata gives two-way 0, undeletable 0 and send-data 1, and
            // the last activity was yesterday. Yesterday is earlier than eleven months from now,
            // so the delete is refused.
            _ReturnValue._Text = @"
CREATE TRIGGER AutoTrigger_CEN_Cenniki_Delete
ON CEN_Cenniki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CEN_Cenniki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CEN_Cenniki'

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
    WHERE TAM_TabelaNazwa = 'CEN_Cenniki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.CEN_ID FROM DELETED d WHERE CEN_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSL_DokumentySprzedazyLinijki_CEN_Cenniki DSL_DokumentySprzedazyLinijki.DSL_CENID -> CEN_ID
    IF EXISTS (SELECT x.DSL_CENID FROM DSL_DokumentySprzedazyLinijki x JOIN DELETED d ON x.DSL_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.DSL_CENID FROM DSL_DokumentySprzedazyLinijki x JOIN DELETED d ON x.DSL_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSL_DokumentySprzedazyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSN_DokumentySprzedazyNaglowki_CEN_Cenniki DSN_DokumentySprzedazyNaglowki.DSN_CENID -> CEN_ID
    IF EXISTS (SELECT x.DSN_CENID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.DSN_CENID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSN_DokumentySprzedazyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_CEN_Cenniki DSR_DokumentySprzedazyRachunki.DSR_CENID -> CEN_ID
    IF EXISTS (SELECT x.DSR_CENID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.DSR_CENID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FVN_FakturyVATNaglowki_CEN_Cenniki FVN_FakturyVATNaglowki.FVN_CENID -> CEN_ID
    IF EXISTS (SELECT x.FVN_CENID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.FVN_CENID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FVN_FakturyVATNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOG_KontrahenciGrupy_CEN_Cenniki KOG_KontrahenciGrupy.KOG_CENID -> CEN_ID
    IF EXISTS (SELECT x.KOG_CENID FROM KOG_KontrahenciGrupy x JOIN DELETED d ON x.KOG_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.KOG_CENID FROM KOG_KontrahenciGrupy x JOIN DELETED d ON x.KOG_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOG_KontrahenciGrupy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KON_Kontrahenci_CEN_Cenniki KON_Kontrahenci.KON_CENID -> CEN_ID
    IF EXISTS (SELECT x.KON_CENID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.KON_CENID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KON_Kontrahenci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_LOK_Lokale_CEN_Cenniki LOK_Lokale.LOK_CENIDPlanowanie -> CEN_ID
    IF EXISTS (SELECT x.LOK_CENIDPlanowanie FROM LOK_Lokale x JOIN DELETED d ON x.LOK_CENIDPlanowanie = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.LOK_CENIDPlanowanie FROM LOK_Lokale x JOIN DELETED d ON x.LOK_CENIDPlanowanie = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą LOK_Lokale' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_MAG_Magazyny_CEN_Cenniki MAG_Magazyny.MAG_CENIDTransferow -> CEN_ID
    IF EXISTS (SELECT x.MAG_CENIDTransferow FROM MAG_Magazyny x JOIN DELETED d ON x.MAG_CENIDTransferow = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.MAG_CENIDTransferow FROM MAG_Magazyny x JOIN DELETED d ON x.MAG_CENIDTransferow = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą MAG_Magazyny' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_CEN_Cenniki PAR_Parametry.PAR_CENIDHappyHours -> CEN_ID
    IF EXISTS (SELECT x.PAR_CENIDHappyHours FROM PAR_Parametry x JOIN DELETED d ON x.PAR_CENIDHappyHours = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.PAR_CENIDHappyHours FROM PAR_Parametry x JOIN DELETED d ON x.PAR_CENIDHappyHours = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROP_RodzajePobytu_CEN_Cenniki ROP_RodzajePobytu.ROP_CENID -> CEN_ID
    IF EXISTS (SELECT x.ROP_CENID FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.ROP_CENID FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROP_RodzajePobytu' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RPC_RodzajePobytuCenniki_CEN_Cenniki RPC_RodzajePobytuCenniki.RPC_CENID -> CEN_ID
    IF EXISTS (SELECT x.RPC_CENID FROM RPC_RodzajePobytuCenniki x JOIN DELETED d ON x.RPC_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.RPC_CENID FROM RPC_RodzajePobytuCenniki x JOIN DELETED d ON x.RPC_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RPC_RodzajePobytuCenniki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_CEN_Cenniki SSP_StanowiskaSprzedazy.SSP_CENID -> CEN_ID
    IF EXISTS (SELECT x.SSP_CENID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.SSP_CENID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_TOR_TypyOtwarciaRachunku_CEN_Cenniki TOR_TypyOtwarciaRachunku.TOR_CENID -> CEN_ID
    IF EXISTS (SELECT x.TOR_CENID FROM TOR_TypyOtwarciaRachunku x JOIN DELETED d ON x.TOR_CENID = d.CEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID IN 
            (SELECT x.TOR_CENID FROM TOR_TypyOtwarciaRachunku x JOIN DELETED d ON x.TOR_CENID = d.CEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą TOR_TypyOtwarciaRachunku' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_CED_CennikiLinijkiDlaDaty_CEN_Cenniki CED_CennikiLinijkiDlaDaty.CED_CENID -> CEN_ID
IF EXISTS (SELECT x.CED_CENID FROM CED_CennikiLinijkiDlaDaty x JOIN DELETED d ON x.CED_CENID = d.CEN_ID)
    DELETE FROM CED_CennikiLinijkiDlaDaty WHERE CED_CENID IN (SELECT d.CEN_ID FROM DELETED d)

-- FK_CD_CEL_CennikiLinijki_CEN_Cenniki CEL_CennikiLinijki.CEL_CENID -> CEN_ID
IF EXISTS (SELECT x.CEL_CENID FROM CEL_CennikiLinijki x JOIN DELETED d ON x.CEL_CENID = d.CEN_ID)
    DELETE FROM CEL_CennikiLinijki WHERE CEL_CENID IN (SELECT d.CEN_ID FROM DELETED d)

-- FK_CD_HCS_HistoriaCenSprzedazy_CEN_Cenniki HCS_HistoriaCenSprzedazy.HCS_CENID -> CEN_ID
IF EXISTS (SELECT x.HCS_CENID FROM HCS_HistoriaCenSprzedazy x JOIN DELETED d ON x.HCS_CENID = d.CEN_ID)
    DELETE FROM HCS_HistoriaCenSprzedazy WHERE HCS_CENID IN (SELECT d.CEN_ID FROM DELETED d)

-- FK_CD_SXC_SspXCen_CEN_Cenniki SXC_SspXCen.SXC_CENID -> CEN_ID
IF EXISTS (SELECT x.SXC_CENID FROM SXC_SspXCen x JOIN DELETED d ON x.SXC_CENID = d.CEN_ID)
    DELETE FROM SXC_SspXCen WHERE SXC_CENID IN (SELECT d.CEN_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT CEN_ID, CEN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'CEN_Cenniki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM CEN_Cenniki WHERE CEN_ID IN (SELECT d.CEN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'CEN_Cenniki'

END
";
            // In the returned text the checks run in the order written and stop at the first hit,
            // so one bad row fails the whole statement. For example, deleting CEN_ID 1 and 5
            // together is refused because of 1. A price list used by both KON_Kontrahenci and
            // LOK_Lokale is reported only as tied to KON_Kontrahenci, since that check comes
            // first. Before raising its error, each reference check deletes the
            // KMR_KomunikacjaRekordy rows that have table name 'CEN' and an id among the
            // referenced price-list ids.
            return _ReturnValue;
        }
    }
}
