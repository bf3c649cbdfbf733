/*
 * Supplies, as a DBStoredObject, the SQL text of an INSTEAD OF DELETE trigger on KON_Kontrahenci
 * that turns a plain row delete into a checked, cascading one. When APP_NAME() is none of the
 * three service names in the text, the trigger first reads workstation and table metadata, may
 * block the delete on a non-central workstation, refuses KON_ID 1, and refuses any row still
 * referenced from the listed tables. For every caller it then deletes matching rows from seven
 * child tables. For non-service callers only, it writes one log entry per deleted row. It then
 * removes the KON_Kontrahenci rows and records the change through spTZM_ZapiszZmiane. CS1591 is
 * disabled to silence missing XML documentation warnings on public members.
 */
#pragma warning disable 1591

namespace LorroVia
{
    /// <summary>
    /// Wraps the text of the delete trigger for KON_Kontrahenci as a DBStoredObject so it can be
    /// created from code.
    /// </summary>
    public class AutoTrigger_KON_Kontrahenci_Delete
    {	
		/// <summary>
		/// Returns a new object on every call, holding the name, the type and the full CREATE
		/// TRIGGER text.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			// The defaults set in the trigger text decide the outcome when its lookups find
			// nothing. If no STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala stays 1, so
			// the central-only block does not fire, and @runOPRID and @runSTAID stay NULL when
			// they are passed to spLOG_ZapiszAuto. If TAM_TabeleMetadane has no KON_Kontrahenci
			// row, @runCzyWysylkaDwukierunkowa keeps its default of 1, which also keeps that block
			// from firing. The date test is true for any last activity earlier than eleven months
			// from now; for example, a last activity yesterday passes it.
			TortaDor.DBStoredObject		StoredObject = new TortaDor.DBStoredObject();
			// This value has to match the name in the CREATE TRIGGER statement in _Text.
			StoredObject._Name				= "AutoTrigger_KON_Kontrahenci_Delete";
			// Marked as a trigger, because the text is a CREATE TRIGGER statement on
			// KON_Kontrahenci.
			StoredObject._Typ				= TortaDor.DBStoredObjectTypes.TR;
			// The trigger is INSTEAD OF DELETE, so the caller's DELETE never touches
			// KON_Kontrahenci directly. The statement near the end of this text is the only place
			// the rows are actually removed. It runs only after the dependent detail tables have
			// been emptied, so keep that order when adding steps. Every check works on the whole
			// DELETED set. If any one row in a multi-row delete fails a check, RAISERROR plus
			// ROLLBACK TRAN undoes the entire statement and any transaction the caller had open,
			// and RETURN skips everything below.
			StoredObject._Text				= @"
CREATE TRIGGER AutoTrigger_KON_Kontrahenci_Delete
ON KON_Kontrahenci
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KON_Kontrahenci'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KON_Kontrahenci'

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
    WHERE TAM_TabelaNazwa = 'KON_Kontrahenci' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KON_ID FROM DELETED d WHERE KON_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ART_Artykuly_KON_Kontrahenci ART_Artykuly.ART_KONIDProducenta -> KON_ID
    IF EXISTS (SELECT x.ART_KONIDProducenta FROM ART_Artykuly x JOIN DELETED d ON x.ART_KONIDProducenta = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ART_KONIDProducenta FROM ART_Artykuly x JOIN DELETED d ON x.ART_KONIDProducenta = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ART_Artykuly' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ARZ_ArtykulyKodyZewnetrzne_KON_Kontrahenci ARZ_ArtykulyKodyZewnetrzne.ARZ_KONID -> KON_ID
    IF EXISTS (SELECT x.ARZ_KONID FROM ARZ_ArtykulyKodyZewnetrzne x JOIN DELETED d ON x.ARZ_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ARZ_KONID FROM ARZ_ArtykulyKodyZewnetrzne x JOIN DELETED d ON x.ARZ_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ARZ_ArtykulyKodyZewnetrzne' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BON_Bony_KON_Kontrahenci BON_Bony.BON_KONID -> KON_ID
    IF EXISTS (SELECT x.BON_KONID FROM BON_Bony x JOIN DELETED d ON x.BON_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.BON_KONID FROM BON_Bony x JOIN DELETED d ON x.BON_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BON_Bony' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BOT_BramkiOtwarcia_KON_Kontrahenci BOT_BramkiOtwarcia.BOT_KONID -> KON_ID
    IF EXISTS (SELECT x.BOT_KONID FROM BOT_BramkiOtwarcia x JOIN DELETED d ON x.BOT_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.BOT_KONID FROM BOT_BramkiOtwarcia x JOIN DELETED d ON x.BOT_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BOT_BramkiOtwarcia' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_CRM_CRMNaglowki_KON_Kontrahenci CRM_CRMNaglowki.CRM_KONID -> KON_ID
    IF EXISTS (SELECT x.CRM_KONID FROM CRM_CRMNaglowki x JOIN DELETED d ON x.CRM_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.CRM_KONID FROM CRM_CRMNaglowki x JOIN DELETED d ON x.CRM_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą CRM_CRMNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DKB_DokumentyKasowoBankowe_KON_Kontrahenci DKB_DokumentyKasowoBankowe.DKB_KONID -> KON_ID
    IF EXISTS (SELECT x.DKB_KONID FROM DKB_DokumentyKasowoBankowe x JOIN DELETED d ON x.DKB_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DKB_KONID FROM DKB_DokumentyKasowoBankowe x JOIN DELETED d ON x.DKB_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DKB_DokumentyKasowoBankowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DMD_DokumentyMagazynoweKosztyDodatkowe_KON_Kontrahenci DMD_DokumentyMagazynoweKosztyDodatkowe.DMD_KONID -> KON_ID
    IF EXISTS (SELECT x.DMD_KONID FROM DMD_DokumentyMagazynoweKosztyDodatkowe x JOIN DELETED d ON x.DMD_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DMD_KONID FROM DMD_DokumentyMagazynoweKosztyDodatkowe x JOIN DELETED d ON x.DMD_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DMD_DokumentyMagazynoweKosztyDodatkowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DMN_DokumentyMagazynoweNaglowki_KON_Kontrahenci DMN_DokumentyMagazynoweNaglowki.DMN_KONID -> KON_ID
    IF EXISTS (SELECT x.DMN_KONID FROM DMN_DokumentyMagazynoweNaglowki x JOIN DELETED d ON x.DMN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DMN_KONID FROM DMN_DokumentyMagazynoweNaglowki x JOIN DELETED d ON x.DMN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DMN_DokumentyMagazynoweNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSN_DokumentySprzedazyNaglowki_KON_Kontrahenci DSN_DokumentySprzedazyNaglowki.DSN_KONID -> KON_ID
    IF EXISTS (SELECT x.DSN_KONID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DSN_KONID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSN_DokumentySprzedazyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_KON_Kontrahenci DSR_DokumentySprzedazyRachunki.DSR_KONID -> KON_ID
    IF EXISTS (SELECT x.DSR_KONID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DSR_KONID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DWN_DokumentyWypozyczeniaNaglowki_KON_Kontrahenci DWN_DokumentyWypozyczeniaNaglowki.DWN_KONID -> KON_ID
    IF EXISTS (SELECT x.DWN_KONID FROM DWN_DokumentyWypozyczeniaNaglowki x JOIN DELETED d ON x.DWN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DWN_KONID FROM DWN_DokumentyWypozyczeniaNaglowki x JOIN DELETED d ON x.DWN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DWN_DokumentyWypozyczeniaNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DZN_DokumentyZamowienNaglowki_KON_Kontrahenci DZN_DokumentyZamowienNaglowki.DZN_KONID -> KON_ID
    IF EXISTS (SELECT x.DZN_KONID FROM DZN_DokumentyZamowienNaglowki x JOIN DELETED d ON x.DZN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.DZN_KONID FROM DZN_DokumentyZamowienNaglowki x JOIN DELETED d ON x.DZN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DZN_DokumentyZamowienNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FVN_FakturyVATNaglowki_KON_Kontrahenci FVN_FakturyVATNaglowki.FVN_KONID -> KON_ID
    IF EXISTS (SELECT x.FVN_KONID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.FVN_KONID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FVN_FakturyVATNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FVN_FakturyVATNaglowki_KON_Kontrahenci1 FVN_FakturyVATNaglowki.FVN_KONIDPlatnika -> KON_ID
    IF EXISTS (SELECT x.FVN_KONIDPlatnika FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_KONIDPlatnika = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.FVN_KONIDPlatnika FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_KONIDPlatnika = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FVN_FakturyVATNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOD_KosztyDodatkowe_KON_Kontrahenci KOD_KosztyDodatkowe.KOD_KONID -> KON_ID
    IF EXISTS (SELECT x.KOD_KONID FROM KOD_KosztyDodatkowe x JOIN DELETED d ON x.KOD_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KOD_KONID FROM KOD_KosztyDodatkowe x JOIN DELETED d ON x.KOD_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOD_KosztyDodatkowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOP_KontrahenciPunkty_KON_Kontrahenci KOP_KontrahenciPunkty.KOP_KONID -> KON_ID
    IF EXISTS (SELECT x.KOP_KONID FROM KOP_KontrahenciPunkty x JOIN DELETED d ON x.KOP_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KOP_KONID FROM KOP_KontrahenciPunkty x JOIN DELETED d ON x.KOP_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOP_KontrahenciPunkty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOS_KontrahenciSalda_KON_Kontrahenci KOS_KontrahenciSalda.KOS_KONID -> KON_ID
    IF EXISTS (SELECT x.KOS_KONID FROM KOS_KontrahenciSalda x JOIN DELETED d ON x.KOS_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KOS_KONID FROM KOS_KontrahenciSalda x JOIN DELETED d ON x.KOS_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOS_KontrahenciSalda' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOX_KontrahenciPowiazania_KON_Kontrahenci KOX_KontrahenciPowiazania.KOX_KONIDDodatkowy -> KON_ID
    IF EXISTS (SELECT x.KOX_KONIDDodatkowy FROM KOX_KontrahenciPowiazania x JOIN DELETED d ON x.KOX_KONIDDodatkowy = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KOX_KONIDDodatkowy FROM KOX_KontrahenciPowiazania x JOIN DELETED d ON x.KOX_KONIDDodatkowy = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOX_KontrahenciPowiazania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOX_KontrahenciPowiazania_KON_Kontrahenci1 KOX_KontrahenciPowiazania.KOX_KONIDGlowny -> KON_ID
    IF EXISTS (SELECT x.KOX_KONIDGlowny FROM KOX_KontrahenciPowiazania x JOIN DELETED d ON x.KOX_KONIDGlowny = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KOX_KONIDGlowny FROM KOX_KontrahenciPowiazania x JOIN DELETED d ON x.KOX_KONIDGlowny = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOX_KontrahenciPowiazania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KSA_KontrahenciSaldaAbonamenty_KON_Kontrahenci KSA_KontrahenciSaldaAbonamenty.KSA_KONID -> KON_ID
    IF EXISTS (SELECT x.KSA_KONID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KSA_KONID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KSA_KontrahenciSaldaAbonamenty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXB_KonXBra_KON_Kontrahenci KXB_KonXBra.KXB_KONID -> KON_ID
    IF EXISTS (SELECT x.KXB_KONID FROM KXB_KonXBra x JOIN DELETED d ON x.KXB_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KXB_KONID FROM KXB_KonXBra x JOIN DELETED d ON x.KXB_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXB_KonXBra' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXB_KonXBrs_KON_Kontrahenci KXS_KonXBrs.KXS_KONID -> KON_ID
    IF EXISTS (SELECT x.KXS_KONID FROM KXS_KonXBrs x JOIN DELETED d ON x.KXS_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KXS_KONID FROM KXS_KonXBrs x JOIN DELETED d ON x.KXS_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXS_KonXBrs' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXK_KonXKoc_KON_Kontrahenci KXK_KonXKoc.KXK_KONID -> KON_ID
    IF EXISTS (SELECT x.KXK_KONID FROM KXK_KonXKoc x JOIN DELETED d ON x.KXK_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.KXK_KONID FROM KXK_KonXKoc x JOIN DELETED d ON x.KXK_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXK_KonXKoc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_MWD_MasowyWydrukDokumentow_KON_Kontrahenci MWD_MasowyWydrukDokumentow.MWD_KONID -> KON_ID
    IF EXISTS (SELECT x.MWD_KONID FROM MWD_MasowyWydrukDokumentow x JOIN DELETED d ON x.MWD_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.MWD_KONID FROM MWD_MasowyWydrukDokumentow x JOIN DELETED d ON x.MWD_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą MWD_MasowyWydrukDokumentow' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_MXK_MagXKon_KON_Kontrahenci MXK_MagXKon.MXK_KONID -> KON_ID
    IF EXISTS (SELECT x.MXK_KONID FROM MXK_MagXKon x JOIN DELETED d ON x.MXK_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.MXK_KONID FROM MXK_MagXKon x JOIN DELETED d ON x.MXK_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą MXK_MagXKon' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_NOT_Notatki_KON_Kontrahenci NOT_Notatki.NOT_KONID -> KON_ID
    IF EXISTS (SELECT x.NOT_KONID FROM NOT_Notatki x JOIN DELETED d ON x.NOT_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.NOT_KONID FROM NOT_Notatki x JOIN DELETED d ON x.NOT_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą NOT_Notatki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KON_Kontrahenci PAR_Parametry.PAR_KONIDWzorzecDlaNowychKlientow -> KON_ID
    IF EXISTS (SELECT x.PAR_KONIDWzorzecDlaNowychKlientow FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDWzorzecDlaNowychKlientow = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.PAR_KONIDWzorzecDlaNowychKlientow FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDWzorzecDlaNowychKlientow = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KON_Kontrahenci1 PAR_Parametry.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu -> KON_ID
    IF EXISTS (SELECT x.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KON_Kontrahenci2 PAR_Parametry.PAR_KONIDIncydentalnego -> KON_ID
    IF EXISTS (SELECT x.PAR_KONIDIncydentalnego FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDIncydentalnego = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.PAR_KONIDIncydentalnego FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDIncydentalnego = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KON_Kontrahenci3 PAR_Parametry.PAR_KONIDZamowienProdukcji -> KON_ID
    IF EXISTS (SELECT x.PAR_KONIDZamowienProdukcji FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDZamowienProdukcji = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.PAR_KONIDZamowienProdukcji FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KONIDZamowienProdukcji = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RAO_RachunkiOdroczone_KON_Kontrahenci RAO_RachunkiOdroczone.RAO_KONID -> KON_ID
    IF EXISTS (SELECT x.RAO_KONID FROM RAO_RachunkiOdroczone x JOIN DELETED d ON x.RAO_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RAO_KONID FROM RAO_RachunkiOdroczone x JOIN DELETED d ON x.RAO_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RAO_RachunkiOdroczone' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROL_RezerwacjeOczekujaceLinijki_KON_Kontrahenci ROL_RezerwacjeOczekujaceLinijki.ROL_KONID -> KON_ID
    IF EXISTS (SELECT x.ROL_KONID FROM ROL_RezerwacjeOczekujaceLinijki x JOIN DELETED d ON x.ROL_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ROL_KONID FROM ROL_RezerwacjeOczekujaceLinijki x JOIN DELETED d ON x.ROL_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROL_RezerwacjeOczekujaceLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RON_RezerwacjeOczekujaceNaglowki_KON_Kontrahenci RON_RezerwacjeOczekujaceNaglowki.RON_KONID -> KON_ID
    IF EXISTS (SELECT x.RON_KONID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RON_KONID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RON_RezerwacjeOczekujaceNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RON_RezerwacjeOczekujaceNaglowki_KON_Kontrahenci1 RON_RezerwacjeOczekujaceNaglowki.RON_KONIDPosrednika -> KON_ID
    IF EXISTS (SELECT x.RON_KONIDPosrednika FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_KONIDPosrednika = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RON_KONIDPosrednika FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_KONIDPosrednika = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RON_RezerwacjeOczekujaceNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RSN_RezerwacjeStolikowNaglowki_KON_Kontrahenci RSN_RezerwacjeStolikowNaglowki.RSN_KONID -> KON_ID
    IF EXISTS (SELECT x.RSN_KONID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RSN_KONID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RSN_RezerwacjeStolikowNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZL_RezerwacjeLinijki_KON_Kontrahenci RZL_RezerwacjeLinijki.RZL_KONID -> KON_ID
    IF EXISTS (SELECT x.RZL_KONID FROM RZL_RezerwacjeLinijki x JOIN DELETED d ON x.RZL_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RZL_KONID FROM RZL_RezerwacjeLinijki x JOIN DELETED d ON x.RZL_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZL_RezerwacjeLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZM_RezerwacjeMeldunki_KON_Kontrahenci RZM_RezerwacjeMeldunki.RZM_KONID -> KON_ID
    IF EXISTS (SELECT x.RZM_KONID FROM RZM_RezerwacjeMeldunki x JOIN DELETED d ON x.RZM_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RZM_KONID FROM RZM_RezerwacjeMeldunki x JOIN DELETED d ON x.RZM_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZM_RezerwacjeMeldunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_KON_Kontrahenci RZN_RezerwacjeNaglowki.RZN_KONID -> KON_ID
    IF EXISTS (SELECT x.RZN_KONID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RZN_KONID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_KON_Kontrahenci1 RZN_RezerwacjeNaglowki.RZN_KONIDPosrednika -> KON_ID
    IF EXISTS (SELECT x.RZN_KONIDPosrednika FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_KONIDPosrednika = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RZN_KONIDPosrednika FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_KONIDPosrednika = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZO_RezerwacjeOsoby_KON_Kontrahenci RZO_RezerwacjeOsoby.RZO_KONID -> KON_ID
    IF EXISTS (SELECT x.RZO_KONID FROM RZO_RezerwacjeOsoby x JOIN DELETED d ON x.RZO_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.RZO_KONID FROM RZO_RezerwacjeOsoby x JOIN DELETED d ON x.RZO_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZO_RezerwacjeOsoby' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSN_SchematySurowcowNaglowki_KON_Kontrahenci SSN_SchematySurowcowNaglowki.SSN_KONID -> KON_ID
    IF EXISTS (SELECT x.SSN_KONID FROM SSN_SchematySurowcowNaglowki x JOIN DELETED d ON x.SSN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.SSN_KONID FROM SSN_SchematySurowcowNaglowki x JOIN DELETED d ON x.SSN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSN_SchematySurowcowNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_STL_SrodkiTrwaleLinijki_KON_Kontrahenci STL_SrodkiTrwaleLinijki.STL_KONID -> KON_ID
    IF EXISTS (SELECT x.STL_KONID FROM STL_SrodkiTrwaleLinijki x JOIN DELETED d ON x.STL_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.STL_KONID FROM STL_SrodkiTrwaleLinijki x JOIN DELETED d ON x.STL_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą STL_SrodkiTrwaleLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_TRX_TrasyPowiazania_KON_Kontrahenci TRX_TrasyPowiazania.TRX_KONID -> KON_ID
    IF EXISTS (SELECT x.TRX_KONID FROM TRX_TrasyPowiazania x JOIN DELETED d ON x.TRX_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.TRX_KONID FROM TRX_TrasyPowiazania x JOIN DELETED d ON x.TRX_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą TRX_TrasyPowiazania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci WAR_WartosciRaportuManagerskiego.WAR_KONID -> KON_ID
    IF EXISTS (SELECT x.WAR_KONID FROM WAR_WartosciRaportuManagerskiego x JOIN DELETED d ON x.WAR_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.WAR_KONID FROM WAR_WartosciRaportuManagerskiego x JOIN DELETED d ON x.WAR_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą WAR_WartosciRaportuManagerskiego' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_WXO_WiaXOpr_KON_Kontrahenci WXO_WiaXOpr.WXO_KONID -> KON_ID
    IF EXISTS (SELECT x.WXO_KONID FROM WXO_WiaXOpr x JOIN DELETED d ON x.WXO_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.WXO_KONID FROM WXO_WiaXOpr x JOIN DELETED d ON x.WXO_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą WXO_WiaXOpr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZAS_Zasoby_KON_Kontrahenci ZAS_Zasoby.ZAS_KONID -> KON_ID
    IF EXISTS (SELECT x.ZAS_KONID FROM ZAS_Zasoby x JOIN DELETED d ON x.ZAS_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZAS_KONID FROM ZAS_Zasoby x JOIN DELETED d ON x.ZAS_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZAS_Zasoby' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZCL_ZamowieniaCentralneLinijki_KON_Kontrahenci ZCL_ZamowieniaCentralneLinijki.ZCL_KONID -> KON_ID
    IF EXISTS (SELECT x.ZCL_KONID FROM ZCL_ZamowieniaCentralneLinijki x JOIN DELETED d ON x.ZCL_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZCL_KONID FROM ZCL_ZamowieniaCentralneLinijki x JOIN DELETED d ON x.ZCL_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZCL_ZamowieniaCentralneLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZGZ_ZywienieGrupyZywieniowe_KON_Kontrahenci ZGZ_ZywienieGrupyZywieniowe.ZGZ_KONID -> KON_ID
    IF EXISTS (SELECT x.ZGZ_KONID FROM ZGZ_ZywienieGrupyZywieniowe x JOIN DELETED d ON x.ZGZ_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZGZ_KONID FROM ZGZ_ZywienieGrupyZywieniowe x JOIN DELETED d ON x.ZGZ_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZGZ_ZywienieGrupyZywieniowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZOO_ZapytaniaOfertoweOdpowiedzi_KON_Kontrahenci ZOO_ZapytaniaOfertoweOdpowiedzi.ZOO_KONID -> KON_ID
    IF EXISTS (SELECT x.ZOO_KONID FROM ZOO_ZapytaniaOfertoweOdpowiedzi x JOIN DELETED d ON x.ZOO_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZOO_KONID FROM ZOO_ZapytaniaOfertoweOdpowiedzi x JOIN DELETED d ON x.ZOO_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZOO_ZapytaniaOfertoweOdpowiedzi' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZPN_ZamowieniaProdukcjiNaglowki_KON_Kontrahenci ZPN_ZamowieniaProdukcjiNaglowki.ZPN_KONID -> KON_ID
    IF EXISTS (SELECT x.ZPN_KONID FROM ZPN_ZamowieniaProdukcjiNaglowki x JOIN DELETED d ON x.ZPN_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZPN_KONID FROM ZPN_ZamowieniaProdukcjiNaglowki x JOIN DELETED d ON x.ZPN_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZPN_ZamowieniaProdukcjiNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXK_ZonXKon_KON_Kontrahenci ZXK_ZonXKon.ZXK_KONID -> KON_ID
    IF EXISTS (SELECT x.ZXK_KONID FROM ZXK_ZonXKon x JOIN DELETED d ON x.ZXK_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZXK_KONID FROM ZXK_ZonXKon x JOIN DELETED d ON x.ZXK_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXK_ZonXKon' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXL_ZsnXKonXLok_KON_Kontrahenci ZXL_ZsnXKonXLok.ZXL_KONID -> KON_ID
    IF EXISTS (SELECT x.ZXL_KONID FROM ZXL_ZsnXKonXLok x JOIN DELETED d ON x.ZXL_KONID = d.KON_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KON' AND KMR_TabelaID IN 
            (SELECT x.ZXL_KONID FROM ZXL_ZsnXKonXLok x JOIN DELETED d ON x.ZXL_KONID = d.KON_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXL_ZsnXKonXLok' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_ACU_ArtykulyCenyUzgodnione_KON_Kontrahenci ACU_ArtykulyCenyUzgodnione.ACU_KONID -> KON_ID
IF EXISTS (SELECT x.ACU_KONID FROM ACU_ArtykulyCenyUzgodnione x JOIN DELETED d ON x.ACU_KONID = d.KON_ID)
    DELETE FROM ACU_ArtykulyCenyUzgodnione WHERE ACU_KONID IN (SELECT d.KON_ID FROM DELETED d)

-- FK_CD_ADR_Adresy_KON_Kontrahenci ADR_Adresy.ADR_KONID -> KON_ID
IF EXISTS (SELECT x.ADR_KONID FROM ADR_Adresy x JOIN DELETED d ON x.ADR_KONID = d.KON_ID)
    DELETE FROM ADR_Adresy WHERE ADR_KONID IN (SELECT d.KON_ID FROM DELETED d)

-- FK_CD_KDD_KontrahenciDoDokumentow_KON_Kontrahenci KDD_KontrahenciDoDokumentow.KDD_KONID -> KON_ID
IF EXISTS (SELECT x.KDD_KONID FROM KDD_KontrahenciDoDokumentow x JOIN DELETED d ON x.KDD_KONID = d.KON_ID)
    DELETE FROM KDD_KontrahenciDoDokumentow WHERE KDD_KONID IN (SELECT d.KON_ID FROM DELETED d)

-- FK_CD_KNT_KontrahenciNotatki_KON_Kontrahenci KNT_KontrahenciNotatki.KNT_KONID -> KON_ID
IF EXISTS (SELECT x.KNT_KONID FROM KNT_KontrahenciNotatki x JOIN DELETED d ON x.KNT_KONID = d.KON_ID)
    DELETE FROM KNT_KontrahenciNotatki WHERE KNT_KONID IN (SELECT d.KON_ID FROM DELETED d)

-- FK_CD_PAO_PalceOdciski_KON_Kontrahenci PAO_PalceOdciski.PAO_KONID -> KON_ID
IF EXISTS (SELECT x.PAO_KONID FROM PAO_PalceOdciski x JOIN DELETED d ON x.PAO_KONID = d.KON_ID)
    DELETE FROM PAO_PalceOdciski WHERE PAO_KONID IN (SELECT d.KON_ID FROM DELETED d)

-- FK_CD_SCK_SchematyDekretacjiKontaKsiegowe_KON_Kontrahenci SCK_SchematyDekretacjiKontaKsiegowe.SCK_KONID -> KON_ID
IF EXISTS (SELECT x.SCK_KONID FROM SCK_SchematyDekretacjiKontaKsiegowe x JOIN DELETED d ON x.SCK_KONID = d.KON_ID)
    DELETE FROM SCK_SchematyDekretacjiKontaKsiegowe WHERE SCK_KONID IN (SELECT d.KON_ID FROM DELETED d)

-- FK_CD_TEL_Telefony_KON_Kontrahenci TEL_Telefony.TEL_KONID -> KON_ID
IF EXISTS (SELECT x.TEL_KONID FROM TEL_Telefony x JOIN DELETED d ON x.TEL_KONID = d.KON_ID)
    DELETE FROM TEL_Telefony WHERE TEL_KONID IN (SELECT d.KON_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KON_ID, KON_Skrot FROM DELETED 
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
            @LOG_Tabela = 'KON_Kontrahenci',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM KON_Kontrahenci WHERE KON_ID IN (SELECT d.KON_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KON_Kontrahenci'

END
";
			// The object carries only the text. Nothing is run against the database here.
			return StoredObject;
		}
	}
}
