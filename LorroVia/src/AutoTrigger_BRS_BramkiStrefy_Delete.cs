/*
 * Supplies the definition of a SQL Server trigger that takes over every DELETE on
 * BRS_BramkiStrefy. For ordinary connections the script checks the workstation and table metadata.
 * It then refuses the delete if any deleted zone is still referenced by tickets, gate openings,
 * gates or the KXS_KonXBrs link table, each failure raising an error and rolling back. Only after
 * every check passes does it log each deleted zone, remove the rows and call spTZM_ZapiszZmiane
 * once.
 */
namespace LorroVia
{
   /// <summary>
   /// Builds the trigger that guards deletes on BRS_BramkiStrefy: a headquarters-only check,
   /// refusal while other tables still reference the zone, and a log entry per deleted row.
   /// </summary>
   public class AutoTrigger_BRS_BramkiStrefy_Delete
   {
      /// <summary>
      /// Each call builds a new object; the returned object carries only the name, type and script
      /// and does no database work itself.
      /// </summary>
      public static TortaDor.DBStoredObject CreateStoredObject()
      {
         // ROLLBACK TRAN inside the script ends the caller's whole transaction, not just the
         // DELETE statement, so earlier work in that transaction is undone as well.
         TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
         // Must match the name after CREATE TRIGGER in _Text; both are separate literals and
         // nothing here keeps them in step.
         dbTrigger._Name = "AutoTrigger_BRS_BramkiStrefy_Delete";
         // Reference checks run in a fixed order and stop at the first match, so the message names
         // only the first referencing table found, even when several still point at the zone.
         // BRA_Bramki is checked twice, once for the source-zone column and once for the
         // destination-zone column.
         dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
         // INSTEAD OF DELETE: rows leave the table only through the DELETE at the end of this
         // text. Any ROLLBACK/RETURN above it means nothing is removed. When APP_NAME() is
         // S4HSerwis, S4HSerwisApp or SQLRemoting, every check and the logging are skipped and the
         // delete goes straight through.
         dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_BRS_BramkiStrefy_Delete
ON BRS_BramkiStrefy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BRS_BramkiStrefy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BRS_BramkiStrefy'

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
    WHERE TAM_TabelaNazwa = 'BRS_BramkiStrefy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_BIL_Bilety_BRS_BramkiStrefy BIL_Bilety.BIL_BRSID -> BRS_ID
    IF EXISTS (SELECT x.BIL_BRSID FROM BIL_Bilety x JOIN DELETED d ON x.BIL_BRSID = d.BRS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID IN 
            (SELECT x.BIL_BRSID FROM BIL_Bilety x JOIN DELETED d ON x.BIL_BRSID = d.BRS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BIL_Bilety' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BOT_BramkiOtwarcia_BRS_BramkiStrefy BOT_BramkiOtwarcia.BOT_BRSID -> BRS_ID
    IF EXISTS (SELECT x.BOT_BRSID FROM BOT_BramkiOtwarcia x JOIN DELETED d ON x.BOT_BRSID = d.BRS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID IN 
            (SELECT x.BOT_BRSID FROM BOT_BramkiOtwarcia x JOIN DELETED d ON x.BOT_BRSID = d.BRS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BOT_BramkiOtwarcia' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BRA_Bramki_BRS_BramkiStrefy BRA_Bramki.BRA_BRSIDSkad -> BRS_ID
    IF EXISTS (SELECT x.BRA_BRSIDSkad FROM BRA_Bramki x JOIN DELETED d ON x.BRA_BRSIDSkad = d.BRS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID IN 
            (SELECT x.BRA_BRSIDSkad FROM BRA_Bramki x JOIN DELETED d ON x.BRA_BRSIDSkad = d.BRS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BRA_Bramki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_BRA_Bramki_BRS_BramkiStrefy1 BRA_Bramki.BRA_BRSIDDokad -> BRS_ID
    IF EXISTS (SELECT x.BRA_BRSIDDokad FROM BRA_Bramki x JOIN DELETED d ON x.BRA_BRSIDDokad = d.BRS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID IN 
            (SELECT x.BRA_BRSIDDokad FROM BRA_Bramki x JOIN DELETED d ON x.BRA_BRSIDDokad = d.BRS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą BRA_Bramki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXB_KonXBrs_BRS_BramkiStrefy KXS_KonXBrs.KXS_BRSID -> BRS_ID
    IF EXISTS (SELECT x.KXS_BRSID FROM KXS_KonXBrs x JOIN DELETED d ON x.KXS_BRSID = d.BRS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID IN 
            (SELECT x.KXS_BRSID FROM KXS_KonXBrs x JOIN DELETED d ON x.KXS_BRSID = d.BRS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXS_KonXBrs' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT BRS_ID, BRS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'BRS_BramkiStrefy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM BRS_BramkiStrefy WHERE BRS_ID IN (SELECT d.BRS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'BRS_BramkiStrefy'

END
";
         // In the logging loop, one spLOG_ZapiszAuto call is made per deleted row, with BRS_ID as
         // key and a text built from BRS_Nazwa. Deleting zones named A, B and C writes 'Usunieto
         // [A] z tabeli [BRS_BramkiStrefy]' and two more such entries. Operator and workstation
         // IDs come from the workstation lookup and stay NULL when no STA_Stanowiska row matches
         // HOST_NAME(). Logging happens before the final DELETE, which does not fire this INSTEAD
         // OF trigger again.
         return dbTrigger;
      }

   }
}
