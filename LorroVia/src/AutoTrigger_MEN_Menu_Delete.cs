/*
 * Returns the DBStoredObject for the MEN_Menu INSTEAD OF DELETE trigger. Its script adds
 * menu-specific guards to the central-workstation check: menu ID 1 cannot be deleted, and neither
 * can any menu still referenced from MXM_MenXMlf, OPR_Operatorzy or SSP_StanowiskaSprzedazy. The
 * checks run in that order. The first one that fails raises a severity 16 error, rolls back and
 * returns, so neither the later checks nor the delete run. Deletes that pass are logged row by row
 * through spLOG_ZapiszAuto and then carried out.
 */
namespace LorroVia
{
    using TortaDor;
    /// <summary>
    /// Supplies the INSTEAD OF DELETE trigger for MEN_Menu. Calls from APP_NAME() 'ZALTARENSerwis',
    /// 'ZALTARENSerwisApp' or 'SQLRemoting' skip every check and log entry and go straight to the
    /// delete and the spTZM_ZapiszZmiane call.
    /// </summary>
    public class AutoTrigger_MEN_Menu_Delete
    {
        /// <summary>
        /// CreateStoredObject only fills the name, type marker and script and runs no SQL. _Name
        /// must stay equal to the name after CREATE TRIGGER.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The ID 1 test rejects the whole statement if any deleted row has MEN_ID = 1, so
            // deleting menus 1 and 7 together removes neither.
            var ret = new DBStoredObject();
            ret._Name = @"AutoTrigger_MEN_Menu_Delete";
            ret._Typ = DBStoredObjectTypes.TR;
            // Each reference check first deletes KMR_KomunikacjaRekordy rows named 'MEN' for the
            // referenced IDs, but the ROLLBACK TRAN right after it undoes that delete along with
            // the rest of the transaction. For example, deleting menus 2 and 5 while an operator
            // has OPR_MENID = 5 fails at the OPR_Operatorzy check and keeps both menus. The log
            // loop reads MEN_ID and MEN_Nazwa from DELETED through a local fast-forward cursor and
            // stops once @@FETCH_STATUS is nonzero. Each entry uses LOG_LOTID 3 and LOG_LOPID 1
            // with the workstation's operator and station IDs, which stay null when no workstation
            // matched.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_MEN_Menu_Delete
ON MEN_Menu
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MEN_Menu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MEN_Menu'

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
    WHERE TAM_TabelaNazwa = 'MEN_Menu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.MEN_ID FROM DELETED d WHERE MEN_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_MXM_MenXMlf_MEN_Menu MXM_MenXMlf.MXM_MENID -> MEN_ID
    IF EXISTS (SELECT x.MXM_MENID FROM MXM_MenXMlf x JOIN DELETED d ON x.MXM_MENID = d.MEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'MEN' AND KMR_TabelaID IN 
            (SELECT x.MXM_MENID FROM MXM_MenXMlf x JOIN DELETED d ON x.MXM_MENID = d.MEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą MXM_MenXMlf' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OPR_Operatorzy_MEN_Menu OPR_Operatorzy.OPR_MENID -> MEN_ID
    IF EXISTS (SELECT x.OPR_MENID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_MENID = d.MEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'MEN' AND KMR_TabelaID IN 
            (SELECT x.OPR_MENID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_MENID = d.MEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OPR_Operatorzy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_MEN_Menu SSP_StanowiskaSprzedazy.SSP_MENID -> MEN_ID
    IF EXISTS (SELECT x.SSP_MENID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_MENID = d.MEN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'MEN' AND KMR_TabelaID IN 
            (SELECT x.SSP_MENID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_MENID = d.MEN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT MEN_ID, MEN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'MEN_Menu',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM MEN_Menu WHERE MEN_ID IN (SELECT d.MEN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'MEN_Menu'

END
";
            return ret;
        }
    }
}
