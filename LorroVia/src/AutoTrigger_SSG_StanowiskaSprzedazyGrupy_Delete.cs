/*
 * Builds the definition of an INSTEAD OF DELETE trigger that sits between any DELETE on
 * SSG_StanowiskaSprzedazyGrupy and the table itself. CreateStoredObject fills a
 * TortaDor.DBStoredObject with a name, the TR type and the T-SQL text, and returns it. When SQL
 * Server runs the trigger, callers whose APP_NAME() is not one of the three service names are
 * checked first: a central-only test, a ban on SSG_ID 1, and twelve referencing tables that block
 * the delete. After that, six child tables are cleared for every caller. Non-service callers then
 * get one log entry per deleted row, the SSG rows are removed, and the change is recorded.
 */
namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF DELETE trigger for SSG_StanowiskaSprzedazyGrupy; because it replaces
    /// the delete, the row is removed only by the DELETE near the end of the script, after every
    /// guard has passed.
    /// </summary>
    public class AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Delete
    {
        /// <summary>
        /// The script text is built once per call and holds no state; everything that matters
        /// happens when SQL Server runs the trigger.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new object is made on each call, so no two callers get the same instance from this
            // method. The three fields set below are the only ones the method fills in.
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            // This string matches the name in the CREATE TRIGGER line of the script, so a change
            // to one must be made to the other to keep the object and the trigger it creates in
            // step. CREATE TRIGGER fails if a trigger of that name already exists in the schema.
            result._Name = "AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Delete";
            // Because this is a trigger, the script runs inside the transaction of the DELETE that
            // fired it. Each ROLLBACK TRAN therefore undoes the caller's whole transaction, not
            // only this delete, and the RETURN after it stops any later check or delete from
            // running. RAISERROR at severity 16 reaches the client as an error. Its message names
            // either this table or the referencing table that blocked the delete.
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The workstation and metadata SELECTs assign only when they find a row, so without a
            // match the defaults stand: @runCzyCentrala stays 1, which keeps the central-only
            // error from firing, and @runOPRID and @runSTAID stay NULL for the log calls. The
            // central-only check reads no DELETED row, so it can fire even when the DELETE matched
            // nothing. Example: deleting SSG_ID 5 while an SSP_StanowiskaSprzedazy row has
            // SSP_SSGID 5 passes the earlier tests, fails at the SSP test and rolls back, so the
            // STO_Stoliki rows of group 5 are left untouched. A multi-row delete that includes
            // SSG_ID 1 fails as a whole.
            result._Text = @"
CREATE TRIGGER AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Delete
ON SSG_StanowiskaSprzedazyGrupy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSG_StanowiskaSprzedazyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSG_StanowiskaSprzedazyGrupy'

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
    WHERE TAM_TabelaNazwa = 'SSG_StanowiskaSprzedazyGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.SSG_ID FROM DELETED d WHERE SSG_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_SSG_StanowiskaSprzedazyGrupy DSR_DokumentySprzedazyRachunki.DSR_SSGID -> SSG_ID
    IF EXISTS (SELECT x.DSR_SSGID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.DSR_SSGID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ESO_EwidencjaStratOperacje_SSG_StanowiskaSprzedazyGrupy ESO_EwidencjaStratOperacje.ESO_SSGID -> SSG_ID
    IF EXISTS (SELECT x.ESO_SSGID FROM ESO_EwidencjaStratOperacje x JOIN DELETED d ON x.ESO_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.ESO_SSGID FROM ESO_EwidencjaStratOperacje x JOIN DELETED d ON x.ESO_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ESO_EwidencjaStratOperacje' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ESP_EwidencjaStratPowiazania_SSG_StanowiskaSprzedazyGrupy ESP_EwidencjaStratPowiazania.ESP_SSGID -> SSG_ID
    IF EXISTS (SELECT x.ESP_SSGID FROM ESP_EwidencjaStratPowiazania x JOIN DELETED d ON x.ESP_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.ESP_SSGID FROM ESP_EwidencjaStratPowiazania x JOIN DELETED d ON x.ESP_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ESP_EwidencjaStratPowiazania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOA_KontrahenciOperacjeAutomatyczne_SSG_StanowiskaSprzedazyGrupy KOA_KontrahenciOperacjeAutomatyczne.KOA_SSGID -> SSG_ID
    IF EXISTS (SELECT x.KOA_SSGID FROM KOA_KontrahenciOperacjeAutomatyczne x JOIN DELETED d ON x.KOA_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.KOA_SSGID FROM KOA_KontrahenciOperacjeAutomatyczne x JOIN DELETED d ON x.KOA_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOA_KontrahenciOperacjeAutomatyczne' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOP_KontrahenciPunkty_SSG_StanowiskaSprzedazyGrupy KOP_KontrahenciPunkty.KOP_SSGID -> SSG_ID
    IF EXISTS (SELECT x.KOP_SSGID FROM KOP_KontrahenciPunkty x JOIN DELETED d ON x.KOP_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.KOP_SSGID FROM KOP_KontrahenciPunkty x JOIN DELETED d ON x.KOP_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOP_KontrahenciPunkty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KSA_KontrahenciSaldaAbonamenty_SSG_StanowiskaSprzedazyGrupy KSA_KontrahenciSaldaAbonamenty.KSA_SSGID -> SSG_ID
    IF EXISTS (SELECT x.KSA_SSGID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.KSA_SSGID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KSA_KontrahenciSaldaAbonamenty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy OPP_OperatorzyPunkty.OPP_SSGID -> SSG_ID
    IF EXISTS (SELECT x.OPP_SSGID FROM OPP_OperatorzyPunkty x JOIN DELETED d ON x.OPP_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.OPP_SSGID FROM OPP_OperatorzyPunkty x JOIN DELETED d ON x.OPP_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OPP_OperatorzyPunkty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_SSG_StanowiskaSprzedazyGrupy PAR_Parametry.PAR_StolikiSSGDlaHotelu -> SSG_ID
    IF EXISTS (SELECT x.PAR_StolikiSSGDlaHotelu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_StolikiSSGDlaHotelu = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.PAR_StolikiSSGDlaHotelu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_StolikiSSGDlaHotelu = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RSN_RezerwacjeStolikowNaglowki_SSG_StanowiskaSprzedazyGrupy RSN_RezerwacjeStolikowNaglowki.RSN_SSGID -> SSG_ID
    IF EXISTS (SELECT x.RSN_SSGID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.RSN_SSGID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RSN_RezerwacjeStolikowNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_SSG_StanowiskaSprzedazyGrupy SSP_StanowiskaSprzedazy.SSP_SSGID -> SSG_ID
    IF EXISTS (SELECT x.SSP_SSGID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.SSP_SSGID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSS_StanowiskaSprzedazyStruktura_SSG_StanowiskaSprzedazyGrupy SSS_StanowiskaSprzedazyStruktura.SSS_SSGID -> SSG_ID
    IF EXISTS (SELECT x.SSS_SSGID FROM SSS_StanowiskaSprzedazyStruktura x JOIN DELETED d ON x.SSS_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.SSS_SSGID FROM SSS_StanowiskaSprzedazyStruktura x JOIN DELETED d ON x.SSS_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSS_StanowiskaSprzedazyStruktura' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UKS_UkladySali_SSG_StanowiskaSprzedazyGrupy UKS_UkladySali.UKS_SSGID -> SSG_ID
    IF EXISTS (SELECT x.UKS_SSGID FROM UKS_UkladySali x JOIN DELETED d ON x.UKS_SSGID = d.SSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID IN 
            (SELECT x.UKS_SSGID FROM UKS_UkladySali x JOIN DELETED d ON x.UKS_SSGID = d.SSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UKS_UkladySali' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_KXO_KnfXOpr_SSG_StanowiskaSprzedazyGrupy KXO_KnfXOpr.KXO_SSGID -> SSG_ID
IF EXISTS (SELECT x.KXO_SSGID FROM KXO_KnfXOpr x JOIN DELETED d ON x.KXO_SSGID = d.SSG_ID)
    DELETE FROM KXO_KnfXOpr WHERE KXO_SSGID IN (SELECT d.SSG_ID FROM DELETED d)

-- FK_CD_OKL_OpoznienieKolejnosci_SSG_StanowiskaSprzedazyGrupy OKL_OpoznienieKolejnosci.OKL_SSGID -> SSG_ID
IF EXISTS (SELECT x.OKL_SSGID FROM OKL_OpoznienieKolejnosci x JOIN DELETED d ON x.OKL_SSGID = d.SSG_ID)
    DELETE FROM OKL_OpoznienieKolejnosci WHERE OKL_SSGID IN (SELECT d.SSG_ID FROM DELETED d)

-- FK_CD_PAR_Parametry_SSG_StanowiskaSprzedazyGrupy PAR_Parametry.PAR_SSGID -> SSG_ID
IF EXISTS (SELECT x.PAR_SSGID FROM PAR_Parametry x JOIN DELETED d ON x.PAR_SSGID = d.SSG_ID)
    DELETE FROM PAR_Parametry WHERE PAR_SSGID IN (SELECT d.SSG_ID FROM DELETED d)

-- FK_CD_STO_Stoliki_SSG_StanowiskaSprzedazyGrupy STO_Stoliki.STO_SSGID -> SSG_ID
IF EXISTS (SELECT x.STO_SSGID FROM STO_Stoliki x JOIN DELETED d ON x.STO_SSGID = d.SSG_ID)
    DELETE FROM STO_Stoliki WHERE STO_SSGID IN (SELECT d.SSG_ID FROM DELETED d)

-- FK_CD_SXA_SsgXArt_SSG_StanowiskaSprzedazyGrupy SXA_SsgXArt.SXA_SSGID -> SSG_ID
IF EXISTS (SELECT x.SXA_SSGID FROM SXA_SsgXArt x JOIN DELETED d ON x.SXA_SSGID = d.SSG_ID)
    DELETE FROM SXA_SsgXArt WHERE SXA_SSGID IN (SELECT d.SSG_ID FROM DELETED d)

-- FK_CD_SXR_SSGXRAD_SSG_StanowiskaSprzedazyGrupy SXD_SSGXRAD.SXD_SSGID -> SSG_ID
IF EXISTS (SELECT x.SXD_SSGID FROM SXD_SSGXRAD x JOIN DELETED d ON x.SXD_SSGID = d.SSG_ID)
    DELETE FROM SXD_SSGXRAD WHERE SXD_SSGID IN (SELECT d.SSG_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT SSG_ID, SSG_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'SSG_StanowiskaSprzedazyGrupy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM SSG_StanowiskaSprzedazyGrupy WHERE SSG_ID IN (SELECT d.SSG_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SSG_StanowiskaSprzedazyGrupy'

END
";
            // PAR_Parametry appears twice in the script: a row whose PAR_StolikiSSGDlaHotelu
            // points at a deleted group blocks the delete, while a row whose PAR_SSGID points at
            // it is deleted. The child deletes run before the final DELETE, so no child row
            // outlives its group, and service callers reach them without passing any check. The
            // final DELETE does not fire this INSTEAD OF trigger again, because SQL Server does
            // not re-enter an INSTEAD OF trigger for its own table. spTZM_ZapiszZmiane is then
            // called once per firing, not once per row.
            return result;
        }
    }
}
