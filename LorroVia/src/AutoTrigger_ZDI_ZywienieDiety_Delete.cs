/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZDI_ZywienieDiety that decides whether
 * a delete may go ahead and then carries it out itself. For callers whose APP_NAME() is not one of
 * three listed names, it reads workstation and table metadata, may refuse the delete outright, and
 * refuses it when any of twelve tables still refers to a deleted ZDI_ID. For callers that get past
 * this, it removes the dependent SCK_SchematyDekretacjiKontaKsiegowe and ZXZ_ZdiXZgz rows and, for
 * the non-listed callers, logs each deleted row through spLOG_ZapiszAuto. Last come the ZDI delete
 * and the spTZM_ZapiszZmiane call.
 */
using TortaDor;

    namespace LorroVia
    {

        /// <summary>
        /// Has no fields; the static factory is its only member, so nothing is shared between
        /// calls.
        /// </summary>
        public class AutoTrigger_ZDI_ZywienieDiety_Delete
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                // Same string as the trigger name in the CREATE TRIGGER of _Text; since _Text has
                // no DROP or existence check, running it where that trigger already exists fails.
                DBStoredObject._Name = "AutoTrigger_ZDI_ZywienieDiety_Delete";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // The twelve reference checks sit inside the APP_NAME() block, so the three listed
                // callers skip them. They run in the written order and stop at the first table
                // with a row whose ZDIID column equals a deleted ZDI_ID. Example: deleting ZDI_ID
                // 4 while a DSN_DokumentySprzedazyNaglowki row has DSN_ZDIID 4 passes the DSI
                // check; the DSN check deletes KMR rows ('ZDI', 4), raises the error naming that
                // table and issues ROLLBACK TRAN, which ends the caller's whole transaction, and
                // RETURN skips every later step, including the final DELETE.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZDI_ZywienieDiety_Delete
ON ZDI_ZywienieDiety
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZDI_ZywienieDiety'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZDI_ZywienieDiety'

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
    WHERE TAM_TabelaNazwa = 'ZDI_ZywienieDiety' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_DSI_DokumentySprzedazyIloscLudzi_ZDI_ZywienieDiety DSI_DokumentySprzedazyIloscLudzi.DSI_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.DSI_ZDIID FROM DSI_DokumentySprzedazyIloscLudzi x JOIN DELETED d ON x.DSI_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.DSI_ZDIID FROM DSI_DokumentySprzedazyIloscLudzi x JOIN DELETED d ON x.DSI_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSI_DokumentySprzedazyIloscLudzi' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSN_DokumentySprzedazyNaglowki_ZDI_ZywienieDIety DSN_DokumentySprzedazyNaglowki.DSN_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.DSN_ZDIID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.DSN_ZDIID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSN_DokumentySprzedazyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_JSL_JadlospisySzablonyLinijki_JSL_JadlospisySzablonyLinijki JSL_JadlospisySzablonyLinijki.JSL_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.JSL_ZDIID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.JSL_ZDIID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą JSL_JadlospisySzablonyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KSA_KontrahenciSaldaAbonamenty_ZDI_ZywienieDiety KSA_KontrahenciSaldaAbonamenty.KSA_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.KSA_ZDIID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.KSA_ZDIID FROM KSA_KontrahenciSaldaAbonamenty x JOIN DELETED d ON x.KSA_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KSA_KontrahenciSaldaAbonamenty' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PXA_PosXArt_ZDI_ZywienieDiety PXA_PosXArt.PXA_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.PXA_ZDIID FROM PXA_PosXArt x JOIN DELETED d ON x.PXA_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.PXA_ZDIID FROM PXA_PosXArt x JOIN DELETED d ON x.PXA_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PXA_PosXArt' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RGZ_RezerwacjeGoscieZywienie_ZDI_ZywienieDiety RGZ_RezerwacjeGoscieZywienie.RGZ_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.RGZ_ZDIID FROM RGZ_RezerwacjeGoscieZywienie x JOIN DELETED d ON x.RGZ_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.RGZ_ZDIID FROM RGZ_RezerwacjeGoscieZywienie x JOIN DELETED d ON x.RGZ_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RGZ_RezerwacjeGoscieZywienie' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROP_RodzajePobytu_ROP_RodzajePobytu ROP_RodzajePobytu.ROP_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.ROP_ZDIID FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.ROP_ZDIID FROM ROP_RodzajePobytu x JOIN DELETED d ON x.ROP_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROP_RodzajePobytu' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SZN_SchematyZywieniaNaglowki_ZDI_ZywienieDiety SZN_SchematyZywieniaNaglowki.SZN_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.SZN_ZDIID FROM SZN_SchematyZywieniaNaglowki x JOIN DELETED d ON x.SZN_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.SZN_ZDIID FROM SZN_SchematyZywieniaNaglowki x JOIN DELETED d ON x.SZN_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SZN_SchematyZywieniaNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZDH_ZywienieDodatkoweHotel_ZDI_ZywienieDiety ZDH_ZywienieDodatkoweHotel.ZDH_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.ZDH_ZDIID FROM ZDH_ZywienieDodatkoweHotel x JOIN DELETED d ON x.ZDH_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.ZDH_ZDIID FROM ZDH_ZywienieDodatkoweHotel x JOIN DELETED d ON x.ZDH_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZDH_ZywienieDodatkoweHotel' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZDN_ZywienieDietyNazwy_ZDI_ZywienieDiety ZDN_ZywienieDietyNazwy.ZDN_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.ZDN_ZDIID FROM ZDN_ZywienieDietyNazwy x JOIN DELETED d ON x.ZDN_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.ZDN_ZDIID FROM ZDN_ZywienieDietyNazwy x JOIN DELETED d ON x.ZDN_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZDN_ZywienieDietyNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZGZ_ZywienieGrupyZywieniowe_ZDI_ZywienieDIety ZGZ_ZywienieGrupyZywieniowe.ZGZ_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.ZGZ_ZDIID FROM ZGZ_ZywienieGrupyZywieniowe x JOIN DELETED d ON x.ZGZ_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.ZGZ_ZDIID FROM ZGZ_ZywienieGrupyZywieniowe x JOIN DELETED d ON x.ZGZ_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZGZ_ZywienieGrupyZywieniowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXA_ZdiXArc_ZDI_ZywienieDiety ZXA_ZdiXArc.ZXA_ZDIID -> ZDI_ID
    IF EXISTS (SELECT x.ZXA_ZDIID FROM ZXA_ZdiXArc x JOIN DELETED d ON x.ZXA_ZDIID = d.ZDI_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID IN 
            (SELECT x.ZXA_ZDIID FROM ZXA_ZdiXArc x JOIN DELETED d ON x.ZXA_ZDIID = d.ZDI_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXA_ZdiXArc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_SCK_SchematyDekretacjiKontaKsiegowe_ZDI_ZywienieDiety SCK_SchematyDekretacjiKontaKsiegowe.SCK_ZDIID -> ZDI_ID
IF EXISTS (SELECT x.SCK_ZDIID FROM SCK_SchematyDekretacjiKontaKsiegowe x JOIN DELETED d ON x.SCK_ZDIID = d.ZDI_ID)
    DELETE FROM SCK_SchematyDekretacjiKontaKsiegowe WHERE SCK_ZDIID IN (SELECT d.ZDI_ID FROM DELETED d)

-- FK_CD_ZXZ_ZdiXZgz_ZDI_ZywienieDiety ZXZ_ZdiXZgz.ZXZ_ZDIID -> ZDI_ID
IF EXISTS (SELECT x.ZXZ_ZDIID FROM ZXZ_ZdiXZgz x JOIN DELETED d ON x.ZXZ_ZDIID = d.ZDI_ID)
    DELETE FROM ZXZ_ZdiXZgz WHERE ZXZ_ZDIID IN (SELECT d.ZDI_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZDI_ID, ZDI_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZDI_ZywienieDiety',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZDI_ZywienieDiety WHERE ZDI_ID IN (SELECT d.ZDI_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZDI_ZywienieDiety'

END
";
                // After the checks, SCK_SchematyDekretacjiKontaKsiegowe and ZXZ_ZdiXZgz rows
                // pointing at the deleted IDs are removed for every caller, before the ZDI rows
                // themselves. For non-listed callers a LOCAL FAST_FORWARD cursor then walks
                // DELETED until @@FETCH_STATUS is non-zero, passing each ZDI_ID as @LOG_Klucz with
                // a text naming ZDI_Nazwa and the table, plus the operator and workstation IDs
                // read in the gate. The final DELETE is required because INSTEAD OF replaces the
                // original statement, so without it no ZDI row would go; spTZM_ZapiszZmiane runs
                // only after it.
                return DBStoredObject;
            }
        }
    
}
