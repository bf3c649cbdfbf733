/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ROZ_RodzajeZasobow, so the database
 * runs the trigger body in place of the delete and the rows go only when the body deletes them
 * itself. Sessions whose APP_NAME() is not one of three listed service names go through two checks
 * first: a guard that blocks deletes on qualifying non-central workstations (VSSP_CzyCentrala 0),
 * and a refusal while any of seventeen child tables still references a deleted ROZ_ID. For all
 * sessions the body removes matching ZAL_Zalozenia rows, and it logs each deleted row only for the
 * non-service sessions. It then deletes the ROZ rows and records the change through
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROZ_RodzajeZasobow_Delete
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call. Its _Name equals the trigger name inside
        /// _Text, its _Typ is DBStoredObjectTypes.TR and its _Text is the complete CREATE TRIGGER
        /// batch. The body begins with SET NOCOUNT ON, so the inner lookups, deletes and logging
        /// calls send no row-count messages back to the client that issued the delete.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The guard variables start at values that let the delete through: @runCzyCentrala 1
            // and @runCzyWysylkaDwukierunkowa 1 each fail the block condition, and
            // @runCzyBylaZmianaIstotnychPol is set to 1 and never changed. When no STA_Stanowiska
            // row matches HOST_NAME(), @runCzyCentrala stays 1 and @runOPRID and @runSTAID stay
            // NULL, so the block cannot fire. When several rows match, ORDER BY
            // STA_DataOstatniejAktywnosci desc picks the most recently active one. A missing
            // TAM_TabeleMetadane row for the table likewise keeps the defaults.
            DBStoredObject SO = new DBStoredObject();
            // The guard fires only when all of these hold: VSSP_CzyCentrala is 0,
            // TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is 0 and
            // TAM_CzyWysylacDane is 1. The activity date must also be earlier than eleven months
            // from now; it is the current time when STA_DataOstatniejAktywnosci is NULL. For
            // example, a workstation last active yesterday passes the date test, so the flags
            // decide. When the guard fires, it raises a severity 16 error built from the table
            // name, rolls back the transaction and returns before any row is deleted.
            SO._Name = "AutoTrigger_ROZ_RodzajeZasobow_Delete";
            // The child-table checks run in a fixed order and stop at the first table holding a
            // row that points at any deleted ROZ_ID; only that table is named in the error. One
            // reference blocks the whole statement. For example, deleting ROZ_ID 5 and 7 while a
            // ZAS_Zasoby row has ZAS_ROZID 7 raises the ZAS_Zasoby error after the fourteen
            // earlier tables pass, and neither row is deleted. Each failing check also runs a
            // delete on KMR_KomunikacjaRekordy rows tagged 'ROZ' for the referenced IDs, then
            // raises, rolls back and returns.
            SO._Typ = DBStoredObjectTypes.TR;
            // ZAL_Zalozenia rows for the deleted IDs are removed outside the service-name block,
            // so every session clears them. They go before the ROZ rows, so none is left pointing
            // at a removed ROZ_ID. The logging loop walks DELETED with a local fast-forward cursor
            // and stops when @@FETCH_STATUS is not 0. It calls dbo.spLOG_ZapiszAuto once per
            // deleted row, passing the operator and workstation found earlier, the row's ROZ_ID as
            // key and a message built from ROZ_Nazwa; three deleted rows give three log calls.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ROZ_RodzajeZasobow_Delete
