/*
 * Supplies the INSTEAD OF DELETE trigger for OBR_Obrazki as a DBStoredObject. For callers whose
 * APP_NAME() is not one of the three service names, the script applies the same head-office rule
 * as the MXM_MenXMlf insert trigger. It then runs 18 checks for rows elsewhere that still point at
 * a deleted OBR_ID, and writes one log entry per deleted row using the ids found by the
 * workstation lookup. The first failing check rolls back the whole statement, so deleting ids 5
 * and 9 when only 9 is used by KON_Kontrahenci keeps both. Service callers go straight to the
 * DELETE and the spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for OBR_Obrazki. The trigger replaces the delete, so
    /// rows are removed only by the DELETE near the end of the script. Any RETURN before that point
    /// leaves the rows in place.
    /// </summary>
    public class AutoTrigger_OBR_Obrazki_Delete
    {
        /// <summary>
        /// Returns a new object on each call. The script is a fixed string with no parameters.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Fills the three fields that describe the stored object: its name, its type and its
            // script text. The script holds only CREATE TRIGGER, so on its own it does not replace
            // a trigger of the same name, and running it against a database that already has one
            // fails with an error.
            DBStoredObject o = new DBStoredObject();
            // Must stay equal to the trigger name in the CREATE TRIGGER statement below.
            o._Name = "AutoTrigger_OBR_Obrazki_Delete";
            // TR matches the CREATE TRIGGER statement in the text, and the MXM_MenXMlf and
            // NAP_RodzajeNapiwkow builders set the same value.
            o._Typ = DBStoredObjectTypes.TR;
            // Both lookups run only for non-service callers. The first takes the workstation row
            // named HOST_NAME() with the latest activity, and the second takes the
            // TAM_TabeleMetadane row for OBR_Obrazki. A lookup that matches nothing leaves the
            // defaults above, and @runCzyCentrala = 1 or @runCzyWysylkaDwukierunkowa = 1 lets the
            // rule pass; a workstation miss also logs with NULL ids. The rule also needs
            // @runCzyTabelaNieusuwalna = 0, @runCzyWysylacDane = 1 and an activity date, or the
            // getdate() fallback, earlier than 11 months from now. It runs before the reference
            // checks, so a branch workstation gets its error even when a reference also exists.
            o._Text =
@"
CREATE TRIGGER AutoTrigger_OBR_Obrazki_Delete
ON OBR_Obrazki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OBR_Obrazki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OBR_Obrazki'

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
    WHERE TAM_TabelaNazwa = 'OBR_Obrazki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ART_Artykuly_OBR_Obrazki ART_Artykuly.ART_OBRIDDuzy -> OBR_ID
    IF EXISTS (SELECT x.ART_OBRIDDuzy FROM ART_Artykuly x JOIN DELETED d ON x.ART_OBRIDDuzy = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.ART_OBRIDDuzy FROM ART_Artykuly x JOIN DELETED d ON x.ART_OBRIDDuzy = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ART_Artykuly' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ART_Artykuly_OBR_Obrazki1 ART_Artykuly.ART_OBRIDMaly -> OBR_ID
    IF EXISTS (SELECT x.ART_OBRIDMaly FROM ART_Artykuly x JOIN DELETED d ON x.ART_OBRIDMaly = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.ART_OBRIDMaly FROM ART_Artykuly x JOIN DELETED d ON x.ART_OBRIDMaly = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ART_Artykuly' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DXO_DsrXObr_OBR_Obrazki DXO_DsrXObr.DXO_OBRID -> OBR_ID
    IF EXISTS (SELECT x.DXO_OBRID FROM DXO_DsrXObr x JOIN DELETED d ON x.DXO_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.DXO_OBRID FROM DXO_DsrXObr x JOIN DELETED d ON x.DXO_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DXO_DsrXObr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_EKR_Ekrany_OBR_Obrazki EKR_Ekrany.EKR_OBRID -> OBR_ID
    IF EXISTS (SELECT x.EKR_OBRID FROM EKR_Ekrany x JOIN DELETED d ON x.EKR_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.EKR_OBRID FROM EKR_Ekrany x JOIN DELETED d ON x.EKR_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą EKR_Ekrany' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ESR_EwidencjaStratRodzaje_OBR_Obrazki ESR_EwidencjaStratRodzaje.ESR_OBRID -> OBR_ID
    IF EXISTS (SELECT x.ESR_OBRID FROM ESR_EwidencjaStratRodzaje x JOIN DELETED d ON x.ESR_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.ESR_OBRID FROM ESR_EwidencjaStratRodzaje x JOIN DELETED d ON x.ESR_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ESR_EwidencjaStratRodzaje' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_EXS_EwidencjaStratDefinicjaKlawiszy_OBR_Obrazki EXS_EwidencjaStratDefinicjaKlawiszy.EXS_OBRID -> OBR_ID
    IF EXISTS (SELECT x.EXS_OBRID FROM EXS_EwidencjaStratDefinicjaKlawiszy x JOIN DELETED d ON x.EXS_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.EXS_OBRID FROM EXS_EwidencjaStratDefinicjaKlawiszy x JOIN DELETED d ON x.EXS_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą EXS_EwidencjaStratDefinicjaKlawiszy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_HXO_OhnXObr_OBR_Obrazki HXO_OhnXObr.HXO_OBRID -> OBR_ID
    IF EXISTS (SELECT x.HXO_OBRID FROM HXO_OhnXObr x JOIN DELETED d ON x.HXO_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.HXO_OBRID FROM HXO_OhnXObr x JOIN DELETED d ON x.HXO_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą HXO_OhnXObr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_JEZ_Jezyki_OBR_Obrazki JEZ_Jezyki.JEZ_OBRID -> OBR_ID
    IF EXISTS (SELECT x.JEZ_OBRID FROM JEZ_Jezyki x JOIN DELETED d ON x.JEZ_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.JEZ_OBRID FROM JEZ_Jezyki x JOIN DELETED d ON x.JEZ_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą JEZ_Jezyki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KON_Kontrahenci_OBR_Obrazki KON_Kontrahenci.KON_OBRID -> OBR_ID
    IF EXISTS (SELECT x.KON_OBRID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.KON_OBRID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KON_Kontrahenci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OXW_ObrXWyr_OBR_Obrazki OXW_ObrXWyr.OXW_OBRID -> OBR_ID
    IF EXISTS (SELECT x.OXW_OBRID FROM OXW_ObrXWyr x JOIN DELETED d ON x.OXW_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.OXW_OBRID FROM OXW_ObrXWyr x JOIN DELETED d ON x.OXW_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OXW_ObrXWyr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_OBR_Obrazki PAR_Parametry.PAR_OBRIDLogo -> OBR_ID
    IF EXISTS (SELECT x.PAR_OBRIDLogo FROM PAR_Parametry x JOIN DELETED d ON x.PAR_OBRIDLogo = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.PAR_OBRIDLogo FROM PAR_Parametry x JOIN DELETED d ON x.PAR_OBRIDLogo = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRZ_Przyciski_OBR_Obrazki PRZ_Przyciski.PRZ_OBRID -> OBR_ID
    IF EXISTS (SELECT x.PRZ_OBRID FROM PRZ_Przyciski x JOIN DELETED d ON x.PRZ_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.PRZ_OBRID FROM PRZ_Przyciski x JOIN DELETED d ON x.PRZ_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRZ_Przyciski' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXO_RozXObr_OBR_Obrazki RXO_RozXObr.RXO_OBRID -> OBR_ID
    IF EXISTS (SELECT x.RXO_OBRID FROM RXO_RozXObr x JOIN DELETED d ON x.RXO_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.RXO_OBRID FROM RXO_RozXObr x JOIN DELETED d ON x.RXO_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXO_RozXObr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SXO_StaXObr_OBR_Obrazki SXO_StaXObr.SXO_OBRID -> OBR_ID
    IF EXISTS (SELECT x.SXO_OBRID FROM SXO_StaXObr x JOIN DELETED d ON x.SXO_OBRID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.SXO_OBRID FROM SXO_StaXObr x JOIN DELETED d ON x.SXO_OBRID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SXO_StaXObr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UKS_UkladySali_OBR_Obrazki UKS_UkladySali.UKS_PodkladObrazkaID -> OBR_ID
    IF EXISTS (SELECT x.UKS_PodkladObrazkaID FROM UKS_UkladySali x JOIN DELETED d ON x.UKS_PodkladObrazkaID = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.UKS_PodkladObrazkaID FROM UKS_UkladySali x JOIN DELETED d ON x.UKS_PodkladObrazkaID = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UKS_UkladySali' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZHN_ZasobyHandloweNaglowki_OBR_Obrazki ZHN_ZasobyHandloweNaglowki.ZHN_OBRID1 -> OBR_ID
    IF EXISTS (SELECT x.ZHN_OBRID1 FROM ZHN_ZasobyHandloweNaglowki x JOIN DELETED d ON x.ZHN_OBRID1 = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.ZHN_OBRID1 FROM ZHN_ZasobyHandloweNaglowki x JOIN DELETED d ON x.ZHN_OBRID1 = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHN_ZasobyHandloweNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZHN_ZasobyHandloweNaglowki_OBR_Obrazki1 ZHN_ZasobyHandloweNaglowki.ZHN_OBRID2 -> OBR_ID
    IF EXISTS (SELECT x.ZHN_OBRID2 FROM ZHN_ZasobyHandloweNaglowki x JOIN DELETED d ON x.ZHN_OBRID2 = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.ZHN_OBRID2 FROM ZHN_ZasobyHandloweNaglowki x JOIN DELETED d ON x.ZHN_OBRID2 = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHN_ZasobyHandloweNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZHN_ZasobyHandloweNaglowki_OBR_Obrazki2 ZHN_ZasobyHandloweNaglowki.ZHN_OBRID3 -> OBR_ID
    IF EXISTS (SELECT x.ZHN_OBRID3 FROM ZHN_ZasobyHandloweNaglowki x JOIN DELETED d ON x.ZHN_OBRID3 = d.OBR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID IN 
            (SELECT x.ZHN_OBRID3 FROM ZHN_ZasobyHandloweNaglowki x JOIN DELETED d ON x.ZHN_OBRID3 = d.OBR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHN_ZasobyHandloweNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT OBR_ID, OBR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'OBR_Obrazki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM OBR_Obrazki WHERE OBR_ID IN (SELECT d.OBR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OBR_Obrazki'

END
";
            // Hands back the object with the script not yet run; creating the trigger in a
            // database depends on whoever executes _Text.
            return (o);
        }
    }

}
