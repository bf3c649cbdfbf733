/*
 * Produces the stored-object descriptor for a trigger that replaces every DELETE on
 * POD_PomieszczeniaDodatkowe. The descriptor carries a name, the TR type and the complete CREATE
 * TRIGGER script, and nothing touches the database here. Inside the script, the variables declared
 * at the top stay in scope for the whole body. @AppName is tested twice: once to gate the
 * head-office rule and the foreign-key checks, and once to gate logging. Control passes through
 * the checks in a fixed order, then the XXZ_ZasXPod cleanup, the per-row log, the real delete and
 * the change stamp, and a failed check returns before the cleanup, so nothing is removed.
 */
using TortaDor;

namespace LorroVia

{
  /// <summary>
  /// Builds the INSTEAD OF DELETE trigger for POD_PomieszczeniaDodatkowe. Apart from the cascade to
  /// XXZ_ZasXPod, the trigger performs the real delete itself at the end.
  /// </summary>
  public class AutoTrigger_POD_PomieszczeniaDodatkowe_Delete
  {
    public static DBStoredObject CreateStoredObject()
    {
      // A fresh instance per call means that a caller who changes the returned fields does not
      // affect the objects returned by later calls.
      DBStoredObject _DBStoredObject = new DBStoredObject();
      // This is the same string as the trigger name in the CREATE TRIGGER line of the script
      // below. The two are written separately, so renaming one leaves the other unchanged.
      _DBStoredObject._Name = "AutoTrigger_POD_PomieszczeniaDodatkowe_Delete";
      // The RMK checks cover four columns, RMK_PODID1 to RMK_PODID4, and all four raise the same
      // message, so the error does not say which column holds the reference. Only the first
      // blocking reference in check order is reported. For example, take a DELETE of POD_IDs 5 and
      // 7 where only 7 appears in UST_Usterki. It passes the PXR, RMK and RMP checks, then the UST
      // check deletes the 'POD' KMR rows for 7, raises the error and rolls back. Neither 5 nor 7
      // is removed, and no XXZ_ZasXPod rows go.
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // For normal application connections this runs the head-office rule, as the insert trigger
      // does, followed by one check per referencing foreign key. Each check first deletes the
      // 'POD' KMR_KomunikacjaRekordy rows of the referenced IDs, then raises the error and rolls
      // back; the rollback also undoes that KMR delete. Service and SQLRemoting connections skip
      // every check and the logging. XXZ_ZasXPod rows are removed for all connections before the
      // POD rows, because otherwise those references would block the final delete. Logging runs
      // one entry per deleted row with type 3 and uses POD_Nazwa. If @runOPRID or @runSTAID was
      // never set because no workstation matched, they are passed as NULL. spTZM_ZapiszZmiane runs
      // once per statement, after the delete.
      _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_POD_PomieszczeniaDodatkowe_Delete
ON POD_PomieszczeniaDodatkowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POD_PomieszczeniaDodatkowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POD_PomieszczeniaDodatkowe'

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
    WHERE TAM_TabelaNazwa = 'POD_PomieszczeniaDodatkowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_PXR_PodXRop_POD_PomieszczeniaDodatkowe PXR_PodXRop.PXR_PODID -> POD_ID
    IF EXISTS (SELECT x.PXR_PODID FROM PXR_PodXRop x JOIN DELETED d ON x.PXR_PODID = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.PXR_PODID FROM PXR_PodXRop x JOIN DELETED d ON x.PXR_PODID = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PXR_PodXRop' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe RMK_RezerwacjeMeldunkiKartyGosci.RMK_PODID1 -> POD_ID
    IF EXISTS (SELECT x.RMK_PODID1 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID1 = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.RMK_PODID1 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID1 = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RMK_RezerwacjeMeldunkiKartyGosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe1 RMK_RezerwacjeMeldunkiKartyGosci.RMK_PODID2 -> POD_ID
    IF EXISTS (SELECT x.RMK_PODID2 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID2 = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.RMK_PODID2 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID2 = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RMK_RezerwacjeMeldunkiKartyGosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe2 RMK_RezerwacjeMeldunkiKartyGosci.RMK_PODID3 -> POD_ID
    IF EXISTS (SELECT x.RMK_PODID3 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID3 = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.RMK_PODID3 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID3 = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RMK_RezerwacjeMeldunkiKartyGosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RMK_RezerwacjeMeldunkiKartyGosci_POD_PomieszczeniaDodatkowe3 RMK_RezerwacjeMeldunkiKartyGosci.RMK_PODID4 -> POD_ID
    IF EXISTS (SELECT x.RMK_PODID4 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID4 = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.RMK_PODID4 FROM RMK_RezerwacjeMeldunkiKartyGosci x JOIN DELETED d ON x.RMK_PODID4 = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RMK_RezerwacjeMeldunkiKartyGosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_POD_PomieszczeniaDodatkowe RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe.RMP_PODID -> POD_ID
    IF EXISTS (SELECT x.RMP_PODID FROM RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe x JOIN DELETED d ON x.RMP_PODID = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.RMP_PODID FROM RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe x JOIN DELETED d ON x.RMP_PODID = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UST_Usterki_POD_PomieszczeniaDodatkowe UST_Usterki.UST_PODID -> POD_ID
    IF EXISTS (SELECT x.UST_PODID FROM UST_Usterki x JOIN DELETED d ON x.UST_PODID = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.UST_PODID FROM UST_Usterki x JOIN DELETED d ON x.UST_PODID = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UST_Usterki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZSP_ZasobySprzatanie_POD_PomieszczeniaDodatkowe ZSP_ZasobySprzatanie.ZSP_PODID -> POD_ID
    IF EXISTS (SELECT x.ZSP_PODID FROM ZSP_ZasobySprzatanie x JOIN DELETED d ON x.ZSP_PODID = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.ZSP_PODID FROM ZSP_ZasobySprzatanie x JOIN DELETED d ON x.ZSP_PODID = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZSP_ZasobySprzatanie' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZTV_ZasobyTelewizory_POD_PomieszczeniaDodatkowe ZTV_ZasobyTelewizory.ZTV_PODID -> POD_ID
    IF EXISTS (SELECT x.ZTV_PODID FROM ZTV_ZasobyTelewizory x JOIN DELETED d ON x.ZTV_PODID = d.POD_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'POD' AND KMR_TabelaID IN 
            (SELECT x.ZTV_PODID FROM ZTV_ZasobyTelewizory x JOIN DELETED d ON x.ZTV_PODID = d.POD_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZTV_ZasobyTelewizory' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_XXZ_ZasXPod_POD_PomieszczeniaDodatkowe XXZ_ZasXPod.XXZ_PODID -> POD_ID
IF EXISTS (SELECT x.XXZ_PODID FROM XXZ_ZasXPod x JOIN DELETED d ON x.XXZ_PODID = d.POD_ID)
    DELETE FROM XXZ_ZasXPod WHERE XXZ_PODID IN (SELECT d.POD_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT POD_ID, POD_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'POD_PomieszczeniaDodatkowe',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM POD_PomieszczeniaDodatkowe WHERE POD_ID IN (SELECT d.POD_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'POD_PomieszczeniaDodatkowe'

END
";
      // Only the descriptor goes back, and the trigger exists in a database only once the script
      // is executed there. Because the script uses CREATE TRIGGER rather than CREATE OR ALTER,
      // executing it where a trigger of this name already exists fails.
      return _DBStoredObject;
    }
  }
}
