/*
 * Produces the definition of a SQL Server trigger that vets, cascades, logs and then itself
 * performs deletions from STA_Stanowiska. Ordinary sessions face a central-only guard, then a
 * refusal for STA_ID 1, then nineteen reference checks; the first hit names the blocking table, so
 * a station used by both BON_Bony and KAM_Kamery is reported against BON_Bony. Sessions whose
 * APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting skip the checks and the per-row log.
 * Surviving rows first lose their rows in eight dependent tables, then are deleted, and
 * spTZM_ZapiszZmiane is called with the table name.
 */
namespace LorroVia {
	/// <summary>
	/// Builds the stored-object description of an INSTEAD OF DELETE trigger on STA_Stanowiska.
	/// Because it replaces the delete, the row disappears only when the script reaches its own
	/// DELETE statement near the end; every earlier RETURN after ROLLBACK leaves the table
	/// untouched and aborts the caller's transaction.
	/// </summary>
	public class AutoTrigger_STA_Stanowiska_Delete {
		/// <summary>
		/// Returns a new object on each call with name, type Trigger and the T-SQL text. The name
		/// set here matches the CREATE TRIGGER name inside the text, and both must be changed
		/// together.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject() {
			// The factory keeps no state and takes no input, and the trigger text is a fixed
			// literal, so no caller can change the tables or columns it names.
			TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
			dbStoredObject._Name = "AutoTrigger_STA_Stanowiska_Delete";
			// CREATE TRIGGER must be the first statement of its batch in SQL Server, and the text
			// holds no GO separators, so the whole text has to be run as one batch; the leading
			// newline before CREATE is only whitespace.
			dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The station lookup takes the most recently active STA row whose STA_NazwaKomputera
			// equals HOST_NAME(). If that lookup or the TAM_TabeleMetadane lookup finds nothing,
			// the preset flags stay and the central-only guard cannot fire; an empty station
			// lookup also leaves @runOPRID and @runSTAID NULL for the log. Example: a non-central
			// station active today, with TAM flags 0, 0 and 1, meets today < today + 11 months and
			// is refused. Every check tests the whole DELETED set, so one blocked row stops the
			// statement.
			dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_STA_Stanowiska_Delete
ON STA_Stanowiska
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STA_Stanowiska'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STA_Stanowiska'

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
    WHERE TAM_TabelaNazwa = 'STA_Stanowiska' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.STA_ID FROM DELETED d WHERE STA_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BON_Bony_STA_Stanowiska BON_Bony.BON_STAID -> STA_ID
    IF EXISTS (SELECT x.BON_STAID FROM BON_Bony x JOIN DELETED d ON x.BON_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.BON_STAID FROM BON_Bony x JOIN DELETED d ON x.BON_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BON_Bony' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BRA_Bramki_STA_Stanowiska BRA_Bramki.BRA_STAID -> STA_ID
    IF EXISTS (SELECT x.BRA_STAID FROM BRA_Bramki x JOIN DELETED d ON x.BRA_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.BRA_STAID FROM BRA_Bramki x JOIN DELETED d ON x.BRA_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BRA_Bramki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ESO_EwidencjaStratOperacje_STA_Stanowiska ESO_EwidencjaStratOperacje.ESO_STAID -> STA_ID
    IF EXISTS (SELECT x.ESO_STAID FROM ESO_EwidencjaStratOperacje x JOIN DELETED d ON x.ESO_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.ESO_STAID FROM ESO_EwidencjaStratOperacje x JOIN DELETED d ON x.ESO_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ESO_EwidencjaStratOperacje' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ESP_EwidencjaStratPowiazania_STA_Stanowiska ESP_EwidencjaStratPowiazania.ESP_STAID -> STA_ID
    IF EXISTS (SELECT x.ESP_STAID FROM ESP_EwidencjaStratPowiazania x JOIN DELETED d ON x.ESP_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.ESP_STAID FROM ESP_EwidencjaStratPowiazania x JOIN DELETED d ON x.ESP_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ESP_EwidencjaStratPowiazania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_EXS_EwidencjaStratDefinicjaKlawiszy_STA_Stanowiska EXS_EwidencjaStratDefinicjaKlawiszy.EXS_STAID -> STA_ID
    IF EXISTS (SELECT x.EXS_STAID FROM EXS_EwidencjaStratDefinicjaKlawiszy x JOIN DELETED d ON x.EXS_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.EXS_STAID FROM EXS_EwidencjaStratDefinicjaKlawiszy x JOIN DELETED d ON x.EXS_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą EXS_EwidencjaStratDefinicjaKlawiszy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_IXS_IspXSta_STA_Stanowiska IXS_IspXSta.IXS_STAID -> STA_ID
    IF EXISTS (SELECT x.IXS_STAID FROM IXS_IspXSta x JOIN DELETED d ON x.IXS_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.IXS_STAID FROM IXS_IspXSta x JOIN DELETED d ON x.IXS_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą IXS_IspXSta' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KAM_Kamery_STA_Stanowiska KAM_Kamery.KAM_STAID -> STA_ID
    IF EXISTS (SELECT x.KAM_STAID FROM KAM_Kamery x JOIN DELETED d ON x.KAM_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.KAM_STAID FROM KAM_Kamery x JOIN DELETED d ON x.KAM_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KAM_Kamery' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOO_KontrahenciOperacje_STA_Stanowiska KOO_KontrahenciOperacje.KOO_STAID -> STA_ID
    IF EXISTS (SELECT x.KOO_STAID FROM KOO_KontrahenciOperacje x JOIN DELETED d ON x.KOO_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.KOO_STAID FROM KOO_KontrahenciOperacje x JOIN DELETED d ON x.KOO_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOO_KontrahenciOperacje' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OPR_Operatorzy_STA_Stanowiska OPR_Operatorzy.OPR_STAIDInternet -> STA_ID
    IF EXISTS (SELECT x.OPR_STAIDInternet FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_STAIDInternet = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.OPR_STAIDInternet FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_STAIDInternet = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OPR_Operatorzy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PSZ_PrintSpoolerZamowienia_STA_Stanowiska PSZ_PrintSpoolerZamowienia.PSZ_STAID -> STA_ID
    IF EXISTS (SELECT x.PSZ_STAID FROM PSZ_PrintSpoolerZamowienia x JOIN DELETED d ON x.PSZ_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.PSZ_STAID FROM PSZ_PrintSpoolerZamowienia x JOIN DELETED d ON x.PSZ_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PSZ_PrintSpoolerZamowienia' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PUP_PulpityPowiazania_STA_Stanowiska PUP_PulpityPowiazania.PUP_STAID -> STA_ID
    IF EXISTS (SELECT x.PUP_STAID FROM PUP_PulpityPowiazania x JOIN DELETED d ON x.PUP_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.PUP_STAID FROM PUP_PulpityPowiazania x JOIN DELETED d ON x.PUP_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PUP_PulpityPowiazania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROT_RozmowyTelefoniczne_STA_Stanowiska ROT_RozmowyTelefoniczne.ROT_STAID -> STA_ID
    IF EXISTS (SELECT x.ROT_STAID FROM ROT_RozmowyTelefoniczne x JOIN DELETED d ON x.ROT_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.ROT_STAID FROM ROT_RozmowyTelefoniczne x JOIN DELETED d ON x.ROT_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROT_RozmowyTelefoniczne' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_STA_Stanowiska RZN_RezerwacjeNaglowki.RZN_STAID -> STA_ID
    IF EXISTS (SELECT x.RZN_STAID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.RZN_STAID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SAS_SposobyAutoryzacjiTransakcjiStanowiska_STA_Stanowiska SAS_SposobyAutoryzacjiTransakcjiStanowiska.SAS_STAID -> STA_ID
    IF EXISTS (SELECT x.SAS_STAID FROM SAS_SposobyAutoryzacjiTransakcjiStanowiska x JOIN DELETED d ON x.SAS_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.SAS_STAID FROM SAS_SposobyAutoryzacjiTransakcjiStanowiska x JOIN DELETED d ON x.SAS_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SAS_SposobyAutoryzacjiTransakcjiStanowiska' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_STA_Stanowiska_STA_Stanowiska STA_Stanowiska.STA_STAIDNadrzedne -> STA_ID
    IF EXISTS (SELECT x.STA_STAIDNadrzedne FROM STA_Stanowiska x JOIN DELETED d ON x.STA_STAIDNadrzedne = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.STA_STAIDNadrzedne FROM STA_Stanowiska x JOIN DELETED d ON x.STA_STAIDNadrzedne = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą STA_Stanowiska' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_STD_StanowiskaDodatkoweDane_STA_Stanowiska STD_StanowiskaDodatkoweDane.STD_STAID -> STA_ID
    IF EXISTS (SELECT x.STD_STAID FROM STD_StanowiskaDodatkoweDane x JOIN DELETED d ON x.STD_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.STD_STAID FROM STD_StanowiskaDodatkoweDane x JOIN DELETED d ON x.STD_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą STD_StanowiskaDodatkoweDane' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UPN_UsunieteParagonyNaglowki_STA_Stanowiska UPN_UsunieteParagonyNaglowki.UPN_STAID -> STA_ID
    IF EXISTS (SELECT x.UPN_STAID FROM UPN_UsunieteParagonyNaglowki x JOIN DELETED d ON x.UPN_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.UPN_STAID FROM UPN_UsunieteParagonyNaglowki x JOIN DELETED d ON x.UPN_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UPN_UsunieteParagonyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UPR_UrzadzeniaProgramowalne_STA_Stanowiska UPR_UrzadzeniaProgramowalne.UPR_STAID -> STA_ID
    IF EXISTS (SELECT x.UPR_STAID FROM UPR_UrzadzeniaProgramowalne x JOIN DELETED d ON x.UPR_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.UPR_STAID FROM UPR_UrzadzeniaProgramowalne x JOIN DELETED d ON x.UPR_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UPR_UrzadzeniaProgramowalne' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXS_ZadXSta_STA_Stanowiska ZXS_ZadXSta.ZXS_STAID -> STA_ID
    IF EXISTS (SELECT x.ZXS_STAID FROM ZXS_ZadXSta x JOIN DELETED d ON x.ZXS_STAID = d.STA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'STA' AND KMR_TabelaID IN 
            (SELECT x.ZXS_STAID FROM ZXS_ZadXSta x JOIN DELETED d ON x.ZXS_STAID = d.STA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXS_ZadXSta' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_AUT_Autoryzacje_STA_Stanowiska AUT_Autoryzacje.AUT_STAID -> STA_ID
IF EXISTS (SELECT x.AUT_STAID FROM AUT_Autoryzacje x JOIN DELETED d ON x.AUT_STAID = d.STA_ID)
    DELETE FROM AUT_Autoryzacje WHERE AUT_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_DSO_DokumentySprzedazyOdczytyLicznikow_STA_Stanowiska DSO_DokumentySprzedazyOdczytyLicznikow.DSO_STAID -> STA_ID
IF EXISTS (SELECT x.DSO_STAID FROM DSO_DokumentySprzedazyOdczytyLicznikow x JOIN DELETED d ON x.DSO_STAID = d.STA_ID)
    DELETE FROM DSO_DokumentySprzedazyOdczytyLicznikow WHERE DSO_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_KXO_KnfXOpr_STA_Stanowiska KXO_KnfXOpr.KXO_STAID -> STA_ID
IF EXISTS (SELECT x.KXO_STAID FROM KXO_KnfXOpr x JOIN DELETED d ON x.KXO_STAID = d.STA_ID)
    DELETE FROM KXO_KnfXOpr WHERE KXO_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_LXS_LalXSta_STA_Stanowiska LXS_LalXSta.LXS_STAID -> STA_ID
IF EXISTS (SELECT x.LXS_STAID FROM LXS_LalXSta x JOIN DELETED d ON x.LXS_STAID = d.STA_ID)
    DELETE FROM LXS_LalXSta WHERE LXS_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_PAR_Parametry_STA_Stanowiska PAR_Parametry.PAR_STAID -> STA_ID
IF EXISTS (SELECT x.PAR_STAID FROM PAR_Parametry x JOIN DELETED d ON x.PAR_STAID = d.STA_ID)
    DELETE FROM PAR_Parametry WHERE PAR_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_SXO_StaXObr_STA_Stanowiska SXO_StaXObr.SXO_STAID -> STA_ID
IF EXISTS (SELECT x.SXO_STAID FROM SXO_StaXObr x JOIN DELETED d ON x.SXO_STAID = d.STA_ID)
    DELETE FROM SXO_StaXObr WHERE SXO_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_SXS_StaXSzu_STA_Stanowiska SXS_StaXSzu.SXS_STAID -> STA_ID
IF EXISTS (SELECT x.SXS_STAID FROM SXS_StaXSzu x JOIN DELETED d ON x.SXS_STAID = d.STA_ID)
    DELETE FROM SXS_StaXSzu WHERE SXS_STAID IN (SELECT d.STA_ID FROM DELETED d)

-- FK_CD_SXW_StaXWag_STA_Stanowiska SXW_StaXWag.SXW_STAID -> STA_ID
IF EXISTS (SELECT x.SXW_STAID FROM SXW_StaXWag x JOIN DELETED d ON x.SXW_STAID = d.STA_ID)
    DELETE FROM SXW_StaXWag WHERE SXW_STAID IN (SELECT d.STA_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT STA_ID, STA_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'STA_Stanowiska',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM STA_Stanowiska WHERE STA_ID IN (SELECT d.STA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'STA_Stanowiska'

END
";
			// The method only builds the description; the trigger exists in the database once this
			// text has been run there, and because the text uses CREATE rather than ALTER, an
			// existing trigger of the same name must be dropped first.
			return dbStoredObject;
		}
	}
}
