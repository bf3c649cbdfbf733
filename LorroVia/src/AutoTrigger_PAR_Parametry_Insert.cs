/*
 * Packages the T-SQL for an INSTEAD OF INSERT trigger on PAR_Parametry into a DBStoredObject,
 * setting its name, a TR type code and the script text. The trigger runs once per INSERT
 * statement. Unless APP_NAME() is one of three listed application names, it first rejects rows
 * whose PAR_ID already exists or whose reference columns point at missing rows, and it can refuse
 * the insert on a non-central station. It then writes each inserted row into the table, generating
 * an ID where none was given. Finally it calls spTZM_ZapiszZmiane once for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its only member is the static factory below, so callers never need an
    /// instance.
    /// </summary>
    public class AutoTrigger_PAR_Parametry_Insert
    {
        /// <summary>
        /// Each call builds a new descriptor. Besides the reference checks, the script refuses the
        /// insert when all of these hold for the most recently active STA_Stanowiska row whose
        /// STA_NazwaKomputera equals HOST_NAME(): VSSP_CzyCentrala is 0;
        /// TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0 and TAM_CzyWysylacDane is
        /// 1 for PAR_Parametry; and its last activity date, or now if it is null, is earlier than
        /// eleven months from now. For example, flags 0, 0, 0, 1 with an activity date of yesterday
        /// block the insert. If no station or metadata row is found, the defaults (central 1,
        /// two-way 1) leave the insert allowed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are set below; any other member of DBStoredObject keeps
            // whatever its parameterless constructor gives it.
            DBStoredObject Result = new DBStoredObject();

            // This is the same string as the name in the CREATE TRIGGER line of _Text. If one is
            // renamed without the other, the descriptor's name no longer matches the trigger the
            // script creates.
            Result._Name = "AutoTrigger_PAR_Parametry_Insert";
            // TR is the DBStoredObjectTypes member paired with this CREATE TRIGGER script; the
            // script text itself does not read it.
            Result._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, the client's rows are written only by the
            // trigger's own INSERT, and SQL Server does not route that nested insert back through
            // this trigger. Each reference check ignores NULL and fails if any row holds a value
            // missing from the target table. The first failure raises severity 16, rolls back the
            // caller's whole transaction and returns. Rows that pass are copied one at a time from
            // #PAR_Dodane, matched by ROW_NUMBER because several rows may share a NULL or zero
            // PAR_ID. Such IDs are replaced from spPodajIDDlaTabeli, so input IDs NULL, 0 and 57
            // yield two generated IDs and 57.
            Result._Text = @"
CREATE TRIGGER AutoTrigger_PAR_Parametry_Insert
ON PAR_Parametry
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PAR_Parametry'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PAR_Parametry'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.PAR_ID FROM INSERTED i, PAR_Parametry x WHERE i.PAR_ID = x.PAR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_LGRID FROM INSERTED i 
        WHERE PAR_LGRID IS NOT NULL AND PAR_LGRID NOT IN (SELECT LGR_ID FROM LGR_LokaleGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LGR_LokaleGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_LOKID FROM INSERTED i 
        WHERE PAR_LOKID IS NOT NULL AND PAR_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SSGID FROM INSERTED i 
        WHERE PAR_SSGID IS NOT NULL AND PAR_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SSPID FROM INSERTED i 
        WHERE PAR_SSPID IS NOT NULL AND PAR_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_STAID FROM INSERTED i 
        WHERE PAR_STAID IS NOT NULL AND PAR_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportRachunku FROM INSERTED i 
        WHERE PAR_RADIDRaportRachunku IS NOT NULL AND PAR_RADIDRaportRachunku NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportRachunkuWstepnego FROM INSERTED i 
        WHERE PAR_RADIDRaportRachunkuWstepnego IS NOT NULL AND PAR_RADIDRaportRachunkuWstepnego NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportRachunkuWynos FROM INSERTED i 
        WHERE PAR_RADIDRaportRachunkuWynos IS NOT NULL AND PAR_RADIDRaportRachunkuWynos NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportFaktury FROM INSERTED i 
        WHERE PAR_RADIDRaportFaktury IS NOT NULL AND PAR_RADIDRaportFaktury NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_FVUID FROM INSERTED i 
        WHERE PAR_FVUID IS NOT NULL AND PAR_FVUID NOT IN (SELECT FVU_ID FROM FVU_FakturyVATGrupowanieArtykulow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVU_FakturyVATGrupowanieArtykulow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_FVWID FROM INSERTED i 
        WHERE PAR_FVWID IS NOT NULL AND PAR_FVWID NOT IN (SELECT FVW_ID FROM FVW_FakturyVATNazwyArtykulow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVW_FakturyVATNazwyArtykulow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDBilety FROM INSERTED i 
        WHERE PAR_RADIDBilety IS NOT NULL AND PAR_RADIDBilety NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RCKID FROM INSERTED i 
        WHERE PAR_RCKID IS NOT NULL AND PAR_RCKID NOT IN (SELECT RCK_ID FROM RCK_RodzajeCzytnikowKart))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RCK_RodzajeCzytnikowKart.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SMTID FROM INSERTED i 
        WHERE PAR_SMTID IS NOT NULL AND PAR_SMTID NOT IN (SELECT SMT_ID FROM SMT_SystemyMonitoringuTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SMT_SystemyMonitoringuTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_CTTID FROM INSERTED i 
        WHERE PAR_CTTID IS NOT NULL AND PAR_CTTID NOT IN (SELECT CTT_ID FROM CTT_CentraleTelefoniczneTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTT_CentraleTelefoniczneTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RCEID FROM INSERTED i 
        WHERE PAR_RCEID IS NOT NULL AND PAR_RCEID NOT IN (SELECT RCE_ID FROM RCE_RodzajeCzytnikowEAN))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RCE_RodzajeCzytnikowEAN.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_INTID FROM INSERTED i 
        WHERE PAR_INTID IS NOT NULL AND PAR_INTID NOT IN (SELECT INT_ID FROM INT_InwentaryzatoryTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem INT_InwentaryzatoryTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_WKTID FROM INSERTED i 
        WHERE PAR_WKTID IS NOT NULL AND PAR_WKTID NOT IN (SELECT WKT_ID FROM WKT_WyswietlaczeKlientaTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WKT_WyswietlaczeKlientaTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_DFTID1 FROM INSERTED i 
        WHERE PAR_DFTID1 IS NOT NULL AND PAR_DFTID1 NOT IN (SELECT DFT_ID FROM DFT_DrukarkiFiskalneTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DFT_DrukarkiFiskalneTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_DFTID2 FROM INSERTED i 
        WHERE PAR_DFTID2 IS NOT NULL AND PAR_DFTID2 NOT IN (SELECT DFT_ID FROM DFT_DrukarkiFiskalneTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DFT_DrukarkiFiskalneTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_WALIDSprzedazy FROM INSERTED i 
        WHERE PAR_WALIDSprzedazy IS NOT NULL AND PAR_WALIDSprzedazy NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_FukcjaStartowaRachunkuFERID FROM INSERTED i 
        WHERE PAR_FukcjaStartowaRachunkuFERID IS NOT NULL AND PAR_FukcjaStartowaRachunkuFERID NOT IN (SELECT FER_ID FROM FER_FunkcjeEkranuRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FER_FunkcjeEkranuRachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID FROM INSERTED i 
        WHERE PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID IS NOT NULL AND PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID NOT IN (SELECT FER_ID FROM FER_FunkcjeEkranuRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FER_FunkcjeEkranuRachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_CENIDHappyHours FROM INSERTED i 
        WHERE PAR_CENIDHappyHours IS NOT NULL AND PAR_CENIDHappyHours NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_NapiwkuARTID FROM INSERTED i 
        WHERE PAR_NapiwkuARTID IS NOT NULL AND PAR_NapiwkuARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_NapiwkuNAPID FROM INSERTED i 
        WHERE PAR_NapiwkuNAPID IS NOT NULL AND PAR_NapiwkuNAPID NOT IN (SELECT NAP_ID FROM NAP_RodzajeNapiwkow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem NAP_RodzajeNapiwkow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_NapiwkuFRBID FROM INSERTED i 
        WHERE PAR_NapiwkuFRBID IS NOT NULL AND PAR_NapiwkuFRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SRTID FROM INSERTED i 
        WHERE PAR_SRTID IS NOT NULL AND PAR_SRTID NOT IN (SELECT SRT_ID FROM SRT_SortowanieTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SRT_SortowanieTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KGRIDWplatNaKarty FROM INSERTED i 
        WHERE PAR_KGRIDWplatNaKarty IS NOT NULL AND PAR_KGRIDWplatNaKarty NOT IN (SELECT KGR_ID FROM KGR_KategorieGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KGR_KategorieGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_TORIDSzybkiejSprzedazy FROM INSERTED i 
        WHERE PAR_TORIDSzybkiejSprzedazy IS NOT NULL AND PAR_TORIDSzybkiejSprzedazy NOT IN (SELECT TOR_ID FROM TOR_TypyOtwarciaRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TOR_TypyOtwarciaRachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_FPLIDDlaWyplatZKartKlientow FROM INSERTED i 
        WHERE PAR_FPLIDDlaWyplatZKartKlientow IS NOT NULL AND PAR_FPLIDDlaWyplatZKartKlientow NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ARTIDFiskalizacjiWplatySalda FROM INSERTED i 
        WHERE PAR_ARTIDFiskalizacjiWplatySalda IS NOT NULL AND PAR_ARTIDFiskalizacjiWplatySalda NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KONIDWzorzecDlaNowychKlientow FROM INSERTED i 
        WHERE PAR_KONIDWzorzecDlaNowychKlientow IS NOT NULL AND PAR_KONIDWzorzecDlaNowychKlientow NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KATIDGarmazerki FROM INSERTED i 
        WHERE PAR_KATIDGarmazerki IS NOT NULL AND PAR_KATIDGarmazerki NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_MPKID FROM INSERTED i 
        WHERE PAR_MPKID IS NOT NULL AND PAR_MPKID NOT IN (SELECT MPK_ID FROM MPK_MetodaPowiadamianaKDS))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MPK_MetodaPowiadamianaKDS.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_TSFID FROM INSERTED i 
        WHERE PAR_TSFID IS NOT NULL AND PAR_TSFID NOT IN (SELECT TSF_ID FROM TSF_TypySystemowFK))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TSF_TypySystemowFK.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SWPID FROM INSERTED i 
        WHERE PAR_SWPID IS NOT NULL AND PAR_SWPID NOT IN (SELECT SWP_ID FROM SWP_SposobyWyboruPartii))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SWP_SposobyWyboruPartii.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ROCIDPrzyjeciaZProdukcji FROM INSERTED i 
        WHERE PAR_ROCIDPrzyjeciaZProdukcji IS NOT NULL AND PAR_ROCIDPrzyjeciaZProdukcji NOT IN (SELECT ROC_ID FROM ROC_RodzajeCen))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROC_RodzajeCen.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SKOID FROM INSERTED i 
        WHERE PAR_SKOID IS NOT NULL AND PAR_SKOID NOT IN (SELECT SKO_ID FROM SKO_Skorki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SKO_Skorki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ZATID FROM INSERTED i 
        WHERE PAR_ZATID IS NOT NULL AND PAR_ZATID NOT IN (SELECT ZAT_ID FROM ZAT_ZamkiTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAT_ZamkiTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportRachunkuKopii FROM INSERTED i 
        WHERE PAR_RADIDRaportRachunkuKopii IS NOT NULL AND PAR_RADIDRaportRachunkuKopii NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportRachunkuWynosKopii FROM INSERTED i 
        WHERE PAR_RADIDRaportRachunkuWynosKopii IS NOT NULL AND PAR_RADIDRaportRachunkuWynosKopii NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KOGIDGrupaKontrahentowISAK FROM INSERTED i 
        WHERE PAR_KOGIDGrupaKontrahentowISAK IS NOT NULL AND PAR_KOGIDGrupaKontrahentowISAK NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KOGIDOtwarciaRachunku FROM INSERTED i 
        WHERE PAR_KOGIDOtwarciaRachunku IS NOT NULL AND PAR_KOGIDOtwarciaRachunku NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KATIDDlaWplatyZISAK FROM INSERTED i 
        WHERE PAR_KATIDDlaWplatyZISAK IS NOT NULL AND PAR_KATIDDlaWplatyZISAK NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_UKSIDPreferowany FROM INSERTED i 
        WHERE PAR_UKSIDPreferowany IS NOT NULL AND PAR_UKSIDPreferowany NOT IN (SELECT UKS_ID FROM UKS_UkladySali))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UKS_UkladySali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ARTIDRejestrujacyGratis FROM INSERTED i 
        WHERE PAR_ARTIDRejestrujacyGratis IS NOT NULL AND PAR_ARTIDRejestrujacyGratis NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ARTIDArtykulKorekty FROM INSERTED i 
        WHERE PAR_ARTIDArtykulKorekty IS NOT NULL AND PAR_ARTIDArtykulKorekty NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu FROM INSERTED i 
        WHERE PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu IS NOT NULL AND PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KONIDWzorKontrahentaZewnetrznegoHotelu FROM INSERTED i 
        WHERE PAR_KONIDWzorKontrahentaZewnetrznegoHotelu IS NOT NULL AND PAR_KONIDWzorKontrahentaZewnetrznegoHotelu NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SAUIDZewnetrznySystemHotelowyDlaSPA FROM INSERTED i 
        WHERE PAR_SAUIDZewnetrznySystemHotelowyDlaSPA IS NOT NULL AND PAR_SAUIDZewnetrznySystemHotelowyDlaSPA NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ROBID FROM INSERTED i 
        WHERE PAR_ROBID IS NOT NULL AND PAR_ROBID NOT IN (SELECT ROB_ID FROM ROB_RodzajeObiektowHotelowych))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROB_RodzajeObiektowHotelowych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KOHID FROM INSERTED i 
        WHERE PAR_KOHID IS NOT NULL AND PAR_KOHID NOT IN (SELECT KOH_ID FROM KOH_KategorieObiektowHotelowych))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOH_KategorieObiektowHotelowych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ZGZIDDomyslna FROM INSERTED i 
        WHERE PAR_ZGZIDDomyslna IS NOT NULL AND PAR_ZGZIDDomyslna NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SPTIDOdbieranie FROM INSERTED i 
        WHERE PAR_SPTIDOdbieranie IS NOT NULL AND PAR_SPTIDOdbieranie NOT IN (SELECT SPT_ID FROM SPT_SposobyPrzesylaniaTransferow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SPT_SposobyPrzesylaniaTransferow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SPTIDWysylanie FROM INSERTED i 
        WHERE PAR_SPTIDWysylanie IS NOT NULL AND PAR_SPTIDWysylanie NOT IN (SELECT SPT_ID FROM SPT_SposobyPrzesylaniaTransferow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SPT_SposobyPrzesylaniaTransferow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ARTIDOplataKlimatyczna FROM INSERTED i 
        WHERE PAR_ARTIDOplataKlimatyczna IS NOT NULL AND PAR_ARTIDOplataKlimatyczna NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_LOKIDSkladaniaZamowienProdukcji FROM INSERTED i 
        WHERE PAR_LOKIDSkladaniaZamowienProdukcji IS NOT NULL AND PAR_LOKIDSkladaniaZamowienProdukcji NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ARTIDRozmowTelefonicznych FROM INSERTED i 
        WHERE PAR_ARTIDRozmowTelefonicznych IS NOT NULL AND PAR_ARTIDRozmowTelefonicznych NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SSPIDSejfu FROM INSERTED i 
        WHERE PAR_SSPIDSejfu IS NOT NULL AND PAR_SSPIDSejfu NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_ARTIDZaliczkiHotelowej FROM INSERTED i 
        WHERE PAR_ARTIDZaliczkiHotelowej IS NOT NULL AND PAR_ARTIDZaliczkiHotelowej NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_PonLFPLIDPlatnosciOnline FROM INSERTED i 
        WHERE PAR_PonLFPLIDPlatnosciOnline IS NOT NULL AND PAR_PonLFPLIDPlatnosciOnline NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDRaportFakturyUproszczonej FROM INSERTED i 
        WHERE PAR_RADIDRaportFakturyUproszczonej IS NOT NULL AND PAR_RADIDRaportFakturyUproszczonej NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KONIDIncydentalnego FROM INSERTED i 
        WHERE PAR_KONIDIncydentalnego IS NOT NULL AND PAR_KONIDIncydentalnego NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KONIDZamowienProdukcji FROM INSERTED i 
        WHERE PAR_KONIDZamowienProdukcji IS NOT NULL AND PAR_KONIDZamowienProdukcji NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_DOGStratWProcesachProdukcji FROM INSERTED i 
        WHERE PAR_DOGStratWProcesachProdukcji IS NOT NULL AND PAR_DOGStratWProcesachProdukcji NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_DOGIDSplatyKredytu FROM INSERTED i 
        WHERE PAR_DOGIDSplatyKredytu IS NOT NULL AND PAR_DOGIDSplatyKredytu NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_DOGIDTransferowAutomatycznych FROM INSERTED i 
        WHERE PAR_DOGIDTransferowAutomatycznych IS NOT NULL AND PAR_DOGIDTransferowAutomatycznych NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_KOGIDZywieniaIndywidualnego FROM INSERTED i 
        WHERE PAR_KOGIDZywieniaIndywidualnego IS NOT NULL AND PAR_KOGIDZywieniaIndywidualnego NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_CechaOpisujacaPunktDostawy FROM INSERTED i 
        WHERE PAR_CechaOpisujacaPunktDostawy IS NOT NULL AND PAR_CechaOpisujacaPunktDostawy NOT IN (SELECT KOC_ID FROM KOC_KontrahenciCechy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOC_KontrahenciCechy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_CechaOpisujacaMaksymalnyProcentZwrotu FROM INSERTED i 
        WHERE PAR_CechaOpisujacaMaksymalnyProcentZwrotu IS NOT NULL AND PAR_CechaOpisujacaMaksymalnyProcentZwrotu NOT IN (SELECT KOC_ID FROM KOC_KontrahenciCechy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOC_KontrahenciCechy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_SSPIDPonL FROM INSERTED i 
        WHERE PAR_SSPIDPonL IS NOT NULL AND PAR_SSPIDPonL NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_RADIDBony FROM INSERTED i 
        WHERE PAR_RADIDBony IS NOT NULL AND PAR_RADIDBony NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_StolikiSSGDlaHotelu FROM INSERTED i 
        WHERE PAR_StolikiSSGDlaHotelu IS NOT NULL AND PAR_StolikiSSGDlaHotelu NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PAR_OBRIDLogo FROM INSERTED i 
        WHERE PAR_OBRIDLogo IS NOT NULL AND PAR_OBRIDLogo NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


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
    WHERE TAM_TabelaNazwa = 'PAR_Parametry' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PAR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PAR_ID FROM #PAR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PAR_Parametry', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PAR_Parametry with (ROWLOCK) (
       PAR_ID, 
       PAR_LGRID, 
       PAR_LOKID, 
       PAR_SSGID, 
       PAR_SSPID, 
       PAR_STAID, 
       PAR_PoczatekID, 
       PAR_FirmaNazwa1, 
       PAR_FirmaNazwa2, 
       PAR_FirmaNIP, 
       PAR_FirmaEuroNIP, 
       PAR_FirmaREGON, 
       PAR_FirmaKodPocztowy, 
       PAR_FirmaMiejscowosc, 
       PAR_FirmaAdres, 
       PAR_FirmaBank, 
       PAR_FirmaKontoBankowe, 
       PAR_FirmaOpisDoFaktury, 
       PAR_PoczatekRokuKsiegowegoMiesiac, 
       PAR_MiejsceWystawianiaFaktur, 
       PAR_MailAdres, 
       PAR_MailUzytkownik, 
       PAR_MailHaslo, 
       PAR_MailSerwerSMTP, 
       PAR_MailSerwerPortSMTP, 
       PAR_MailDoSerwisu, 
       PAR_CzyDrukowacNaParagonieNrTransakcji, 
       PAR_CzyDrukowacNaParagonieNazwiskoKelnera, 
       PAR_RADIDRaportRachunku, 
       PAR_RADIDRaportRachunkuWstepnego, 
       PAR_IloscDozwolonychRachunkowWstepnych, 
       PAR_RADIDRaportRachunkuWynos, 
       PAR_IloscEgzemplarzyWydrukowRachunku, 
       PAR_RADIDRaportFaktury, 
       PAR_FVUID, 
       PAR_FVWID, 
       PAR_DomyslnaNazwaUslugiNaFV, 
       PAR_DomyslnePKWiUUslugi, 
       PAR_DomyslnaNazwaUslugiNaFV2, 
       PAR_DomyslnePKWiUUslugi2, 
       PAR_IloscEgzemplarzyWydrukowFaktury, 
       PAR_CzyFakturyNaDrukarceFiskalnej, 
       PAR_CzyPodgladFakturPOS, 
       PAR_RADIDBilety, 
       PAR_CzyRaportKoncaZmianyNaDF, 
       PAR_CzyZablokowacWydrukRabatowNaDF, 
       PAR_RCKID, 
       PAR_RCKPolaczenie, 
       PAR_CzasCzytaniaKarty, 
       PAR_RCKNumer, 
       PAR_SMTID, 
       PAR_URLDlaSMT, 
       PAR_CTTID, 
       PAR_InterwalProbKomunikacjiZMonitoringiem, 
       PAR_IloscProbKomunikacjiZMonitoringiem, 
       PAR_AdresCentraliTelefonicznej, 
       PAR_HasloDoCentraliTelefonicznej, 
       PAR_NrTelefonuOdbierajacego, 
       PAR_CzySerwisCentrali, 
       PAR_CzyObslugaBramek, 
       PAR_RCEID, 
       PAR_CzytnikKodowKreskowychPolaczenie, 
       PAR_CzyBezposredniaObslugaCzytnikaEAN, 
       PAR_INTID, 
       PAR_INTKomunikacja, 
       PAR_WKTID, 
       PAR_WKTPolaczenie, 
       PAR_TekstReklamowy1, 
       PAR_TekstReklamowy2, 
       PAR_PolaczenieModemu, 
       PAR_DFTID1, 
       PAR_DF1Polaczenie, 
       PAR_DFTID2, 
       PAR_DF2Polaczenie, 
       PAR_CzasOczekiwaniaNaOdpowiedzDF, 
       PAR_CzySzybkiWydrukParagonow, 
       PAR_DrukarkaFaktur, 
       PAR_DrukarkaRachunkow, 
       PAR_CzyPrzyjmowanieParagonow, 
       PAR_DrukarkaBiletow, 
       PAR_DrukarkaKPKW, 
       PAR_DrukarkaRaportow, 
       PAR_DrukarkaRaportowPOS, 
       PAR_DrukarkaRaportuFinansowego, 
       PAR_WALIDSprzedazy, 
       PAR_CzyStartSprzedazyNaGrafiku, 
       PAR_SygnalizacjaBrakuObslugiStolikaMinut, 
       PAR_ObslugaStolikaMaksymalnaIloscMinut, 
       PAR_FukcjaStartowaRachunkuFERID, 
       PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID, 
       PAR_CENIDHappyHours, 
       PAR_HappyHoursOdGodziny, 
       PAR_HappyHoursDoGodziny, 
       PAR_CzySumowanieRabatow, 
       PAR_NapiwkuARTID, 
       PAR_NapiwkuNAPID, 
       PAR_NapiwkuFRBID, 
       PAR_CzyCenyNaKlawiszach, 
       PAR_CzyAutomatycznieWylogowywac, 
       PAR_CzyPytanieOIloscGosci, 
       PAR_CzyFunkcjeBonowaniaPoziomo, 
       PAR_DodatkowyEkranKwotyRachunku, 
       PAR_SRTID, 
       PAR_CzyOsobneRachunkiZwrotow, 
       PAR_RodzajWymuszeniaStawkiVAT, 
       PAR_CzyJedenRachunekNaStolik, 
       PAR_KGRIDWplatNaKarty, 
       PAR_ZamkniecieZmianyZOtwartymiRachunkami, 
       PAR_TORIDSzybkiejSprzedazy, 
       PAR_CzyZamkniecieZmianyWylogowuje, 
       PAR_CzyRozchodNatychmiast, 
       PAR_FPLIDDlaWyplatZKartKlientow, 
       PAR_ARTIDFiskalizacjiWplatySalda, 
       PAR_CzyKlawiszeWplatNaKPKW, 
       PAR_CzyDodawacKartePoOdczycieNowej, 
       PAR_KONIDWzorzecDlaNowychKlientow, 
       PAR_DzielnikWartosciDlaPunktow, 
       PAR_JezykKlawiaturyEkranowej, 
       PAR_CzyAutomatycznePytanieONumerGoscia, 
       PAR_KATIDGarmazerki, 
       PAR_CzyKPNaKoniecZmiany, 
       PAR_ZamowieniaPoWejsciuWTotal, 
       PAR_MPKID, 
       PAR_CzyZwrotJedynieDoDostawcy, 
       PAR_CzyZdejmowanieZeStanuPartiami, 
       PAR_CzyJednaReceptura, 
       PAR_CzyJedenZestaw, 
       PAR_CzyPodpowiedziPol, 
       PAR_TSFID, 
       PAR_KomunikacjaFK, 
       PAR_IloscSegmentowFK, 
       PAR_DodatkowyParametrFK, 
       PAR_SystemZewnetrznyID, 
       PAR_SystemZewnetrznyKomunikacja, 
       PAR_SWPID, 
       PAR_ROCIDPrzyjeciaZProdukcji, 
       PAR_SKOID, 
       PAR_DomyslnyKatalogArchiwizacjiDanych, 
       PAR_IloscDniWsteczPrzyAnalizieZamowien, 
       PAR_KatalogTransferuDokumentow, 
       PAR_InterwalOdbioruWiadomosci, 
       PAR_CzyCzesciowoRozchodowywacProdukowane, 
       PAR_CzyAutomatycznyRozchodDokumentowSprzedazy, 
       PAR_PonLAdres, 
       PAR_PonLIdentyfikator, 
       PAR_CzyObslugaSPA, 
       PAR_NajmniejszaJednostkaGrafikaCzasu, 
       PAR_GodzinaStartowa, 
       PAR_GodzinaKoncowa, 
       PAR_ISAKInstancja, 
       PAR_ISAKIDStanowiska, 
       PAR_ISAKLogin, 
       PAR_ISAKHaslo, 
       PAR_ISAKADRESSerwera, 
       PAR_ISAKPort, 
       PAR_ISAKInstancjaAW, 
       PAR_ISAKADRESSerweraAW, 
       PAR_ISAKPortAW, 
       PAR_CzyRachunekGraficzny, 
       PAR_IloscEgzemplarzyWydrukowKB, 
       PAR_FDEID, 
       PAR_ZATID, 
       PAR_KodAutoryzacjiZamkow, 
       PAR_IloscDniPlanowaniaWPOSOd, 
       PAR_IloscDniPlanowaniaWPOSDo, 
       PAR_CzyWybranaFPNaEkranieZamknieciaRachunku, 
       PAR_CzyUkrycDaneOsoboweWDelivery, 
       PAR_GodzinaZadaniaZamknieciaZmiany, 
       PAR_CzyWyborRodzajuCenNaWZ, 
       PAR_SposobBonowaniaArtykulow, 
       PAR_IloscWidocznychZamknietychRachunkow, 
       PAR_CzyWymuszajZamkniecieZmiany, 
       PAR_RADIDRaportRachunkuKopii, 
       PAR_RADIDRaportRachunkuWynosKopii, 
       PAR_KOGIDGrupaKontrahentowISAK, 
       PAR_KOGIDOtwarciaRachunku, 
       PAR_RodzajEkranuKontrahentowPOS, 
       PAR_KATIDDlaWplatyZISAK, 
       PAR_IlePunktowKosztujeGrosz, 
       PAR_DrugiEkranSzerokoscTabeli, 
       PAR_DrugiEkranIloscWierszy, 
       PAR_DrugiEkranWielkoscCzcionki, 
       PAR_AdresatSMS, 
       PAR_UKSIDPreferowany, 
       PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty, 
       PAR_ARTIDRejestrujacyGratis, 
       PAR_BadanieUnikalnosciNIP, 
       PAR_PortProgramatoraZamkowHotelowych, 
       PAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut, 
       PAR_PonLCzyUruchamiacAutomatycznie, 
       PAR_DrukarkaEtykiet, 
       PAR_DrukarkaRachunkowTXT, 
       PAR_CzyWydrukiRachunkuNaDF, 
       PAR_PLKIDTxtWydrukRachunku, 
       PAR_PLKIDTxtWydrukRachunkuWynos, 
       PAR_PLKIDTxtWydrukRachunkuKopii, 
       PAR_PLKIDTxtWydrukRachunkuWynosKopii, 
       PAR_PLKIDTxtWydrukRachunkuWstepnego, 
       PAR_CzyFiltrowacPrzyciskiWgCen, 
       PAR_CzyUkrywacCenyZerowe, 
       PAR_CzyFiltrowacPrzyciskiWgGarmazerki, 
       PAR_CzyPokazywacStanGarmazerki, 
       PAR_CzasWylogowaniaZeSprzedazy, 
       PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany, 
       PAR_RodzajEksportuKart, 
       PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu, 
       PAR_CzyUruchamiacPierwszyPrzyciskBonowania, 
       PAR_RodzajListyBonowania, 
       PAR_CzyKolorowacKolejnoscPodawania, 
       PAR_CzyDataObslugiNaPrzyciskuRachunku, 
       PAR_CzyDataOtwarciaNaPrzyciskuRachunku, 
       PAR_CzyOperatorNaPrzyciskuRachunku, 
       PAR_CzyNrRachunkuNaPrzyciskuRachunku, 
       PAR_ZamkniecieZmianyBezRozliczenia, 
       PAR_FPLIDResztyZBonow, 
       PAR_CzyKolorowacDostawy, 
       PAR_PoczatekDobyHotelowej, 
       PAR_KoniecDobyHotelowej, 
       PAR_KatalogProgramuSerwisowegoZamkow, 
       PAR_DomyslnyInterwalRezerwacjiStolikow, 
       PAR_DomyslnaIloscDniOpoznieniaOdczytuECR, 
       PAR_CzyPrzeniescKaseNaNowaZmiane, 
       PAR_DomyslnyAdresDlaSprzedazyBezAdresu, 
       PAR_RodzajKDS, 
       PAR_InterwalOdbieraniaParagonow, 
       PAR_KATIDKoncesjiAlkoholuNiskie, 
       PAR_KATIDKoncesjiAlkoholuSrednie, 
       PAR_KATIDKoncesjiAlkoholuWysokie, 
       PAR_CzyPOSPytaOStanCentrale, 
       PAR_PolaczenieZCentralaSerwer, 
       PAR_PolaczenieZCentralaLogin, 
       PAR_PolaczenieZCentralaHaslo, 
       PAR_PolaczenieZCentralaBaza, 
       PAR_CzyUkrywacCenyKatalogoweWPOS, 
       PAR_ARTIDArtykulKorekty, 
       PAR_CzyNaliczacRachunkiZeroweWHotelu, 
       PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu, 
       PAR_PorzadekSkladnikowZestawuPoBonowaniu, 
       PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow, 
       PAR_CzyAutomatycznieDodawacStratyDoReceptur, 
       PAR_CzyIgnorowacWymuszenieTZR, 
       PAR_SposobDzialaniaPrzyBrakuSalda, 
       PAR_CzyBilansowacDokumentKOPrzyZapisie, 
       PAR_KONIDWzorKontrahentaZewnetrznegoHotelu, 
       PAR_SAUIDZewnetrznySystemHotelowyDlaSPA, 
       PAR_PrefiksWazonegoKoduKreskowegoOd, 
       PAR_PrefiksWazonegoKoduKreskowegoDo, 
       PAR_KOGIDDlaDelivery, 
       PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany, 
       PAR_FirmaWojewodztwo, 
       PAR_FirmaPowiat, 
       PAR_FirmaGmina, 
       PAR_ROBID, 
       PAR_CzyObiektSwiadczyUslugiHotelowe, 
       PAR_KOHID, 
       PAR_CzyPracujeStyczen, 
       PAR_CzyPracujeLuty, 
       PAR_CzyPracujeMarzec, 
       PAR_CzyPracujeKwiecien, 
       PAR_CzyPracujeMaj, 
       PAR_CzyPracujeCzerwiec, 
       PAR_CzyPracujeLipiec, 
       PAR_CzyPracujeSierpien, 
       PAR_CzyPracujeWrzesien, 
       PAR_CzyPracujePazdziernik, 
       PAR_CzyPracujeListopad, 
       PAR_CzyPracujeGrudzien, 
       PAR_iloscRestauracji, 
       PAR_IloscBarow, 
       PAR_IloscStolowek, 
       PAR_IloscPunktowGastronomicznych, 
       PAR_FirmaPoczta, 
       PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast, 
       PAR_CzyKoniecznaGrupaDokumentow, 
       PAR_CzyKontrolaSchodkaPodatkowego, 
       PAR_ZGZIDDomyslna, 
       PAR_CzyZawartosciNaKlawiszach, 
       PAR_CzyKontrolowacPoprawnoscNIP, 
       PAR_SPTIDOdbieranie, 
       PAR_SPTIDWysylanie, 
       PAR_ARTIDOplataKlimatyczna, 
       PAR_DzienOdJakiegoNaliczamyOplateKlimatyczna, 
       PAR_CzyOplataNaliczanaOdDobyHotelowej, 
       PAR_CzyZamowieniaProdukcjiNaBazieCentralnej, 
       PAR_LOKIDSkladaniaZamowienProdukcji, 
       PAR_TypSystemuPrzywolawczego, 
       PAR_PolaczenieSystemuPrzywolawczego, 
       PAR_TypNaglowkaEkranuRachunku, 
       PAR_MaksymalnyPodzialPizzy, 
       PAR_CzyWydrukOlapBezKolorow, 
       PAR_ARTIDRozmowTelefonicznych, 
       PAR_MinimalnyOkresDlaOplatyKlimatycznejDni, 
       PAR_CzyPoPrzekroczeniuOkresuOplataZaCalyPobyt, 
       PAR_OdblokowanieTelefonuPrzyMeldowaniu, 
       PAR_ZablokowanieTelefonuPrzyWymeldowaniu, 
       PAR_SSPIDSejfu, 
       PAR_CzyBudowacDziennikRozchodu, 
       PAR_PonLCzasSnuWatkuSekund, 
       PAR_PonLDomyslnyCzasDostawyMinut, 
       PAR_PonLAuthPasswd, 
       PAR_PonLAuthPrivKey, 
       PAR_CzyPizzaDzielonaWCenieNajdrozszej, 
       PAR_CzyKierowcaWybieraTylkoKodem, 
       PAR_ARTIDZaliczkiHotelowej, 
       PAR_CzyResztaNaParagonie, 
       PAR_CzyIgnorowacBrakKierunkuRozchodu, 
       PAR_WielkoscBuforaCentrali, 
       PAR_CzasOczekiwaniaNaOdpowiedzCentrali, 
       PAR_InterwalOdczytuCentrali, 
       PAR_CzyKDSDwustanowy, 
       PAR_CzyMeldowanieDoPracyWLokalu, 
       PAR_IleMinutOpoznieniaUkrywaRachunek, 
       PAR_CzyLaczycRachunkiPoBarCode, 
       PAR_IloscDniDoObliczaniaObrotu, 
       PAR_IloscMiesiecyDoObliczaniaObrotu, 
       PAR_MailSerwerDisableSSL, 
       PAR_PonLFPLIDPlatnosciOnline, 
       PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji, 
       PAR_CzyStornowacWszystkieCzesciPizzy, 
       PAR_CzyStornowacDobonowaneAutomatycznie, 
       PAR_TytulMailaPotwierdzajacegoRezerwacje, 
       PAR_CzyPytacOParagonPoWystawieniuFaktury, 
       PAR_CzyArtykulyWgLokalu, 
       PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona, 
       PAR_CzyBlokowacPZZCenaZero, 
       PAR_CzyBlokowacWydrukMakrOtwartyOkres, 
       PAR_CzyKontrolaStanuPrzyBonowaniu, 
       PAR_PytanieOPowodStorna, 
       PAR_PytanieOPowodStornaCalosci, 
       PAR_PytanieOPowodZwrotu, 
       PAR_EmailKierownikaRecepcji, 
       PAR_CzyZatwierdzanieZMPAutomatyczne, 
       PAR_CzyZamowieniaProdukcjiWedlugJP, 
       PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych, 
       PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK, 
       PAR_CzyDopisywacKontaKontrahentom, 
       PAR_CzyAutomatycznyRozchodWGerenowaniuDokumentowProdukcji, 
       PAR_NrDFRachunkuDoFaktury, 
       PAR_CzyWolnoWystawiacZeroweFakturyVATSprzedazy, 
       PAR_DlugoscOkresuLaczeniaRezerwacjiDni, 
       PAR_CzyMozliweWpisanieNumeruKartyZReki, 
       PAR_CzyPytacODaneKontrahenta, 
       PAR_PaybackKodFirmy, 
       PAR_PaybackKodStanowiska, 
       PAR_PaybackKodWysylki, 
       PAR_PaybackAdresFTP, 
       PAR_PaybackUzytkownikFTP, 
       PAR_PaybackHasloFTP, 
       PAR_NazwaCechyP, 
       PAR_NazwaCechyR, 
       PAR_NazwaCechyK, 
       PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany, 
       PAR_CzyNieUnikalnyKodKreskowy, 
       PAR_RADIDRaportFakturyUproszczonej, 
       PAR_TekstReklamowyNaDF, 
       PAR_CzyRozszerzonaListaTowarow, 
       PAR_CzyUkrytaOplataKlimatyczna, 
       PAR_KPDoFaktur, 
       PAR_KPDoRachunkow, 
       PAR_CzyBlokowacPrzeliczanieRabatow, 
       PAR_CzyGospodarkaMagazynowaWWalucie, 
       PAR_CzyVATZaleznyOdKasy, 
       PAR_CzyParagonWgKolejnosci, 
       PAR_DokladnoscPrezentacjiKalkulacji, 
       PAR_CzyPoniedzialekWeekend, 
       PAR_CzyWtorekWeekend, 
       PAR_CzySrodaWeekend, 
       PAR_CzyCzwartekWeekend, 
       PAR_CzyPiatekWeekend, 
       PAR_CzySobotaWeekend, 
       PAR_CzyNiedzielaWeekend, 
       PAR_CzySzczegoloweIlosciLudziWJP, 
       PAR_CoPokazywacNaDiagramieRezerwacji, 
       PAR_CzyRezerwacjeHostelowe, 
       PAR_CzyZmianyZalogi, 
       PAR_IloscEgzemplarzyWydrukowMagazynowych, 
       PAR_CzyBlokowacPoBlednymBarcode, 
       PAR_CzyBlokowacDokumentyKasoweBezZmiany, 
       PAR_KONIDIncydentalnego, 
       PAR_PKD, 
       PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek, 
       PAR_RezerwaCzasowaProgramowaniaZamkaKoniec, 
       PAR_CzyZamiennikiUniwersalneDotyczaAsygnat, 
       PAR_CzyMoznaPrzeslacRachunekNaGosciaNieplacacego, 
       PAR_MaksymalneOpoznienieWykonaniaRezerwacji, 
       PAR_CzyDataNaglowkaZmianyZgodnaZDataZamkniecia, 
       PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie, 
       PAR_KONIDZamowienProdukcji, 
       PAR_DOGStratWProcesachProdukcji, 
       PAR_DomeldowanieDoIlosciOsob, 
       PAR_DOGIDSplatyKredytu, 
       PAR_DOGIDTransferowAutomatycznych, 
       PAR_CzyDostawyTylkoWCenachUzgodnionych, 
       PAR_RodzajFakturSprzedazy, 
       PAR_CzyKalkulacjaRozbioruWJednakowychCenach, 
       PAR_NazwaScalonaRachunkowWysylanych, 
       PAR_ScalonaStawkaVATRachunkowWysylanych, 
       PAR_WyliczenieCenScaloneRachunkowWysylanych, 
       PAR_TypOgrzewaniaHotelowego, 
       PAR_ParametryKomunikacjiZOgrzewaniem, 
       PAR_CzasNagrzaniaPokojuMinut, 
       PAR_MeldowanieWBrudnymPokoju, 
       PAR_IgnorowanieRozchoduZWlasnegoStanuWJadlospisach, 
       PAR_CzyIgnorowacZwrotyWRozchodzie, 
       PAR_CzyPrzeliczacIloscZamowionaWProcesachProdukcji, 
       PAR_KOGIDZywieniaIndywidualnego, 
       PAR_DodatkoweKontoBankowe, 
       PAR_FirmaMailDoFirmy, 
       PAR_FirmaTelefon, 
       PAR_CzyScalanieWedlugGosci, 
       PAR_DomyslnaIloscOsobWPokoju, 
       PAR_MaxIloscKolumnBonowania, 
       PAR_MaxIloscWierszyBonowania, 
       PAR_CzyOsobneParagonyNaKazdaStawke, 
       PAR_CzyObslugaPowiazanOsobWHotelu, 
       PAR_CechaOpisujacaPunktDostawy, 
       PAR_CechaOpisujacaMaksymalnyProcentZwrotu, 
       PAR_SMSAPINazwaKlienta, 
       PAR_SMSAPIHaslo, 
       PAR_SMSAPITelefonZwrotny, 
       PAR_RodzajSystemuSMS, 
       PAR_CzyKontrolaBezpieczenstwaHasla, 
       PAR_KatalogPlikowZamowien, 
       PAR_CechaOpisujacaGenerowanieZamowien, 
       PAR_CzyZatwierdzanieZamowien, 
       PAR_KwotaZamowieniaMala, 
       PAR_KwotaZamowieniaDuza, 
       PAR_RodzajSystemuBankowego, 
       PAR_KatalogPlikowZBanku, 
       PAR_WysylkaPotwRez, 
       PAR_OdswiezaniePokoi, 
       PAR_SSPIDPonL, 
       PAR_FirmaILN, 
       PAR_CzyZamowieniaSurowcowNaBazieCentralnej, 
       PAR_RADIDBony, 
       PAR_CzyNumeracjaFVOdDatySprzedazy, 
       PAR_RodzajCzytnikaLiniiPapilarnych, 
       PAR_StolikiSSGDlaHotelu, 
       PAR_CzyBrakKontroliDatyWRozchodzie, 
       PAR_OBRIDLogo, 
       PAR_KluczGoogleMaps, 
       PAR_CechaOpisujacaKodOdbiorcy, 
       PAR_CechaOpisujacaNaszNumerUOdbiorcy, 
       PAR_KodUrzeduSkarbowego, 
       PAR_Kamera, 
       PAR_MetodaZamykaniaRachunkowDodanychDoGoscia, 
       PAR_AutomatyczneGenerowanieZadanHouseKeepingu, 
       PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu, 
       PAR_CzyWysylacSMSoNowejUsterce, 
       PAR_WysylanieObciazenNaPokoj, 
       PAR_AutomatyczneOdswiezanieDiagramuRezerwacji, 
       PAR_NiewycenioneMiejscaWCeniePierwszego, 
       PAR_CzyKontrolaWyzywieniaZaPomocaKart, 
       PAR_CzyDuzaBazaKlientow, 
       PAR_ZALTARENFacebookApiKey, 
       PAR_TypCzytnikaDokumentow, 
       PAR_ZewnetrznySystemBiletow, 
       PAR_ZewnetrznySystemBiletowParametry, 
       PAR_CzyKontrolaStanuPrzyAutomatycznymGenerowaniuPP, 
       PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego, 
       PAR_CzyKontrolaIlosciZwracanychPOS, 
       PAR_IloscMinutPrzedRezerwacjaStolika, 
       PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp, 
       PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry, 
       PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp, 
       PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry, 
       PAR_MaksymalnaWartoscPozycjiBonowania, 
       PAR_RodzajPrzywolywaczaKelnerow, 
       PAR_PolaczeniePrzywolywaczaKelnerow, 
       PAR_RodzajPrzywolywaczaKlientow, 
       PAR_PolaczeniePrzywolywaczaKlientow, 
       PAR_KluczYandex, 
       PAR_MaskaOpisuFakturyZRezerwacji, 
       PAR_CzyWysylkaEmailFakturPOS, 
       PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach, 
       PAR_FirmaKontoBankoweVAT, 
       PAR_SzafkiBasenoweTyp, 
       PAR_SzafkiBasenoweParametry, 
       PAR_BramkiBasenoweParametry, 
       PAR_CzyObslugaStatusowStolikow, 
       PAR_RADNazwaBilety, 
       PAR_RADNazwaBony, 
       PAR_RADNazwaFaktura, 
       PAR_RADNazwaFakturaUproszczona, 
       PAR_RADNazwaRachunek, 
       PAR_RADNazwaRachunekKopia, 
       PAR_RADNazwaRachunekWstepny, 
       PAR_RADNazwaRachunekWynos, 
       PAR_RADNazwaRachunekWynosKopia, 
       PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu, 
       PAR_LoyaltyPlantServer, 
       PAR_LoyaltyPlantWersja, 
       PAR_LoyaltyPlantAPIKEY, 
       PAR_LoyaltyPlantEstablishmentID, 
       PAR_TypKoduQR, 
       PAR_TypSystemuParkingowego, 
       PAR_PolaczenieDoSystemuParkingowego, 
       PAR_PolaczenieBoneter, 
       PAR_KOGIDKontrahenciZewnetrznychSystemow, 
       PAR_CzyWymagacTypuPobytu, 
       PAR_CzyWymagacZrodlaRezerwacji, 
       PAR_CzyWymagacKanaluRezerwacji, 
       PAR_CzyWymagacSegmentuRezerwacji, 
       PAR_UberEatsClientId, 
       PAR_UberEatsClientSecret, 
       PAR_UberEatsStoreId, 
       PAR_TraktujAwarieJakoWolnePokoje, 
       PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji, 
       PAR_EspagoLinkGUID, 
       PAR_EspagoLinkApiHaslo, 
       PAR_FPLIDLoyaltyPlant, 
       PAR_RodzajSystemuDowozu, 
       PAR_AdresSerweraDowozu, 
       PAR_KluczSerweraDowozu, 
       PAR_ParametrySystemuDowozu, 
       PAR_IDKlientaDowozu ) 
    SELECT
       @ustalony_id, 
       PAR_LGRID, 
       PAR_LOKID, 
       PAR_SSGID, 
       PAR_SSPID, 
       PAR_STAID, 
       PAR_PoczatekID, 
       PAR_FirmaNazwa1, 
       PAR_FirmaNazwa2, 
       PAR_FirmaNIP, 
       PAR_FirmaEuroNIP, 
       PAR_FirmaREGON, 
       PAR_FirmaKodPocztowy, 
       PAR_FirmaMiejscowosc, 
       PAR_FirmaAdres, 
       PAR_FirmaBank, 
       PAR_FirmaKontoBankowe, 
       PAR_FirmaOpisDoFaktury, 
       PAR_PoczatekRokuKsiegowegoMiesiac, 
       PAR_MiejsceWystawianiaFaktur, 
       PAR_MailAdres, 
       PAR_MailUzytkownik, 
       PAR_MailHaslo, 
       PAR_MailSerwerSMTP, 
       PAR_MailSerwerPortSMTP, 
       PAR_MailDoSerwisu, 
       PAR_CzyDrukowacNaParagonieNrTransakcji, 
       PAR_CzyDrukowacNaParagonieNazwiskoKelnera, 
       PAR_RADIDRaportRachunku, 
       PAR_RADIDRaportRachunkuWstepnego, 
       PAR_IloscDozwolonychRachunkowWstepnych, 
       PAR_RADIDRaportRachunkuWynos, 
       PAR_IloscEgzemplarzyWydrukowRachunku, 
       PAR_RADIDRaportFaktury, 
       PAR_FVUID, 
       PAR_FVWID, 
       PAR_DomyslnaNazwaUslugiNaFV, 
       PAR_DomyslnePKWiUUslugi, 
       PAR_DomyslnaNazwaUslugiNaFV2, 
       PAR_DomyslnePKWiUUslugi2, 
       PAR_IloscEgzemplarzyWydrukowFaktury, 
       PAR_CzyFakturyNaDrukarceFiskalnej, 
       PAR_CzyPodgladFakturPOS, 
       PAR_RADIDBilety, 
       PAR_CzyRaportKoncaZmianyNaDF, 
       PAR_CzyZablokowacWydrukRabatowNaDF, 
       PAR_RCKID, 
       PAR_RCKPolaczenie, 
       PAR_CzasCzytaniaKarty, 
       PAR_RCKNumer, 
       PAR_SMTID, 
       PAR_URLDlaSMT, 
       PAR_CTTID, 
       PAR_InterwalProbKomunikacjiZMonitoringiem, 
       PAR_IloscProbKomunikacjiZMonitoringiem, 
       PAR_AdresCentraliTelefonicznej, 
       PAR_HasloDoCentraliTelefonicznej, 
       PAR_NrTelefonuOdbierajacego, 
       PAR_CzySerwisCentrali, 
       PAR_CzyObslugaBramek, 
       PAR_RCEID, 
       PAR_CzytnikKodowKreskowychPolaczenie, 
       PAR_CzyBezposredniaObslugaCzytnikaEAN, 
       PAR_INTID, 
       PAR_INTKomunikacja, 
       PAR_WKTID, 
       PAR_WKTPolaczenie, 
       PAR_TekstReklamowy1, 
       PAR_TekstReklamowy2, 
       PAR_PolaczenieModemu, 
       PAR_DFTID1, 
       PAR_DF1Polaczenie, 
       PAR_DFTID2, 
       PAR_DF2Polaczenie, 
       PAR_CzasOczekiwaniaNaOdpowiedzDF, 
       PAR_CzySzybkiWydrukParagonow, 
       PAR_DrukarkaFaktur, 
       PAR_DrukarkaRachunkow, 
       PAR_CzyPrzyjmowanieParagonow, 
       PAR_DrukarkaBiletow, 
       PAR_DrukarkaKPKW, 
       PAR_DrukarkaRaportow, 
       PAR_DrukarkaRaportowPOS, 
       PAR_DrukarkaRaportuFinansowego, 
       PAR_WALIDSprzedazy, 
       PAR_CzyStartSprzedazyNaGrafiku, 
       PAR_SygnalizacjaBrakuObslugiStolikaMinut, 
       PAR_ObslugaStolikaMaksymalnaIloscMinut, 
       PAR_FukcjaStartowaRachunkuFERID, 
       PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID, 
       PAR_CENIDHappyHours, 
       PAR_HappyHoursOdGodziny, 
       PAR_HappyHoursDoGodziny, 
       PAR_CzySumowanieRabatow, 
       PAR_NapiwkuARTID, 
       PAR_NapiwkuNAPID, 
       PAR_NapiwkuFRBID, 
       PAR_CzyCenyNaKlawiszach, 
       PAR_CzyAutomatycznieWylogowywac, 
       PAR_CzyPytanieOIloscGosci, 
       PAR_CzyFunkcjeBonowaniaPoziomo, 
       PAR_DodatkowyEkranKwotyRachunku, 
       PAR_SRTID, 
       PAR_CzyOsobneRachunkiZwrotow, 
       PAR_RodzajWymuszeniaStawkiVAT, 
       PAR_CzyJedenRachunekNaStolik, 
       PAR_KGRIDWplatNaKarty, 
       PAR_ZamkniecieZmianyZOtwartymiRachunkami, 
       PAR_TORIDSzybkiejSprzedazy, 
       PAR_CzyZamkniecieZmianyWylogowuje, 
       PAR_CzyRozchodNatychmiast, 
       PAR_FPLIDDlaWyplatZKartKlientow, 
       PAR_ARTIDFiskalizacjiWplatySalda, 
       PAR_CzyKlawiszeWplatNaKPKW, 
       PAR_CzyDodawacKartePoOdczycieNowej, 
       PAR_KONIDWzorzecDlaNowychKlientow, 
       PAR_DzielnikWartosciDlaPunktow, 
       PAR_JezykKlawiaturyEkranowej, 
       PAR_CzyAutomatycznePytanieONumerGoscia, 
       PAR_KATIDGarmazerki, 
       PAR_CzyKPNaKoniecZmiany, 
       PAR_ZamowieniaPoWejsciuWTotal, 
       PAR_MPKID, 
       PAR_CzyZwrotJedynieDoDostawcy, 
       PAR_CzyZdejmowanieZeStanuPartiami, 
       PAR_CzyJednaReceptura, 
       PAR_CzyJedenZestaw, 
       PAR_CzyPodpowiedziPol, 
       PAR_TSFID, 
       PAR_KomunikacjaFK, 
       PAR_IloscSegmentowFK, 
       PAR_DodatkowyParametrFK, 
       PAR_SystemZewnetrznyID, 
       PAR_SystemZewnetrznyKomunikacja, 
       PAR_SWPID, 
       PAR_ROCIDPrzyjeciaZProdukcji, 
       PAR_SKOID, 
       PAR_DomyslnyKatalogArchiwizacjiDanych, 
       PAR_IloscDniWsteczPrzyAnalizieZamowien, 
       PAR_KatalogTransferuDokumentow, 
       PAR_InterwalOdbioruWiadomosci, 
       PAR_CzyCzesciowoRozchodowywacProdukowane, 
       PAR_CzyAutomatycznyRozchodDokumentowSprzedazy, 
       PAR_PonLAdres, 
       PAR_PonLIdentyfikator, 
       PAR_CzyObslugaSPA, 
       PAR_NajmniejszaJednostkaGrafikaCzasu, 
       PAR_GodzinaStartowa, 
       PAR_GodzinaKoncowa, 
       PAR_ISAKInstancja, 
       PAR_ISAKIDStanowiska, 
       PAR_ISAKLogin, 
       PAR_ISAKHaslo, 
       PAR_ISAKADRESSerwera, 
       PAR_ISAKPort, 
       PAR_ISAKInstancjaAW, 
       PAR_ISAKADRESSerweraAW, 
       PAR_ISAKPortAW, 
       PAR_CzyRachunekGraficzny, 
       PAR_IloscEgzemplarzyWydrukowKB, 
       PAR_FDEID, 
       PAR_ZATID, 
       PAR_KodAutoryzacjiZamkow, 
       PAR_IloscDniPlanowaniaWPOSOd, 
       PAR_IloscDniPlanowaniaWPOSDo, 
       PAR_CzyWybranaFPNaEkranieZamknieciaRachunku, 
       PAR_CzyUkrycDaneOsoboweWDelivery, 
       PAR_GodzinaZadaniaZamknieciaZmiany, 
       PAR_CzyWyborRodzajuCenNaWZ, 
       PAR_SposobBonowaniaArtykulow, 
       PAR_IloscWidocznychZamknietychRachunkow, 
       PAR_CzyWymuszajZamkniecieZmiany, 
       PAR_RADIDRaportRachunkuKopii, 
       PAR_RADIDRaportRachunkuWynosKopii, 
       PAR_KOGIDGrupaKontrahentowISAK, 
       PAR_KOGIDOtwarciaRachunku, 
       PAR_RodzajEkranuKontrahentowPOS, 
       PAR_KATIDDlaWplatyZISAK, 
       PAR_IlePunktowKosztujeGrosz, 
       PAR_DrugiEkranSzerokoscTabeli, 
       PAR_DrugiEkranIloscWierszy, 
       PAR_DrugiEkranWielkoscCzcionki, 
       PAR_AdresatSMS, 
       PAR_UKSIDPreferowany, 
       PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty, 
       PAR_ARTIDRejestrujacyGratis, 
       PAR_BadanieUnikalnosciNIP, 
       PAR_PortProgramatoraZamkowHotelowych, 
       PAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut, 
       PAR_PonLCzyUruchamiacAutomatycznie, 
       PAR_DrukarkaEtykiet, 
       PAR_DrukarkaRachunkowTXT, 
       PAR_CzyWydrukiRachunkuNaDF, 
       PAR_PLKIDTxtWydrukRachunku, 
       PAR_PLKIDTxtWydrukRachunkuWynos, 
       PAR_PLKIDTxtWydrukRachunkuKopii, 
       PAR_PLKIDTxtWydrukRachunkuWynosKopii, 
       PAR_PLKIDTxtWydrukRachunkuWstepnego, 
       PAR_CzyFiltrowacPrzyciskiWgCen, 
       PAR_CzyUkrywacCenyZerowe, 
       PAR_CzyFiltrowacPrzyciskiWgGarmazerki, 
       PAR_CzyPokazywacStanGarmazerki, 
       PAR_CzasWylogowaniaZeSprzedazy, 
       PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany, 
       PAR_RodzajEksportuKart, 
       PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu, 
       PAR_CzyUruchamiacPierwszyPrzyciskBonowania, 
       PAR_RodzajListyBonowania, 
       PAR_CzyKolorowacKolejnoscPodawania, 
       PAR_CzyDataObslugiNaPrzyciskuRachunku, 
       PAR_CzyDataOtwarciaNaPrzyciskuRachunku, 
       PAR_CzyOperatorNaPrzyciskuRachunku, 
       PAR_CzyNrRachunkuNaPrzyciskuRachunku, 
       PAR_ZamkniecieZmianyBezRozliczenia, 
       PAR_FPLIDResztyZBonow, 
       PAR_CzyKolorowacDostawy, 
       PAR_PoczatekDobyHotelowej, 
       PAR_KoniecDobyHotelowej, 
       PAR_KatalogProgramuSerwisowegoZamkow, 
       PAR_DomyslnyInterwalRezerwacjiStolikow, 
       PAR_DomyslnaIloscDniOpoznieniaOdczytuECR, 
       PAR_CzyPrzeniescKaseNaNowaZmiane, 
       PAR_DomyslnyAdresDlaSprzedazyBezAdresu, 
       PAR_RodzajKDS, 
       PAR_InterwalOdbieraniaParagonow, 
       PAR_KATIDKoncesjiAlkoholuNiskie, 
       PAR_KATIDKoncesjiAlkoholuSrednie, 
       PAR_KATIDKoncesjiAlkoholuWysokie, 
       PAR_CzyPOSPytaOStanCentrale, 
       PAR_PolaczenieZCentralaSerwer, 
       PAR_PolaczenieZCentralaLogin, 
       PAR_PolaczenieZCentralaHaslo, 
       PAR_PolaczenieZCentralaBaza, 
       PAR_CzyUkrywacCenyKatalogoweWPOS, 
       PAR_ARTIDArtykulKorekty, 
       PAR_CzyNaliczacRachunkiZeroweWHotelu, 
       PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu, 
       PAR_PorzadekSkladnikowZestawuPoBonowaniu, 
       PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow, 
       PAR_CzyAutomatycznieDodawacStratyDoReceptur, 
       PAR_CzyIgnorowacWymuszenieTZR, 
       PAR_SposobDzialaniaPrzyBrakuSalda, 
       PAR_CzyBilansowacDokumentKOPrzyZapisie, 
       PAR_KONIDWzorKontrahentaZewnetrznegoHotelu, 
       PAR_SAUIDZewnetrznySystemHotelowyDlaSPA, 
       PAR_PrefiksWazonegoKoduKreskowegoOd, 
       PAR_PrefiksWazonegoKoduKreskowegoDo, 
       PAR_KOGIDDlaDelivery, 
       PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany, 
       PAR_FirmaWojewodztwo, 
       PAR_FirmaPowiat, 
       PAR_FirmaGmina, 
       PAR_ROBID, 
       PAR_CzyObiektSwiadczyUslugiHotelowe, 
       PAR_KOHID, 
       PAR_CzyPracujeStyczen, 
       PAR_CzyPracujeLuty, 
       PAR_CzyPracujeMarzec, 
       PAR_CzyPracujeKwiecien, 
       PAR_CzyPracujeMaj, 
       PAR_CzyPracujeCzerwiec, 
       PAR_CzyPracujeLipiec, 
       PAR_CzyPracujeSierpien, 
       PAR_CzyPracujeWrzesien, 
       PAR_CzyPracujePazdziernik, 
       PAR_CzyPracujeListopad, 
       PAR_CzyPracujeGrudzien, 
       PAR_iloscRestauracji, 
       PAR_IloscBarow, 
       PAR_IloscStolowek, 
       PAR_IloscPunktowGastronomicznych, 
       PAR_FirmaPoczta, 
       PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast, 
       PAR_CzyKoniecznaGrupaDokumentow, 
       PAR_CzyKontrolaSchodkaPodatkowego, 
       PAR_ZGZIDDomyslna, 
       PAR_CzyZawartosciNaKlawiszach, 
       PAR_CzyKontrolowacPoprawnoscNIP, 
       PAR_SPTIDOdbieranie, 
       PAR_SPTIDWysylanie, 
       PAR_ARTIDOplataKlimatyczna, 
       PAR_DzienOdJakiegoNaliczamyOplateKlimatyczna, 
       PAR_CzyOplataNaliczanaOdDobyHotelowej, 
       PAR_CzyZamowieniaProdukcjiNaBazieCentralnej, 
       PAR_LOKIDSkladaniaZamowienProdukcji, 
       PAR_TypSystemuPrzywolawczego, 
       PAR_PolaczenieSystemuPrzywolawczego, 
       PAR_TypNaglowkaEkranuRachunku, 
       PAR_MaksymalnyPodzialPizzy, 
       PAR_CzyWydrukOlapBezKolorow, 
       PAR_ARTIDRozmowTelefonicznych, 
       PAR_MinimalnyOkresDlaOplatyKlimatycznejDni, 
       PAR_CzyPoPrzekroczeniuOkresuOplataZaCalyPobyt, 
       PAR_OdblokowanieTelefonuPrzyMeldowaniu, 
       PAR_ZablokowanieTelefonuPrzyWymeldowaniu, 
       PAR_SSPIDSejfu, 
       PAR_CzyBudowacDziennikRozchodu, 
       PAR_PonLCzasSnuWatkuSekund, 
       PAR_PonLDomyslnyCzasDostawyMinut, 
       PAR_PonLAuthPasswd, 
       PAR_PonLAuthPrivKey, 
       PAR_CzyPizzaDzielonaWCenieNajdrozszej, 
       PAR_CzyKierowcaWybieraTylkoKodem, 
       PAR_ARTIDZaliczkiHotelowej, 
       PAR_CzyResztaNaParagonie, 
       PAR_CzyIgnorowacBrakKierunkuRozchodu, 
       PAR_WielkoscBuforaCentrali, 
       PAR_CzasOczekiwaniaNaOdpowiedzCentrali, 
       PAR_InterwalOdczytuCentrali, 
       PAR_CzyKDSDwustanowy, 
       PAR_CzyMeldowanieDoPracyWLokalu, 
       PAR_IleMinutOpoznieniaUkrywaRachunek, 
       PAR_CzyLaczycRachunkiPoBarCode, 
       PAR_IloscDniDoObliczaniaObrotu, 
       PAR_IloscMiesiecyDoObliczaniaObrotu, 
       PAR_MailSerwerDisableSSL, 
       PAR_PonLFPLIDPlatnosciOnline, 
       PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji, 
       PAR_CzyStornowacWszystkieCzesciPizzy, 
       PAR_CzyStornowacDobonowaneAutomatycznie, 
       PAR_TytulMailaPotwierdzajacegoRezerwacje, 
       PAR_CzyPytacOParagonPoWystawieniuFaktury, 
       PAR_CzyArtykulyWgLokalu, 
       PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona, 
       PAR_CzyBlokowacPZZCenaZero, 
       PAR_CzyBlokowacWydrukMakrOtwartyOkres, 
       PAR_CzyKontrolaStanuPrzyBonowaniu, 
       PAR_PytanieOPowodStorna, 
       PAR_PytanieOPowodStornaCalosci, 
       PAR_PytanieOPowodZwrotu, 
       PAR_EmailKierownikaRecepcji, 
       PAR_CzyZatwierdzanieZMPAutomatyczne, 
       PAR_CzyZamowieniaProdukcjiWedlugJP, 
       PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych, 
       PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK, 
       PAR_CzyDopisywacKontaKontrahentom, 
       PAR_CzyAutomatycznyRozchodWGerenowaniuDokumentowProdukcji, 
       PAR_NrDFRachunkuDoFaktury, 
       PAR_CzyWolnoWystawiacZeroweFakturyVATSprzedazy, 
       PAR_DlugoscOkresuLaczeniaRezerwacjiDni, 
       PAR_CzyMozliweWpisanieNumeruKartyZReki, 
       PAR_CzyPytacODaneKontrahenta, 
       PAR_PaybackKodFirmy, 
       PAR_PaybackKodStanowiska, 
       PAR_PaybackKodWysylki, 
       PAR_PaybackAdresFTP, 
       PAR_PaybackUzytkownikFTP, 
       PAR_PaybackHasloFTP, 
       PAR_NazwaCechyP, 
       PAR_NazwaCechyR, 
       PAR_NazwaCechyK, 
       PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany, 
       PAR_CzyNieUnikalnyKodKreskowy, 
       PAR_RADIDRaportFakturyUproszczonej, 
       PAR_TekstReklamowyNaDF, 
       PAR_CzyRozszerzonaListaTowarow, 
       PAR_CzyUkrytaOplataKlimatyczna, 
       PAR_KPDoFaktur, 
       PAR_KPDoRachunkow, 
       PAR_CzyBlokowacPrzeliczanieRabatow, 
       PAR_CzyGospodarkaMagazynowaWWalucie, 
       PAR_CzyVATZaleznyOdKasy, 
       PAR_CzyParagonWgKolejnosci, 
       PAR_DokladnoscPrezentacjiKalkulacji, 
       PAR_CzyPoniedzialekWeekend, 
       PAR_CzyWtorekWeekend, 
       PAR_CzySrodaWeekend, 
       PAR_CzyCzwartekWeekend, 
       PAR_CzyPiatekWeekend, 
       PAR_CzySobotaWeekend, 
       PAR_CzyNiedzielaWeekend, 
       PAR_CzySzczegoloweIlosciLudziWJP, 
       PAR_CoPokazywacNaDiagramieRezerwacji, 
       PAR_CzyRezerwacjeHostelowe, 
       PAR_CzyZmianyZalogi, 
       PAR_IloscEgzemplarzyWydrukowMagazynowych, 
       PAR_CzyBlokowacPoBlednymBarcode, 
       PAR_CzyBlokowacDokumentyKasoweBezZmiany, 
       PAR_KONIDIncydentalnego, 
       PAR_PKD, 
       PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek, 
       PAR_RezerwaCzasowaProgramowaniaZamkaKoniec, 
       PAR_CzyZamiennikiUniwersalneDotyczaAsygnat, 
       PAR_CzyMoznaPrzeslacRachunekNaGosciaNieplacacego, 
       PAR_MaksymalneOpoznienieWykonaniaRezerwacji, 
       PAR_CzyDataNaglowkaZmianyZgodnaZDataZamkniecia, 
       PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie, 
       PAR_KONIDZamowienProdukcji, 
       PAR_DOGStratWProcesachProdukcji, 
       PAR_DomeldowanieDoIlosciOsob, 
       PAR_DOGIDSplatyKredytu, 
       PAR_DOGIDTransferowAutomatycznych, 
       PAR_CzyDostawyTylkoWCenachUzgodnionych, 
       PAR_RodzajFakturSprzedazy, 
       PAR_CzyKalkulacjaRozbioruWJednakowychCenach, 
       PAR_NazwaScalonaRachunkowWysylanych, 
       PAR_ScalonaStawkaVATRachunkowWysylanych, 
       PAR_WyliczenieCenScaloneRachunkowWysylanych, 
       PAR_TypOgrzewaniaHotelowego, 
       PAR_ParametryKomunikacjiZOgrzewaniem, 
       PAR_CzasNagrzaniaPokojuMinut, 
       PAR_MeldowanieWBrudnymPokoju, 
       PAR_IgnorowanieRozchoduZWlasnegoStanuWJadlospisach, 
       PAR_CzyIgnorowacZwrotyWRozchodzie, 
       PAR_CzyPrzeliczacIloscZamowionaWProcesachProdukcji, 
       PAR_KOGIDZywieniaIndywidualnego, 
       PAR_DodatkoweKontoBankowe, 
       PAR_FirmaMailDoFirmy, 
       PAR_FirmaTelefon, 
       PAR_CzyScalanieWedlugGosci, 
       PAR_DomyslnaIloscOsobWPokoju, 
       PAR_MaxIloscKolumnBonowania, 
       PAR_MaxIloscWierszyBonowania, 
       PAR_CzyOsobneParagonyNaKazdaStawke, 
       PAR_CzyObslugaPowiazanOsobWHotelu, 
       PAR_CechaOpisujacaPunktDostawy, 
       PAR_CechaOpisujacaMaksymalnyProcentZwrotu, 
       PAR_SMSAPINazwaKlienta, 
       PAR_SMSAPIHaslo, 
       PAR_SMSAPITelefonZwrotny, 
       PAR_RodzajSystemuSMS, 
       PAR_CzyKontrolaBezpieczenstwaHasla, 
       PAR_KatalogPlikowZamowien, 
       PAR_CechaOpisujacaGenerowanieZamowien, 
       PAR_CzyZatwierdzanieZamowien, 
       PAR_KwotaZamowieniaMala, 
       PAR_KwotaZamowieniaDuza, 
       PAR_RodzajSystemuBankowego, 
       PAR_KatalogPlikowZBanku, 
       PAR_WysylkaPotwRez, 
       PAR_OdswiezaniePokoi, 
       PAR_SSPIDPonL, 
       PAR_FirmaILN, 
       PAR_CzyZamowieniaSurowcowNaBazieCentralnej, 
       PAR_RADIDBony, 
       PAR_CzyNumeracjaFVOdDatySprzedazy, 
       PAR_RodzajCzytnikaLiniiPapilarnych, 
       PAR_StolikiSSGDlaHotelu, 
       PAR_CzyBrakKontroliDatyWRozchodzie, 
       PAR_OBRIDLogo, 
       PAR_KluczGoogleMaps, 
       PAR_CechaOpisujacaKodOdbiorcy, 
       PAR_CechaOpisujacaNaszNumerUOdbiorcy, 
       PAR_KodUrzeduSkarbowego, 
       PAR_Kamera, 
       PAR_MetodaZamykaniaRachunkowDodanychDoGoscia, 
       PAR_AutomatyczneGenerowanieZadanHouseKeepingu, 
       PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu, 
       PAR_CzyWysylacSMSoNowejUsterce, 
       PAR_WysylanieObciazenNaPokoj, 
       PAR_AutomatyczneOdswiezanieDiagramuRezerwacji, 
       PAR_NiewycenioneMiejscaWCeniePierwszego, 
       PAR_CzyKontrolaWyzywieniaZaPomocaKart, 
       PAR_CzyDuzaBazaKlientow, 
       PAR_ZALTARENFacebookApiKey, 
       PAR_TypCzytnikaDokumentow, 
       PAR_ZewnetrznySystemBiletow, 
       PAR_ZewnetrznySystemBiletowParametry, 
       PAR_CzyKontrolaStanuPrzyAutomatycznymGenerowaniuPP, 
       PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego, 
       PAR_CzyKontrolaIlosciZwracanychPOS, 
       PAR_IloscMinutPrzedRezerwacjaStolika, 
       PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp, 
       PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry, 
       PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp, 
       PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry, 
       PAR_MaksymalnaWartoscPozycjiBonowania, 
       PAR_RodzajPrzywolywaczaKelnerow, 
       PAR_PolaczeniePrzywolywaczaKelnerow, 
       PAR_RodzajPrzywolywaczaKlientow, 
       PAR_PolaczeniePrzywolywaczaKlientow, 
       PAR_KluczYandex, 
       PAR_MaskaOpisuFakturyZRezerwacji, 
       PAR_CzyWysylkaEmailFakturPOS, 
       PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach, 
       PAR_FirmaKontoBankoweVAT, 
       PAR_SzafkiBasenoweTyp, 
       PAR_SzafkiBasenoweParametry, 
       PAR_BramkiBasenoweParametry, 
       PAR_CzyObslugaStatusowStolikow, 
       PAR_RADNazwaBilety, 
       PAR_RADNazwaBony, 
       PAR_RADNazwaFaktura, 
       PAR_RADNazwaFakturaUproszczona, 
       PAR_RADNazwaRachunek, 
       PAR_RADNazwaRachunekKopia, 
       PAR_RADNazwaRachunekWstepny, 
       PAR_RADNazwaRachunekWynos, 
       PAR_RADNazwaRachunekWynosKopia, 
       PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu, 
       PAR_LoyaltyPlantServer, 
       PAR_LoyaltyPlantWersja, 
       PAR_LoyaltyPlantAPIKEY, 
       PAR_LoyaltyPlantEstablishmentID, 
       PAR_TypKoduQR, 
       PAR_TypSystemuParkingowego, 
       PAR_PolaczenieDoSystemuParkingowego, 
       PAR_PolaczenieBoneter, 
       PAR_KOGIDKontrahenciZewnetrznychSystemow, 
       PAR_CzyWymagacTypuPobytu, 
       PAR_CzyWymagacZrodlaRezerwacji, 
       PAR_CzyWymagacKanaluRezerwacji, 
       PAR_CzyWymagacSegmentuRezerwacji, 
       PAR_UberEatsClientId, 
       PAR_UberEatsClientSecret, 
       PAR_UberEatsStoreId, 
       PAR_TraktujAwarieJakoWolnePokoje, 
       PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji, 
       PAR_EspagoLinkGUID, 
       PAR_EspagoLinkApiHaslo, 
       PAR_FPLIDLoyaltyPlant, 
       PAR_RodzajSystemuDowozu, 
       PAR_AdresSerweraDowozu, 
       PAR_KluczSerweraDowozu, 
       PAR_ParametrySystemuDowozu, 
       PAR_IDKlientaDowozu 
    FROM #PAR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PAR_Parametry'

END
";

            // The caller receives the only reference; nothing here keeps or caches the descriptor.
            return Result;
        }
    }
}
