/*
 * Builds five TortaDor.DBStoredObject values, each holding a trigger name, the TR type and a
 * CREATE TRIGGER text, and returns them without running anything. The largest is an INSTEAD OF
 * DELETE trigger on POS_Posilki. For ordinary sessions it first checks whether the row may be
 * changed outside the central site and whether any dependent table still references the meal, and
 * it logs each removed meal. For every session it then removes the meal's name and link rows and
 * finally deletes the meals. The other four triggers fire after inserts or updates on
 * POP_PowodyPrzyjazduDoHotelu and PON_PosilkiNazwy and drop the pending KMR_KomunikacjaRekordy
 * entries of the touched rows. The methods share no state, so they can be called in any order.
 */
namespace LorroVia
{
    #region AutoTrigger_POS_Posilki_Delete

    public partial class AutoTrigger_POS_Posilki_Delete
    {
        /// <summary>
        /// Builds the stored-object description that installs the delete trigger on POS_Posilki.
        /// The object is returned without being executed. Whoever receives it creates the trigger
        /// from _Text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The trigger starts from permissive defaults: central site, two-way sending, changed
            // fields and a deletable table. Only sessions whose APP_NAME() is none of the three
            // listed names load real values. These come from the most recently active workstation
            // whose STA_NazwaKomputera equals HOST_NAME(), and from the POS_Posilki row of
            // TAM_TabeleMetadane. If no workstation matches, SELECT TOP 1 assigns nothing, so
            // @runCzyCentrala stays 1 and the central-only refusal cannot fire. A missing metadata
            // row has the same effect, because two-way sending stays 1. A refusal raises severity
            // 16, rolls back and returns before any meal row is touched.
            TortaDor.DBStoredObject sObject = new TortaDor.DBStoredObject();
            // _Name must stay equal to the name in the CREATE TRIGGER text, because the object is
            // identified by this name while the SQL itself creates the trigger.
            sObject._Name = "AutoTrigger_POS_Posilki_Delete";
            // dotTrigger marks _Text as a trigger definition rather than another kind of stored
            // object.
            sObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // This is an INSTEAD OF DELETE trigger, so SQL Server removes nothing by itself. The
            // meal rows go only through the DELETE on POS_Posilki near the end. If that statement
            // is dropped, every delete on the table silently does nothing.
            sObject._Text = @"
CREATE TRIGGER AutoTrigger_POS_Posilki_Delete
ON POS_Posilki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POS_Posilki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POS_Posilki'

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
    WHERE TAM_TabelaNazwa = 'POS_Posilki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_DSI_DokumentySprzedazyIloscLudzi_POS_Posilki DSI_DokumentySprzedazyIloscLudzi.DSI_POSID -> POS_ID
    IF EXISTS (SELECT x.DSI_POSID FROM DSI_DokumentySprzedazyIloscLudzi x JOIN DELETED d ON x.DSI_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.DSI_POSID FROM DSI_DokumentySprzedazyIloscLudzi x JOIN DELETED d ON x.DSI_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSI_DokumentySprzedazyIloscLudzi' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DXZ_DmnXZgz_POS_Posilki DXZ_DmnXZgz.DXZ_POSID -> POS_ID
    IF EXISTS (SELECT x.DXZ_POSID FROM DXZ_DmnXZgz x JOIN DELETED d ON x.DXZ_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.DXZ_POSID FROM DXZ_DmnXZgz x JOIN DELETED d ON x.DXZ_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DXZ_DmnXZgz' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_JSL_JadlospisySzablonyLinijki_POS_Posilki JSL_JadlospisySzablonyLinijki.JSL_POSID -> POS_ID
    IF EXISTS (SELECT x.JSL_POSID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.JSL_POSID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą JSL_JadlospisySzablonyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KSA_KontrahenciSaldaAbonamenty_POS_Posilki KSA_KontrahenciSaldaAbonamenty.KSA_POSID -> POS_ID
    IF EXISTS (SELECT x.KSA_POSID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.KSA_POSID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KSA_KontrahenciSaldaAbonamenty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PXA_PosXArt_POS_Posilki PXA_PosXArt.PXA_POSID -> POS_ID
    IF EXISTS (SELECT x.PXA_POSID FROM PXA_PosXArt x JOIN DELETED d ON x.PXA_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.PXA_POSID FROM PXA_PosXArt x JOIN DELETED d ON x.PXA_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PXA_PosXArt' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PXD_PosXDsn_POS_POSilki PXD_PosXDsn.PXD_POSID -> POS_ID
    IF EXISTS (SELECT x.PXD_POSID FROM PXD_PosXDsn x JOIN DELETED d ON x.PXD_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.PXD_POSID FROM PXD_PosXDsn x JOIN DELETED d ON x.PXD_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PXD_PosXDsn' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RGZ_RezerwacjeGoscieZywienie_POS_Posilki RGZ_RezerwacjeGoscieZywienie.RGZ_POSID -> POS_ID
    IF EXISTS (SELECT x.RGZ_POSID FROM RGZ_RezerwacjeGoscieZywienie x JOIN DELETED d ON x.RGZ_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.RGZ_POSID FROM RGZ_RezerwacjeGoscieZywienie x JOIN DELETED d ON x.RGZ_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RGZ_RezerwacjeGoscieZywienie' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROP_RodzajePobytu_POS_Posilki5 ROP_RodzajePobytu.ROP_POSIDKoniec -> POS_ID
    IF EXISTS (SELECT x.ROP_POSIDKoniec FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_POSIDKoniec = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.ROP_POSIDKoniec FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_POSIDKoniec = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROP_RodzajePobytu' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROP_RodzajePobytu_POS_Posilki6 ROP_RodzajePobytu.ROP_POSIDPoczatek -> POS_ID
    IF EXISTS (SELECT x.ROP_POSIDPoczatek FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_POSIDPoczatek = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.ROP_POSIDPoczatek FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_POSIDPoczatek = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROP_RodzajePobytu' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RPL_RozliczenieProdukcjiLinijki_POS_Posilki RPL_RozliczenieProdukcjiLinijki.RPL_POSID -> POS_ID
    IF EXISTS (SELECT x.RPL_POSID FROM RPL_RozliczenieProdukcjiLinijki x JOIN DELETED d ON x.RPL_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.RPL_POSID FROM RPL_RozliczenieProdukcjiLinijki x JOIN DELETED d ON x.RPL_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RPL_RozliczenieProdukcjiLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXP_RopXPos_POS_Posilki RXP_RopXPos.RXP_POSID -> POS_ID
    IF EXISTS (SELECT x.RXP_POSID FROM RXP_RopXPos x JOIN DELETED d ON x.RXP_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.RXP_POSID FROM RXP_RopXPos x JOIN DELETED d ON x.RXP_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXP_RopXPos' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SZL_SchematyZywieniaLinijki_POS_POSilki SZL_SchematyZywieniaLinijki.SZL_POSID -> POS_ID
    IF EXISTS (SELECT x.SZL_POSID FROM SZL_SchematyZywieniaLinijki x JOIN DELETED d ON x.SZL_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.SZL_POSID FROM SZL_SchematyZywieniaLinijki x JOIN DELETED d ON x.SZL_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SZL_SchematyZywieniaLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_WAR_WartosciRaportuManagerskiego_POS_Posilki WAR_WartosciRaportuManagerskiego.WAR_POSID -> POS_ID
    IF EXISTS (SELECT x.WAR_POSID FROM WAR_WartosciRaportuManagerskiego x JOIN DELETED d ON x.WAR_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.WAR_POSID FROM WAR_WartosciRaportuManagerskiego x JOIN DELETED d ON x.WAR_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą WAR_WartosciRaportuManagerskiego' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZDH_ZywienieDodatkoweHotel_POS_Posilki ZDH_ZywienieDodatkoweHotel.ZDH_POSID -> POS_ID
    IF EXISTS (SELECT x.ZDH_POSID FROM ZDH_ZywienieDodatkoweHotel x JOIN DELETED d ON x.ZDH_POSID = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.ZDH_POSID FROM ZDH_ZywienieDodatkoweHotel x JOIN DELETED d ON x.ZDH_POSID = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZDH_ZywienieDodatkoweHotel' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki ZGW_ZywienieGrupyZywienioweWycena.ZGW_POSID1 -> POS_ID
    IF EXISTS (SELECT x.ZGW_POSID1 FROM ZGW_ZywienieGrupyZywienioweWycena x JOIN DELETED d ON x.ZGW_POSID1 = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.ZGW_POSID1 FROM ZGW_ZywienieGrupyZywienioweWycena x JOIN DELETED d ON x.ZGW_POSID1 = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZGW_ZywienieGrupyZywienioweWycena' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki1 ZGW_ZywienieGrupyZywienioweWycena.ZGW_POSID2 -> POS_ID
    IF EXISTS (SELECT x.ZGW_POSID2 FROM ZGW_ZywienieGrupyZywienioweWycena x JOIN DELETED d ON x.ZGW_POSID2 = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.ZGW_POSID2 FROM ZGW_ZywienieGrupyZywienioweWycena x JOIN DELETED d ON x.ZGW_POSID2 = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZGW_ZywienieGrupyZywienioweWycena' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki2 ZGW_ZywienieGrupyZywienioweWycena.ZGW_POSID3 -> POS_ID
    IF EXISTS (SELECT x.ZGW_POSID3 FROM ZGW_ZywienieGrupyZywienioweWycena x JOIN DELETED d ON x.ZGW_POSID3 = d.POS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POS' AND KMR_TabelaID IN 
            (SELECT x.ZGW_POSID3 FROM ZGW_ZywienieGrupyZywienioweWycena x JOIN DELETED d ON x.ZGW_POSID3 = d.POS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZGW_ZywienieGrupyZywienioweWycena' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_PON_PosilkiNazwy_POS_POSilki PON_PosilkiNazwy.PON_POSID -> POS_ID
IF EXISTS (SELECT x.PON_POSID FROM PON_PosilkiNazwy x JOIN DELETED d ON x.PON_POSID = d.POS_ID)
    DELETE FROM PON_PosilkiNazwy WHERE PON_POSID IN (SELECT d.POS_ID FROM DELETED d)

-- FK_CD_PXZ_PosXZgz_POS_POSilki PXZ_PosXZgz.PXZ_POSID -> POS_ID
IF EXISTS (SELECT x.PXZ_POSID FROM PXZ_PosXZgz x JOIN DELETED d ON x.PXZ_POSID = d.POS_ID)
    DELETE FROM PXZ_PosXZgz WHERE PXZ_POSID IN (SELECT d.POS_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT POS_ID, POS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'POS_Posilki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM POS_Posilki WHERE POS_ID IN (SELECT d.POS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'POS_Posilki'

END
";
            // For the same ordinary sessions, each referencing column is checked in turn. The
            // first one that still points at any deleted POS_ID stops the whole statement, even
            // when only one of several deleted meals is referenced. Service sessions skip these
            // checks. For all sessions, PON_PosilkiNazwy and PXZ_PosXZgz rows go before the meals,
            // so those references are gone when POS_Posilki is cleared. The cursor writes one
            // spLOG_ZapiszAuto entry per deleted row, keyed by POS_ID. The workstation and
            // operator passed to it stay NULL when no workstation matched. A delete on POS_Posilki
            // inside its own INSTEAD OF trigger does not fire that trigger again.
            return sObject; 
        }

    }
    #endregion AutoTrigger_POS_Posilki_Delete

    #region AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update_Komunikacja

    public partial class AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update_Komunikacja
    {
        /// <summary>
        /// Builds the stored object for the update trigger on POP_PowodyPrzyjazduDoHotelu. Its body
        /// is the same as the insert trigger below, so a change to one should be copied to the
        /// other.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Each call builds and returns a new object, and nothing is kept between calls.
            TortaDor.DBStoredObject sObject = new TortaDor.DBStoredObject();
            // This name repeats the one in the CREATE TRIGGER text. The Update suffix keeps it
            // apart from the insert trigger on the same table, since two triggers in one schema
            // cannot share a name.
            sObject._Name = "AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update_Komunikacja";
            // TR is the same trigger type used for the POS_Posilki delete trigger, so all five
            // objects are handled the same way.
            sObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // AFTER UPDATE on POP_PowodyPrzyjazduDoHotelu. Pending KMR_KomunikacjaRekordy entries
            // are matched by the table code 'POP' plus POP_ID, and every updated row drops its
            // pending entry. The code must match the one the communication records use for this
            // table, or nothing is cleared.
            sObject._Text = @"
CREATE TRIGGER AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update_Komunikacja 
    ON POP_PowodyPrzyjazduDoHotelu AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'POP' AND KMR_TabelaID = POP_ID

END
";
            // Every row in Inserted loses its pending entry, whether or not any column value
            // actually changed. An UPDATE that matches zero rows still fires the trigger once, but
            // Inserted is then empty and no entry is deleted.
            return sObject; 
        }

    }
    #endregion AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update_Komunikacja

    #region AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert_Komunikacja

    public partial class AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert_Komunikacja
    {
        /// <summary>
        /// Builds the stored object for the insert trigger on POP_PowodyPrzyjazduDoHotelu.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Built the same way as the update object. The two differ only in the trigger name and
            // in AFTER INSERT.
            TortaDor.DBStoredObject sObject = new TortaDor.DBStoredObject();
            // This must stay different from the update trigger's name, because both triggers are
            // created on POP_PowodyPrzyjazduDoHotelu.
            sObject._Name = "AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert_Komunikacja";
            // Both triggers on this table use the same type, so whoever installs one installs the
            // other the same way.
            sObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The same clearing of 'POP' entries as the update trigger, but for newly inserted
            // rows. It reads the Inserted pseudo-table, which holds the new rows for both insert
            // and update.
            sObject._Text = @"CREATE TRIGGER AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert_Komunikacja 
    ON POP_PowodyPrzyjazduDoHotelu AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'POP' AND KMR_TabelaID = POP_ID

END
";
            // Example: inserting POP rows with POP_ID 5, 6 and 7 removes the
            // KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'POP' and whose KMR_TabelaID is
            // 5, 6 or 7. Entries for other table codes that carry the same IDs are left alone.
            return sObject; 
        }

    }
    #endregion AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert_Komunikacja

    #region AutoTrigger_PON_PosilkiNazwy_Update_Komunikacja

    public partial class AutoTrigger_PON_PosilkiNazwy_Update_Komunikacja
    {
        /// <summary>
        /// Builds the stored object for the update trigger on PON_PosilkiNazwy. Its body mirrors
        /// the insert trigger below.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new object on every call, built like the POP objects above. Only the table, the
            // key column and the table code change.
            TortaDor.DBStoredObject sObject = new TortaDor.DBStoredObject();
            // This name must stay unique among triggers, since PON_PosilkiNazwy also gets an
            // insert trigger below.
            sObject._Name = "AutoTrigger_PON_PosilkiNazwy_Update_Komunikacja";
            // TR marks the text as a trigger definition.
            sObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // AFTER UPDATE on PON_PosilkiNazwy. It clears pending communication entries keyed by
            // 'PON' and PON_ID. Meal-name rows removed by the POS_Posilki delete cascade do not
            // fire this trigger, since it covers only update.
            sObject._Text = @"
CREATE TRIGGER AutoTrigger_PON_PosilkiNazwy_Update_Komunikacja 
    ON PON_PosilkiNazwy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PON' AND KMR_TabelaID = PON_ID

END
";
            // Example: updating one PON row with PON_ID 12 removes any KMR_KomunikacjaRekordy row
            // with KMR_TabelaNazwa 'PON' and KMR_TabelaID 12. The 'POS' entries of the parent meal
            // are not touched, because the join uses only the PON code.
            return sObject; 
        }

    }
    #endregion AutoTrigger_PON_PosilkiNazwy_Update_Komunikacja

    #region AutoTrigger_PON_PosilkiNazwy_Insert_Komunikacja

    public partial class AutoTrigger_PON_PosilkiNazwy_Insert_Komunikacja
    {
        /// <summary>
        /// Builds the stored object for the insert trigger on PON_PosilkiNazwy.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Built like the update object for PON_PosilkiNazwy, differing only in name and in
            // AFTER INSERT.
            TortaDor.DBStoredObject sObject = new TortaDor.DBStoredObject();
            // The Insert suffix keeps this name apart from the update trigger on the same table.
            sObject._Name = "AutoTrigger_PON_PosilkiNazwy_Insert_Komunikacja";
            // The same trigger type as the other four objects.
            sObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The insert counterpart for PON_PosilkiNazwy. With zero inserted rows the join
            // matches nothing and no entry is deleted.
            sObject._Text = @"CREATE TRIGGER AutoTrigger_PON_PosilkiNazwy_Insert_Komunikacja 
    ON PON_PosilkiNazwy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PON' AND KMR_TabelaID = PON_ID

END
";
            // Inserted holds the new PON rows, so each of them drops a matching 'PON' entry. A
            // multi-row insert clears the entries of all those rows in one DELETE.
            return sObject; 
        }

    }
    #endregion AutoTrigger_PON_PosilkiNazwy_Insert_Komunikacja
}
