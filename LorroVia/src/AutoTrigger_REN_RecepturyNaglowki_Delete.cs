/*
 * Produces the stored-object record for an INSTEAD OF DELETE trigger on REN_RecepturyNaglowki, so
 * a DELETE against that table runs this SQL instead of removing rows directly. For callers whose
 * APP_NAME() is not one of the three service names, the trigger first applies a workstation and
 * metadata check and four reference checks, any of which raises an error and rolls back. It then
 * deletes dependent REL_RecepturyLinijki and RXM_RecXMag rows and writes one log entry per deleted
 * row for non-service callers. Finally it deletes the REN rows themselves and calls
 * spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_REN_RecepturyNaglowki_Delete
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // Each of the four reference checks in the text tests whether any row of
            // DML_DokumentyMagazynoweLinijki, JSL_JadlospisySzablonyLinijki, RXA_RenXArc or
            // ZPL_ZamowieniaProdukcjiLinijki points at a deleted REN_ID. The first check that
            // finds one deletes the KMR_KomunikacjaRekordy rows tagged 'REN' for those IDs, raises
            // severity 16 and rolls back. The checks run in that fixed order, so the message names
            // only the first referencing table found.
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_REN_RecepturyNaglowki_Delete";
            // TR marks the object as a trigger; the SQL below is held as text in _Text and is not
            // executed by this method.
            retVal._Typ = DBStoredObjectTypes.TR;
            // The variables start at CzyCentrala 1, WysylkaDwukierunkowa 1, BylaZmianaIstotnychPol
            // 1, TabelaNieusuwalna 0 and WysylacDane 1. They are overwritten by the STA_Stanowiska
            // row whose STA_NazwaKomputera equals HOST_NAME(), taking the latest activity first,
            // and by the TAM_TabeleMetadane row for this table. Example: a station with
            // VSSP_CzyCentrala 0 and a TAM row of 0, 0, 1 meets the flag conditions and the delete
            // is refused with the 'tylko w centrali' message. With no TAM row, the default
            // WysylkaDwukierunkowa of 1 lets it through. With no matching station, CzyCentrala
            // stays 1 and the check passes.
            retVal._Text = @"
CREATE TRIGGER AutoTrigger_REN_RecepturyNaglowki_Delete
ON REN_RecepturyNaglowki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'REN_RecepturyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'REN_RecepturyNaglowki'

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
    WHERE TAM_TabelaNazwa = 'REN_RecepturyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_DML_DokumentyMagazynoweLinijki_REN_RecepturyNaglowki DML_DokumentyMagazynoweLinijki.DML_RENID -> REN_ID
    IF EXISTS (SELECT x.DML_RENID FROM DML_DokumentyMagazynoweLinijki x JOIN DELETED d ON x.DML_RENID = d.REN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'REN' AND KMR_TabelaID IN 
            (SELECT x.DML_RENID FROM DML_DokumentyMagazynoweLinijki x JOIN DELETED d ON x.DML_RENID = d.REN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DML_DokumentyMagazynoweLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_JSL_JadlospisySzablonyLinijki_REN_RecepturyNaglowki JSL_JadlospisySzablonyLinijki.JSL_RENID -> REN_ID
    IF EXISTS (SELECT x.JSL_RENID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_RENID = d.REN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'REN' AND KMR_TabelaID IN 
            (SELECT x.JSL_RENID FROM JSL_JadlospisySzablonyLinijki x JOIN DELETED d ON x.JSL_RENID = d.REN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą JSL_JadlospisySzablonyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXA_RenXArc_REN_RecepturyNaglowki RXA_RenXArc.RXA_RENID -> REN_ID
    IF EXISTS (SELECT x.RXA_RENID FROM RXA_RenXArc x JOIN DELETED d ON x.RXA_RENID = d.REN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'REN' AND KMR_TabelaID IN 
            (SELECT x.RXA_RENID FROM RXA_RenXArc x JOIN DELETED d ON x.RXA_RENID = d.REN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXA_RenXArc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki ZPL_ZamowieniaProdukcjiLinijki.ZPL_RENID -> REN_ID
    IF EXISTS (SELECT x.ZPL_RENID FROM ZPL_ZamowieniaProdukcjiLinijki x JOIN DELETED d ON x.ZPL_RENID = d.REN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'REN' AND KMR_TabelaID IN 
            (SELECT x.ZPL_RENID FROM ZPL_ZamowieniaProdukcjiLinijki x JOIN DELETED d ON x.ZPL_RENID = d.REN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZPL_ZamowieniaProdukcjiLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_REL_RecepturyLinijki_REN_RecepturyNaglowki REL_RecepturyLinijki.REL_RENID -> REN_ID
IF EXISTS (SELECT x.REL_RENID FROM REL_RecepturyLinijki x JOIN DELETED d ON x.REL_RENID = d.REN_ID)
    DELETE FROM REL_RecepturyLinijki WHERE REL_RENID IN (SELECT d.REN_ID FROM DELETED d)

-- FK_CD_RXM_RecXMag_REN_RecepturyNaglowki RXM_RecXMag.RXM_RENID -> REN_ID
IF EXISTS (SELECT x.RXM_RENID FROM RXM_RecXMag x JOIN DELETED d ON x.RXM_RENID = d.REN_ID)
    DELETE FROM RXM_RecXMag WHERE RXM_RENID IN (SELECT d.REN_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT REN_ID, REN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'REN_RecepturyNaglowki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM REN_RecepturyNaglowki WHERE REN_ID IN (SELECT d.REN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'REN_RecepturyNaglowki'

END
";
            // The REL and RXM deletes and the final REN delete lie outside the APP_NAME() test.
            // Service callers therefore skip the checks and the logging but still have the REN
            // rows and their dependent rows removed. Each log entry uses REN_Nazwa as the name
            // shown and REN_ID as the key.
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
