/*
 * Returns a DBStoredObject whose text is a T-SQL INSTEAD OF DELETE trigger script, so a DELETE on
 * ISP rows runs that script instead of acting on the table directly. CreateStoredObject creates
 * the object, fills in its name, type and text, and returns it; the class holds no state. Inside
 * the script, control passes from the caller-name gate through the workstation and metadata
 * lookups and the rejection checks, then to the IXZ_IspXZas cleanup, per-row logging, the real
 * DELETE and finally the spTZM_ZapiszZmiane change record.
 */
using TortaDor;

namespace LorroVia {
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ISP_InternetoweSystemyRezerwacjiPolaczenia. For
    /// connections other than S4HSerwis, S4HSerwisApp and SQLRemoting it refuses the delete when
    /// this workstation's sales point is not head office, when ISP_ID 1 is among the deleted rows,
    /// or when any of six child tables still reference a deleted row. IXZ_IspXZas rows are removed
    /// for every caller, and each deleted row's ISP_Nazwa is logged before the real delete runs and
    /// the table is marked as changed.
    /// </summary>
    public class AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Delete {
        public static DBStoredObject CreateStoredObject() {
            // In the script, @runCzyCentrala and @runCzyWysylkaDwukierunkowa both start at 1. If
            // no STA_Stanowiska row matches HOST_NAME(), or no TAM_TabeleMetadane row names this
            // table, the head-office refusal cannot fire. When several workstation rows match, TOP
            // 1 with ORDER BY STA_DataOstatniejAktywnosci desc takes the most recently active one.
            DBStoredObject dbObj = new DBStoredObject();
            // The name equals the one in the CREATE TRIGGER statement. Worked case for the
            // head-office test: VSSP_CzyCentrala 0, a metadata row with
            // TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1,
            // and a last activity of yesterday. Yesterday is earlier than today plus 11 months, so
            // the delete is refused. A NULL activity date is replaced by GETDATE(), which also
            // passes that test.
            dbObj._Name = "AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Delete";
            // TR marks the object as a trigger. In the script, @runCzyBylaZmianaIstotnychPol
            // starts at 1 and is never changed, so for deletes the head-office test depends only
            // on the workstation and metadata flags. Each check ends with RAISERROR at severity
            // 16, ROLLBACK TRAN and RETURN, so the first failing check stops the trigger before
            // the final DELETE. DELETED can hold many rows, and one matching row rejects the whole
            // batch.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Order inside the script matters. The head-office check and the row-1 check run
            // before the child checks, and IXZ_IspXZas children are cleared before the final
            // DELETE. If the final DELETE ran first, a foreign key from IXZ_IspXZas would block
            // it. The log loop concatenates ISP_Nazwa, so a NULL name produces a NULL log text for
            // that row.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Delete
ON ISP_InternetoweSystemyRezerwacjiPolaczenia
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ISP_InternetoweSystemyRezerwacjiPolaczenia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ISP_InternetoweSystemyRezerwacjiPolaczenia'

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
    WHERE TAM_TabelaNazwa = 'ISP_InternetoweSystemyRezerwacjiPolaczenia' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.ISP_ID FROM DELETED d WHERE ISP_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ISA_InternetoweSystemyAlotment_ISP_InternetoweSystemyRezerwacjiPolaczenia ISA_InternetoweSystemyAlotment.ISA_ISPID -> ISP_ID
    IF EXISTS (SELECT x.ISA_ISPID FROM ISA_InternetoweSystemyAlotment x JOIN DELETED d ON x.ISA_ISPID = d.ISP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID IN 
            (SELECT x.ISA_ISPID FROM ISA_InternetoweSystemyAlotment x JOIN DELETED d ON x.ISA_ISPID = d.ISP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ISA_InternetoweSystemyAlotment' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ISH_internetoweSystemyRezerwacjiHistoria_ISP_InternetoweSystemyRezerwacjiPolaczenia ISH_internetoweSystemyRezerwacjiHistoria.ISH_ISPID -> ISP_ID
    IF EXISTS (SELECT x.ISH_ISPID FROM ISH_internetoweSystemyRezerwacjiHistoria x JOIN DELETED d ON x.ISH_ISPID = d.ISP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID IN 
            (SELECT x.ISH_ISPID FROM ISH_internetoweSystemyRezerwacjiHistoria x JOIN DELETED d ON x.ISH_ISPID = d.ISP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ISH_internetoweSystemyRezerwacjiHistoria' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_IXR_IspXRoz_ISP_InternetoweSystemyRezerwacjiPolaczenia IXR_IspXRoz.IXR_ISPID -> ISP_ID
    IF EXISTS (SELECT x.IXR_ISPID FROM IXR_IspXRoz x JOIN DELETED d ON x.IXR_ISPID = d.ISP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID IN 
            (SELECT x.IXR_ISPID FROM IXR_IspXRoz x JOIN DELETED d ON x.IXR_ISPID = d.ISP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą IXR_IspXRoz' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_IXS_IspXSta_ISP_InternetoweSystemyRezerwacjiPolaczenia IXS_IspXSta.IXS_ISPID -> ISP_ID
    IF EXISTS (SELECT x.IXS_ISPID FROM IXS_IspXSta x JOIN DELETED d ON x.IXS_ISPID = d.ISP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID IN 
            (SELECT x.IXS_ISPID FROM IXS_IspXSta x JOIN DELETED d ON x.IXS_ISPID = d.ISP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą IXS_IspXSta' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_IXU_IspXUdh_ISP_InternetoweSystemyRezerwacjiPolaczenia IXU_IspXUdh.IXU_ISPID -> ISP_ID
    IF EXISTS (SELECT x.IXU_ISPID FROM IXU_IspXUdh x JOIN DELETED d ON x.IXU_ISPID = d.ISP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID IN 
            (SELECT x.IXU_ISPID FROM IXU_IspXUdh x JOIN DELETED d ON x.IXU_ISPID = d.ISP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą IXU_IspXUdh' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_ISP_InternetoweSystemyRezerwacjiPolaczenia RZN_RezerwacjeNaglowki.RZN_ISPID -> ISP_ID
    IF EXISTS (SELECT x.RZN_ISPID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_ISPID = d.ISP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID IN 
            (SELECT x.RZN_ISPID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_ISPID = d.ISP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_IXZ_IspXZas_ISP_InternetoweSystemyRezerwacjiPolaczenia IXZ_IspXZas.IXZ_ISPID -> ISP_ID
IF EXISTS (SELECT x.IXZ_ISPID FROM IXZ_IspXZas x JOIN DELETED d ON x.IXZ_ISPID = d.ISP_ID)
    DELETE FROM IXZ_IspXZas WHERE IXZ_ISPID IN (SELECT d.ISP_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ISP_ID, ISP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ISP_InternetoweSystemyRezerwacjiPolaczenia',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ISP_InternetoweSystemyRezerwacjiPolaczenia WHERE ISP_ID IN (SELECT d.ISP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ISP_InternetoweSystemyRezerwacjiPolaczenia'

END
";

            // The returned object carries only the name, the type and the script. The trigger
            // exists in the database only once something else executes the _Text script.
            return dbObj;
        }


    }
}
