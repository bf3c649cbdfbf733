/*
 * Produces the definition of an SQL Server trigger that takes over every delete on
 * FRB_FormyRabatowania. One static method fills a TortaDor.DBStoredObject with the trigger's name,
 * its TR type and the full CREATE TRIGGER script, then returns it. Inside the script, control runs
 * from top to bottom. First come the workstation and table-metadata lookups, then checks that
 * raise an error and roll back. After that, nullable references and link rows are cleared, each
 * row is logged, the actual DELETE runs and a final change record is written. If one deleted row
 * fails a check, the whole statement is aborted, including every other row it covered.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for FRB_FormyRabatowania. Because it replaces the
    /// delete, no row leaves the table unless the script reaches its own DELETE at the end, after
    /// every check has passed and every dependent reference has been cleared.
    /// </summary>
    public class AutoTrigger_FRB_FormyRabatowania_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new DBStoredObject is built per call, so changing the fields of one returned
            // instance does not alter the definition another call returns. The three fields set
            // below are all that this method fills in.
            var trigger = new TortaDor.DBStoredObject();
            // This name must match the one after CREATE TRIGGER in _Text. The script's
            // @NazwaTabeliMianownik and @NazwaTabeliDopelniacz both hold the table name itself, so
            // the central-office error, the reference errors and the log lines all name
            // FRB_FormyRabatowania directly. The trigger's own name appears in none of them.
            trigger._Name = "AutoTrigger_FRB_FormyRabatowania_Delete";
            // TR marks the object as a trigger, which agrees with the CREATE TRIGGER statement in
            // _Text. Only the script states INSTEAD OF DELETE, so the type value alone does not
            // tell whether the trigger replaces the delete or follows it.
            trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The verbatim string keeps the script's line breaks, and '' inside it is an SQL empty
            // string. Unless APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the script
            // reads the newest STA row for HOST_NAME() and the TAM flags for this table. Lookups
            // that match no row keep the defaults, and a CzyCentrala of 1 never blocks. Then
            // FRB_ID 1 and each listed reference stop the entire statement: deleting IDs 5 and 7
            // when only 7 is used by BON_Bony removes neither. For those three application names
            // the checks and logging are skipped, while the NULL updates, link deletes, final
            // DELETE and spTZM_ZapiszZmiane run for every caller.
            trigger._Text = @"
CREATE TRIGGER AutoTrigger_FRB_FormyRabatowania_Delete
ON FRB_FormyRabatowania
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FRB_FormyRabatowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FRB_FormyRabatowania'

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
    WHERE TAM_TabelaNazwa = 'FRB_FormyRabatowania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.FRB_ID FROM DELETED d WHERE FRB_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BON_Bony_FRB_FormyRabatowania BON_Bony.BON_FRBID -> FRB_ID
    IF EXISTS (SELECT x.BON_FRBID FROM BON_Bony x JOIN DELETED d ON x.BON_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.BON_FRBID FROM BON_Bony x JOIN DELETED d ON x.BON_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BON_Bony' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BTB_BonyTypyBonow_FRB_FormyRabatowania BTB_BonyTypyBonow.BTB_FRBID -> FRB_ID
    IF EXISTS (SELECT x.BTB_FRBID FROM BTB_BonyTypyBonow x JOIN DELETED d ON x.BTB_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.BTB_FRBID FROM BTB_BonyTypyBonow x JOIN DELETED d ON x.BTB_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BTB_BonyTypyBonow' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSL_DokumentySprzedazyLinijki_FRB_FormyRabatowania DSL_DokumentySprzedazyLinijki.DSL_FRBID -> FRB_ID
    IF EXISTS (SELECT x.DSL_FRBID FROM DSL_DokumentySprzedazyLinijki x JOIN DELETED d ON x.DSL_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.DSL_FRBID FROM DSL_DokumentySprzedazyLinijki x JOIN DELETED d ON x.DSL_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSL_DokumentySprzedazyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSN_DokumentySprzedazyNaglowki_FRB_FormyRabatowania DSN_DokumentySprzedazyNaglowki.DSN_FRBID -> FRB_ID
    IF EXISTS (SELECT x.DSN_FRBID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.DSN_FRBID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSN_DokumentySprzedazyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_FRB_FormyRabatowania DSR_DokumentySprzedazyRachunki.DSR_FRBIDFormyPlatnosci -> FRB_ID
    IF EXISTS (SELECT x.DSR_FRBIDFormyPlatnosci FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_FRBIDFormyPlatnosci = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.DSR_FRBIDFormyPlatnosci FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_FRBIDFormyPlatnosci = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_FRB_FormyRabatowania1 DSR_DokumentySprzedazyRachunki.DSR_FRBID -> FRB_ID
    IF EXISTS (SELECT x.DSR_FRBID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.DSR_FRBID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FPL_FormyPlatnosci_FRB_FormyRabatowania FPL_FormyPlatnosci.FPL_FRBID -> FRB_ID
    IF EXISTS (SELECT x.FPL_FRBID FROM FPL_FormyPlatnosci x JOIN DELETED d ON x.FPL_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.FPL_FRBID FROM FPL_FormyPlatnosci x JOIN DELETED d ON x.FPL_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FPL_FormyPlatnosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FVN_FakturyVATNaglowki_FRB_FormyRabatowania FVN_FakturyVATNaglowki.FVN_FRBID -> FRB_ID
    IF EXISTS (SELECT x.FVN_FRBID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.FVN_FRBID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FVN_FakturyVATNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOG_KontrahenciGrupy_FRB_FormyRabatowania KOG_KontrahenciGrupy.KOG_FRBIDWOkresieKarencji -> FRB_ID
    IF EXISTS (SELECT x.KOG_FRBIDWOkresieKarencji FROM KOG_KontrahenciGrupy x JOIN DELETED d ON x.KOG_FRBIDWOkresieKarencji = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.KOG_FRBIDWOkresieKarencji FROM KOG_KontrahenciGrupy x JOIN DELETED d ON x.KOG_FRBIDWOkresieKarencji = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOG_KontrahenciGrupy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOG_KontrahenciGrupy_FRB_FormyRabatowania1 KOG_KontrahenciGrupy.KOG_FRBID -> FRB_ID
    IF EXISTS (SELECT x.KOG_FRBID FROM KOG_KontrahenciGrupy x JOIN DELETED d ON x.KOG_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.KOG_FRBID FROM KOG_KontrahenciGrupy x JOIN DELETED d ON x.KOG_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOG_KontrahenciGrupy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXF_KogXFrb_FRB_FormyRabatowania KXF_KogXFrb.KXF_FRBID -> FRB_ID
    IF EXISTS (SELECT x.KXF_FRBID FROM KXF_KogXFrb x JOIN DELETED d ON x.KXF_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.KXF_FRBID FROM KXF_KogXFrb x JOIN DELETED d ON x.KXF_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXF_KogXFrb' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PUS_PulpitySterowania_FRB_FormyRabatowania PUS_PulpitySterowania.PUS_FRBIDDomyslny -> FRB_ID
    IF EXISTS (SELECT x.PUS_FRBIDDomyslny FROM PUS_PulpitySterowania x JOIN DELETED d ON x.PUS_FRBIDDomyslny = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.PUS_FRBIDDomyslny FROM PUS_PulpitySterowania x JOIN DELETED d ON x.PUS_FRBIDDomyslny = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PUS_PulpitySterowania' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RON_RezerwacjeOczekujaceNaglowki_FRB_FormyRabatowania RON_RezerwacjeOczekujaceNaglowki.RON_FRBID -> FRB_ID
    IF EXISTS (SELECT x.RON_FRBID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.RON_FRBID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RON_RezerwacjeOczekujaceNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_FRB_FormyRabatowania RZN_RezerwacjeNaglowki.RZN_FRBID -> FRB_ID
    IF EXISTS (SELECT x.RZN_FRBID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.RZN_FRBID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UDH_UslugiDodatkoweHotel_FRB_FormyRabatowania UDH_UslugiDodatkoweHotel.UDH_FRBID -> FRB_ID
    IF EXISTS (SELECT x.UDH_FRBID FROM UDH_UslugiDodatkoweHotel x JOIN DELETED d ON x.UDH_FRBID = d.FRB_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID IN 
            (SELECT x.UDH_FRBID FROM UDH_UslugiDodatkoweHotel x JOIN DELETED d ON x.UDH_FRBID = d.FRB_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UDH_UslugiDodatkoweHotel' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_NV_KON_Kontrahenci_FRB_FormyRabatowania KON_Kontrahenci.KON_FRBID -> FRB_ID
IF EXISTS (SELECT x.KON_FRBID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_FRBID = d.FRB_ID)
    UPDATE KON_Kontrahenci SET KON_FRBID = NULL  WHERE KON_FRBID IN (SELECT d.FRB_ID FROM DELETED d)

-- FK_NV_PAR_Parametry_FRB_FormyRabatowania PAR_Parametry.PAR_NapiwkuFRBID -> FRB_ID
IF EXISTS (SELECT x.PAR_NapiwkuFRBID FROM PAR_Parametry x JOIN DELETED d ON x.PAR_NapiwkuFRBID = d.FRB_ID)
    UPDATE PAR_Parametry SET PAR_NapiwkuFRBID = NULL  WHERE PAR_NapiwkuFRBID IN (SELECT d.FRB_ID FROM DELETED d)

-- FK_NV_TOR_TypyOtwarciaRachunku_FRB_FormyRabatowania TOR_TypyOtwarciaRachunku.TOR_FRBID -> FRB_ID
IF EXISTS (SELECT x.TOR_FRBID FROM TOR_TypyOtwarciaRachunku x JOIN DELETED d ON x.TOR_FRBID = d.FRB_ID)
    UPDATE TOR_TypyOtwarciaRachunku SET TOR_FRBID = NULL  WHERE TOR_FRBID IN (SELECT d.FRB_ID FROM DELETED d)

-- FK_CD_FXK_FrbXKat_FRB_FormyRabatowania FXK_FrbXKat.FXK_FRBID -> FRB_ID
IF EXISTS (SELECT x.FXK_FRBID FROM FXK_FrbXKat x JOIN DELETED d ON x.FXK_FRBID = d.FRB_ID)
    DELETE FROM FXK_FrbXKat WHERE FXK_FRBID IN (SELECT d.FRB_ID FROM DELETED d)

-- FK_CD_SXR_SspXFrb_FRB_FormyRabatowania SXR_SspXFrb.SXR_FRBID -> FRB_ID
IF EXISTS (SELECT x.SXR_FRBID FROM SXR_SspXFrb x JOIN DELETED d ON x.SXR_FRBID = d.FRB_ID)
    DELETE FROM SXR_SspXFrb WHERE SXR_FRBID IN (SELECT d.FRB_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT FRB_ID, FRB_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'FRB_FormyRabatowania',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM FRB_FormyRabatowania WHERE FRB_ID IN (SELECT d.FRB_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'FRB_FormyRabatowania'

END
";
            // In the script, each deleted row gets one spLOG_ZapiszAuto entry with LOTID 3, LOPID
            // 1, the FRB_ID as key and a text containing FRB_Nazwa. @runOPRID and @runSTAID come
            // from the workstation lookup and stay NULL if it found no row.
            // DSR_DokumentySprzedazyRachunki and KOG_KontrahenciGrupy each have two checked
            // columns that share one message. Rows in KON, PAR and TOR remain, with their
            // reference set to NULL, while FXK and SXR link rows are removed. The inner DELETE
            // does not fire this INSTEAD OF trigger again, so that statement is what actually
            // removes the rows.
            return trigger;
        }
    }
}