ON ROZ_RodzajeZasobow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROZ_RodzajeZasobow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROZ_RodzajeZasobow'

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
    WHERE TAM_TabelaNazwa = 'ROZ_RodzajeZasobow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_AXR_ArtXRoz_ROZ_RodzajeZasobow AXR_ArtXRoz.AXR_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.AXR_ROZID FROM AXR_ArtXRoz x JOIN DELETED d ON x.AXR_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.AXR_ROZID FROM AXR_ArtXRoz x JOIN DELETED d ON x.AXR_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą AXR_ArtXRoz' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ISA_InternetoweSystemyAlotment_ROZ_RodzajeZasobow ISA_InternetoweSystemyAlotment.ISA_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ISA_ROZID FROM ISA_InternetoweSystemyAlotment x JOIN DELETED d ON x.ISA_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ISA_ROZID FROM ISA_InternetoweSystemyAlotment x JOIN DELETED d ON x.ISA_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ISA_InternetoweSystemyAlotment' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ISH_internetoweSystemyRezerwacjiHistoria_ROZ_RodzajeZasobow ISH_internetoweSystemyRezerwacjiHistoria.ISH_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ISH_ROZID FROM ISH_internetoweSystemyRezerwacjiHistoria x JOIN DELETED d ON x.ISH_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ISH_ROZID FROM ISH_internetoweSystemyRezerwacjiHistoria x JOIN DELETED d ON x.ISH_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ISH_internetoweSystemyRezerwacjiHistoria' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_IXR_IspXRoz_ROZ_RodzajeZasobow IXR_IspXRoz.IXR_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.IXR_ROZID FROM IXR_IspXRoz x JOIN DELETED d ON x.IXR_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.IXR_ROZID FROM IXR_IspXRoz x JOIN DELETED d ON x.IXR_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą IXR_IspXRoz' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OXR_OhnXRoz_ROZ_RodzajeZasobow OXR_OhnXRoz.OXR_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.OXR_ROZID FROM OXR_OhnXRoz x JOIN DELETED d ON x.OXR_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.OXR_ROZID FROM OXR_OhnXRoz x JOIN DELETED d ON x.OXR_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OXR_OhnXRoz' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRA_ProwizjeAgentow_ROZ_RodzajeZasobow PRA_ProwizjeAgentow.PRA_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.PRA_ROZID FROM PRA_ProwizjeAgentow x JOIN DELETED d ON x.PRA_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.PRA_ROZID FROM PRA_ProwizjeAgentow x JOIN DELETED d ON x.PRA_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRA_ProwizjeAgentow' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RAL_RodzajeZasobowAlotmentS4B_ROZ_RodzajeZasobow RAL_RodzajeZasobowAlotmentS4B.RAL_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.RAL_ROZID FROM RAL_RodzajeZasobowAlotmentS4B x JOIN DELETED d ON x.RAL_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.RAL_ROZID FROM RAL_RodzajeZasobowAlotmentS4B x JOIN DELETED d ON x.RAL_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RAL_RodzajeZasobowAlotmentS4B' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROA_RodzajeZasobowAgenciDostepnosc_ROZ_RodzajeZasobow ROA_RodzajeZasobowAgenciDostepnosc.ROA_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ROA_ROZID FROM ROA_RodzajeZasobowAgenciDostepnosc x JOIN DELETED d ON x.ROA_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ROA_ROZID FROM ROA_RodzajeZasobowAgenciDostepnosc x JOIN DELETED d ON x.ROA_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROA_RodzajeZasobowAgenciDostepnosc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROD_RodzajeZasobowDlugoscPobytu_ROZ_RodzajeZasobow ROD_RodzajeZasobowDlugoscPobytu.ROD_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ROD_ROZID FROM ROD_RodzajeZasobowDlugoscPobytu x JOIN DELETED d ON x.ROD_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ROD_ROZID FROM ROD_RodzajeZasobowDlugoscPobytu x JOIN DELETED d ON x.ROD_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROD_RodzajeZasobowDlugoscPobytu' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROL_RezerwacjeOczekujaceLinijki_ROZ_RodzajeZasobow ROL_RezerwacjeOczekujaceLinijki.ROL_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ROL_ROZID FROM ROL_RezerwacjeOczekujaceLinijki x JOIN DELETED d ON x.ROL_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ROL_ROZID FROM ROL_RezerwacjeOczekujaceLinijki x JOIN DELETED d ON x.ROL_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROL_RezerwacjeOczekujaceLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROM_RodzajeZasobowMiedzynarodoweOpisy_ROZ_RodzajeZasobow ROM_RodzajeZasobowMiedzynarodoweOpisy.ROM_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ROM_ROZID FROM ROM_RodzajeZasobowMiedzynarodoweOpisy x JOIN DELETED d ON x.ROM_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ROM_ROZID FROM ROM_RodzajeZasobowMiedzynarodoweOpisy x JOIN DELETED d ON x.ROM_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROM_RodzajeZasobowMiedzynarodoweOpisy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXO_RozXObr_ROZ_RodzajeZasobow RXO_RozXObr.RXO_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.RXO_ROZID FROM RXO_RozXObr x JOIN DELETED d ON x.RXO_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.RXO_ROZID FROM RXO_RozXObr x JOIN DELETED d ON x.RXO_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXO_RozXObr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXP_RopXRozXArt_ROZ_RodzajeZasobow RXB_RopXRozXArt.RXB_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.RXB_ROZID FROM RXB_RopXRozXArt x JOIN DELETED d ON x.RXB_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.RXB_ROZID FROM RXB_RopXRozXArt x JOIN DELETED d ON x.RXB_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXB_RopXRozXArt' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZL_RezerwacjeLinijki_ROZ_RodzajeZasobow RZL_RezerwacjeLinijki.RZL_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.RZL_ROZID FROM RZL_RezerwacjeLinijki x JOIN DELETED d ON x.RZL_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.RZL_ROZID FROM RZL_RezerwacjeLinijki x JOIN DELETED d ON x.RZL_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZL_RezerwacjeLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZAS_Zasoby_ROZ_RodzajeZasobow ZAS_Zasoby.ZAS_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ZAS_ROZID FROM ZAS_Zasoby x JOIN DELETED d ON x.ZAS_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ZAS_ROZID FROM ZAS_Zasoby x JOIN DELETED d ON x.ZAS_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZAS_Zasoby' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZHL_ZasobyHandloweLinijki_ROZ_RodzajeZasobow ZHL_ZasobyHandloweLinijki.ZHL_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ZHL_ROZID FROM ZHL_ZasobyHandloweLinijki x JOIN DELETED d ON x.ZHL_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ZHL_ROZID FROM ZHL_ZasobyHandloweLinijki x JOIN DELETED d ON x.ZHL_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHL_ZasobyHandloweLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXR_ZabXRoz_ROZ_RodzajeZasobow ZXR_ZabXRoz.ZXR_ROZID -> ROZ_ID
    IF EXISTS (SELECT x.ZXR_ROZID FROM ZXR_ZabXRoz x JOIN DELETED d ON x.ZXR_ROZID = d.ROZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID IN 
            (SELECT x.ZXR_ROZID FROM ZXR_ZabXRoz x JOIN DELETED d ON x.ZXR_ROZID = d.ROZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXR_ZabXRoz' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_ZAL_Zalozenia_ROZ_RodzajeZasobow ZAL_Zalozenia.ZAL_ROZID -> ROZ_ID
IF EXISTS (SELECT x.ZAL_ROZID FROM ZAL_Zalozenia x JOIN DELETED d ON x.ZAL_ROZID = d.ROZ_ID)
    DELETE FROM ZAL_Zalozenia WHERE ZAL_ROZID IN (SELECT d.ROZ_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ROZ_ID, ROZ_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ROZ_RodzajeZasobow',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ROZ_RodzajeZasobow WHERE ROZ_ID IN (SELECT d.ROZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ROZ_RodzajeZasobow'

END
";
            // The trigger text ends by deleting the ROZ rows whose IDs are in DELETED. Without
            // that statement the INSTEAD OF trigger would leave the rows in place, and this inner
            // delete does not fire the same INSTEAD OF trigger again. dbo.spTZM_ZapiszZmiane then
            // runs once per statement with the table name. A DELETE that matches no rows still
            // fires the trigger: unless the guard raises first, every EXISTS check is false, the
            // cursor yields nothing, no row is deleted and spTZM_ZapiszZmiane is still called.
            return SO;
        }
    }
}
