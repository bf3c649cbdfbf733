/*
 * Builds the stored-object record that holds the SQL of an INSTEAD OF DELETE trigger on
 * ZDN_ZywienieDietyNazwy. For connections whose APP_NAME is not one of the three listed service
 * names, the script looks up the workstation by HOST_NAME() and the table's metadata flags. It
 * refuses the delete outside the head office under the flag test, and otherwise logs each deleted
 * row by ID and name through spLOG_ZapiszAuto. After that, every connection gets one set-based
 * DELETE by ZDN_ID and a spTZM_ZapiszZmiane call.
 */
namespace LorroVia
{
  /// <summary>
  /// Trigger na usuwanie dla tabeli ZDN_ZywienieDietyNazwy.
  /// </summary>
  public class AutoTrigger_ZDN_ZywienieDietyNazwy_Delete
  {
    /// <summary>
    /// Tworzy obiekt zawierajacy definicje procedury w SQL.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject lResult = new TortaDor.DBStoredObject();
      lResult._Name = "AutoTrigger_ZDN_ZywienieDietyNazwy_Delete";
      lResult._Typ = TortaDor.DBStoredObjectTypes.TR;
      // The log entries are written before the DELETE runs. If the head-office check fails, RETURN
      // stops the script before any logging. If the station or metadata lookup matches nothing,
      // the starting flags (head office 1, two-way 1) stay and the delete goes through, while
      // @runOPRID and @runSTAID stay NULL in the log calls. Example: deleting two rows gives two
      // log entries, one per ID, then one DELETE covering both.
      lResult._Text =
@"
CREATE TRIGGER AutoTrigger_ZDN_ZywienieDietyNazwy_Delete
ON ZDN_ZywienieDietyNazwy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZDN_ZywienieDietyNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZDN_ZywienieDietyNazwy'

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
    WHERE TAM_TabelaNazwa = 'ZDN_ZywienieDietyNazwy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZDN_ID, ZDN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZDN_ZywienieDietyNazwy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZDN_ZywienieDietyNazwy WHERE ZDN_ID IN (SELECT d.ZDN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZDN_ZywienieDietyNazwy'

END
";
      return lResult;
    }

  }
}
