/*
 * Produces a SQL Server INSTEAD OF DELETE trigger for JEZ_Jezyki as a DBStoredObject, and the text
 * of that object is the whole behaviour. For ordinary callers, the trigger reads the current
 * workstation, matched by HOST_NAME(), and the table's TAM_TabeleMetadane settings into local
 * variables. It then runs a head-office check, the default-row check and eleven reference checks.
 * The @runOPRID and @runSTAID values captured by the workstation lookup are reused later as the
 * operator and station of the audit entries. After the checks pass, control moves to the ZGN
 * cleanup, then the per-row log, the actual DELETE of the rows listed in DELETED, and the change
 * record.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for JEZ_Jezyki. The DELETE runs only if no guard raises
    /// an error. A referenced language blocks the whole statement, with one exception:
    /// ZGN_ZywienieGrupyNazwy rows are removed along with the language.
    /// </summary>
    public class AutoTrigger_JEZ_Jezyki_Delete
    {
        /// <summary>
        /// Returns the trigger definition to be created as a stored object. The SQL text is the
        /// whole behaviour, so edits to the string change the deployed trigger.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a fresh object. The class holds no fields, so nothing is cached or
            // shared between calls.
            DBStoredObject dbObj = new DBStoredObject();

            // This value matches both the class name and the trigger name written in the CREATE
            // TRIGGER text below. When that text is executed, the SQL text, not this field,
            // decides the name the trigger gets in the database.
            dbObj._Name = "AutoTrigger_JEZ_Jezyki_Delete";
            // In the head-office check, @runDataAktywnosci falls back to getdate() when the
            // station has no activity date. The comparison with DATEADD(month,11, GETDATE())
            // therefore holds for any activity date earlier than eleven months ahead. For a
            // station last active today, the refusal depends only on VSSP_CzyCentrala being 0 and
            // on the metadata giving two-way sending 0, undeletable 0 and send-data 1.
            // @runCzyBylaZmianaIstotnychPol is fixed at 1. @runOPRID and @runSTAID start as NULL
            // and are set only by the workstation lookup, so when no station matches, the audit
            // entries carry NULL operator and station values.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Calls whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every
            // guard and the audit log. They still cascade to ZGN_ZywienieGrupyNazwy, delete the
            // rows and record the change. The guards check JEZ_ID 1, then each referencing table
            // in turn. The first match raises severity 16, rolls back the whole transaction and
            // returns. This means one referenced row in a multi-row delete cancels all of them. In
            // the ZGN block, IF without BEGIN covers only the next statement, so the ZGN delete
            // must stay a single statement. The audit cursor writes one log entry per deleted row
            // before the real DELETE. If JEZ_Nazwa is NULL, the concatenated message becomes NULL.
            // spTZM_ZapiszZmiane runs last, once per statement, even when DELETED is empty.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_JEZ_Jezyki_Delete
ON JEZ_Jezyki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JEZ_Jezyki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JEZ_Jezyki'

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
    WHERE TAM_TabelaNazwa = 'JEZ_Jezyki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.JEZ_ID FROM DELETED d WHERE JEZ_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ARN_ArtukulyNazwy_JEZ_Jezyki ARN_ArtykulyNazwy.ARN_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.ARN_JEZID FROM ARN_ArtykulyNazwy x JOIN DELETED d ON x.ARN_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.ARN_JEZID FROM ARN_ArtykulyNazwy x JOIN DELETED d ON x.ARN_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ARN_ArtykulyNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KAN_KategorieNazwy_JEZ_Jezyki KAN_KategorieNazwy.KAN_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.KAN_JEZID FROM KAN_KategorieNazwy x JOIN DELETED d ON x.KAN_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.KAN_JEZID FROM KAN_KategorieNazwy x JOIN DELETED d ON x.KAN_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KAN_KategorieNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OPR_Operatorzy_JEZ_Jezyki OPR_Operatorzy.OPR_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.OPR_JEZID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.OPR_JEZID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OPR_Operatorzy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PNN_PromocjeNazwy_JEZ_Jezyki PNN_PromocjeNazwy.PNN_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.PNN_JEZID FROM PNN_PromocjeNazwy x JOIN DELETED d ON x.PNN_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.PNN_JEZID FROM PNN_PromocjeNazwy x JOIN DELETED d ON x.PNN_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PNN_PromocjeNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PON_PosilkiNazwy_JEZ_Jezyki PON_PosilkiNazwy.PON_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.PON_JEZID FROM PON_PosilkiNazwy x JOIN DELETED d ON x.PON_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.PON_JEZID FROM PON_PosilkiNazwy x JOIN DELETED d ON x.PON_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PON_PosilkiNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROM_RodzajeZasobowMiedzynarodoweOpisy_JEZ_Jezyki ROM_RodzajeZasobowMiedzynarodoweOpisy.ROM_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.ROM_JEZID FROM ROM_RodzajeZasobowMiedzynarodoweOpisy x JOIN DELETED d ON x.ROM_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.ROM_JEZID FROM ROM_RodzajeZasobowMiedzynarodoweOpisy x JOIN DELETED d ON x.ROM_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROM_RodzajeZasobowMiedzynarodoweOpisy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RON_RezerwacjeOczekujaceNaglowki_JEZ_Jezyki RON_RezerwacjeOczekujaceNaglowki.RON_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.RON_JEZID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.RON_JEZID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RON_RezerwacjeOczekujaceNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_JEZ_Jezyki RZN_RezerwacjeNaglowki.RZN_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.RZN_JEZID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.RZN_JEZID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZDN_ZywienieDietyNazwy_JEZ_Jezyki ZDN_ZywienieDietyNazwy.ZDN_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.ZDN_JEZID FROM ZDN_ZywienieDietyNazwy x JOIN DELETED d ON x.ZDN_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.ZDN_JEZID FROM ZDN_ZywienieDietyNazwy x JOIN DELETED d ON x.ZDN_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZDN_ZywienieDietyNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZHO_ZasobyHandloweOpisy_JEZ_Jezyki ZHO_ZasobyHandloweOpisy.ZHO_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.ZHO_JEZID FROM ZHO_ZasobyHandloweOpisy x JOIN DELETED d ON x.ZHO_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.ZHO_JEZID FROM ZHO_ZasobyHandloweOpisy x JOIN DELETED d ON x.ZHO_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHO_ZasobyHandloweOpisy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZMN_ZestawyModyfikacjeNazwy_JEZ_Jezyki ZMN_ZestawyModyfikacjeNazwy.ZMN_JEZID -> JEZ_ID
    IF EXISTS (SELECT x.ZMN_JEZID FROM ZMN_ZestawyModyfikacjeNazwy x JOIN DELETED d ON x.ZMN_JEZID = d.JEZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID IN 
            (SELECT x.ZMN_JEZID FROM ZMN_ZestawyModyfikacjeNazwy x JOIN DELETED d ON x.ZMN_JEZID = d.JEZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZMN_ZestawyModyfikacjeNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_ZGN_ZywienieGrupyNazwy_JEZ_Jezyki ZGN_ZywienieGrupyNazwy.ZGN_JEZID -> JEZ_ID
IF EXISTS (SELECT x.ZGN_JEZID FROM ZGN_ZywienieGrupyNazwy x JOIN DELETED d ON x.ZGN_JEZID = d.JEZ_ID)
    DELETE FROM ZGN_ZywienieGrupyNazwy WHERE ZGN_JEZID IN (SELECT d.JEZ_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT JEZ_ID, JEZ_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'JEZ_Jezyki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM JEZ_Jezyki WHERE JEZ_ID IN (SELECT d.JEZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'JEZ_Jezyki'

END
";
            // The caller receives the object with only name, type and text set.
            return dbObj;
        }
    }
}
