/*
 * Builds a DBStoredObject carrying the name, type TR and CREATE script of an INSTEAD OF DELETE
 * trigger on OBS_Obszary. Because the trigger is INSTEAD OF, the caller's DELETE removes nothing
 * by itself. The script reads the DELETED pseudo-table and either rejects the whole statement with
 * RAISERROR and ROLLBACK, or clears OXL_ObsXLok, logs each row, runs its own DELETE and records
 * the change through spTZM_ZapiszZmiane. Each call returns a new object.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OBS_Obszary_Delete
    {
        /// <summary>
        /// The OBS_ID = 1 check and the reference checks are all-or-nothing: one failing row
        /// rejects the whole statement. For example, deleting ids 1 and 7 together removes neither.
        /// The error message names only the first check that fails, in script order.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // If no STA_Stanowiska row matches HOST_NAME(), @runOPRID and @runSTAID stay NULL and
            // are passed as NULL to spLOG_ZapiszAuto. The cursor makes one log call per DELETED
            // row, with OBS_ID as the key and OBS_Nazwa in the message.
            DBStoredObject so = new DBStoredObject();
            // The DELETE issued inside the script does not fire this INSTEAD OF trigger again,
            // because SQL Server does not re-run an INSTEAD OF trigger for a statement on the same
            // table. The trigger also fires for statements that match no rows: nothing is deleted,
            // but spTZM_ZapiszZmiane still runs.
            so._Name = "AutoTrigger_OBS_Obszary_Delete";
            // Besides the conditions described below, the branch check also needs
            // TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1. @runCzyBylaZmianaIstotnychPol
            // is fixed at 1, so it never changes the result. Example: a non-central workstation
            // with a TAM row of two-way 0, non-deletable 0 and send 1 gets the 'tylko w centrali'
            // error. With TAM_CzyWysylacDane 0, the same workstation may delete.
            so._Typ = DBStoredObjectTypes.TR;
            // Calls from ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting skip the branch check,
            // the OBS_ID = 1 guard, the reference checks and the per-row log. OXL_ObsXLok cleanup,
            // the delete and spTZM_ZapiszZmiane run for every caller. The branch check blocks only
            // when no workstation row for HOST_NAME() says central and the TAM row turns two-way
            // sending off. If either lookup finds no row, the preset values stay and the delete is
            // allowed. The three reference checks clear KMR rows for the referenced ids before
            // rolling back. OXL_ObsXLok rows are deleted by the trigger because they would
            // otherwise block the delete.
            so._Text = @"
CREATE TRIGGER AutoTrigger_OBS_Obszary_Delete
ON OBS_Obszary
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OBS_Obszary'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OBS_Obszary'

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
    WHERE TAM_TabelaNazwa = 'OBS_Obszary' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.OBS_ID FROM DELETED d WHERE OBS_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_OBS_Obszary DSR_DokumentySprzedazyRachunki.DSR_OBSID -> OBS_ID
    IF EXISTS (SELECT x.DSR_OBSID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_OBSID = d.OBS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBS' AND KMR_TabelaID IN 
            (SELECT x.DSR_OBSID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_OBSID = d.OBS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ULI_Ulice_OBS_Obszary ULI_Ulice.ULI_OBSID -> OBS_ID
    IF EXISTS (SELECT x.ULI_OBSID FROM ULI_Ulice x JOIN DELETED d ON x.ULI_OBSID = d.OBS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBS' AND KMR_TabelaID IN 
            (SELECT x.ULI_OBSID FROM ULI_Ulice x JOIN DELETED d ON x.ULI_OBSID = d.OBS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ULI_Ulice' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ULO_Ulotki_OBS_Obszary ULO_Ulotki.ULO_OBSID -> OBS_ID
    IF EXISTS (SELECT x.ULO_OBSID FROM ULO_Ulotki x JOIN DELETED d ON x.ULO_OBSID = d.OBS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBS' AND KMR_TabelaID IN 
            (SELECT x.ULO_OBSID FROM ULO_Ulotki x JOIN DELETED d ON x.ULO_OBSID = d.OBS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ULO_Ulotki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_OXL_ObsXLok_OBS_Obszary OXL_ObsXLok.OXL_OBSID -> OBS_ID
IF EXISTS (SELECT x.OXL_OBSID FROM OXL_ObsXLok x JOIN DELETED d ON x.OXL_OBSID = d.OBS_ID)
    DELETE FROM OXL_ObsXLok WHERE OXL_OBSID IN (SELECT d.OBS_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT OBS_ID, OBS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'OBS_Obszary',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM OBS_Obszary WHERE OBS_ID IN (SELECT d.OBS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OBS_Obszary'

END
";

            // A ROLLBACK TRAN inside the trigger undoes the caller's whole open transaction and
            // ends the batch. A rejected delete therefore reaches the client as a severity 16
            // error, and all uncommitted work in that transaction is lost.
            return so;
        }
    }
}
