/*
 * Builds a descriptor holding the SQL text of an INSTEAD OF DELETE trigger on
 * PPS_ProcesyProdukcyjneStatusy. CreateStoredObject fills in the name, type and text and returns
 * it; no SQL runs here.
 */
namespace LorroVia
{
  public class AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Delete
  {
    /// <summary>
    /// Each call creates and returns a new descriptor, so callers never share one instance.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject oStoredObject = new TortaDor.DBStoredObject();
      // This name matches the trigger name in the CREATE TRIGGER statement below.
      oStoredObject._Name = @"AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Delete";
      // TR matches the CREATE TRIGGER statement held in _Text.
      oStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
      // Because the trigger runs INSTEAD OF DELETE, rows go away only through its final DELETE.
      // For callers other than the three listed app names, a delete is refused and rolled back in
      // two cases. The first is a non-central workstation, matched by HOST_NAME, whose table
      // metadata is not two-way, not undeletable and sends data. If no workstation row matches,
      // @runCzyCentrala keeps its default of 1 and this check passes. The second is when any PPN
      // header references a deleted PPS_ID.
      oStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Delete
ON PPS_ProcesyProdukcyjneStatusy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PPS_ProcesyProdukcyjneStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PPS_ProcesyProdukcyjneStatusy'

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
    WHERE TAM_TabelaNazwa = 'PPS_ProcesyProdukcyjneStatusy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_PPN_ProcesyProdukcyjneNaglowki_PPS_ProcesyProdukcyjneStatusy PPN_ProcesyProdukcyjneNaglowki.PPN_PPSID -> PPS_ID
    IF EXISTS (SELECT x.PPN_PPSID FROM PPN_ProcesyProdukcyjneNaglowki x JOIN DELETED d ON x.PPN_PPSID = d.PPS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'PPS' AND KMR_TabelaID IN 
            (SELECT x.PPN_PPSID FROM PPN_ProcesyProdukcyjneNaglowki x JOIN DELETED d ON x.PPN_PPSID = d.PPS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PPN_ProcesyProdukcyjneNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PPS_ID, PPS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'PPS_ProcesyProdukcyjneStatusy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PPS_ProcesyProdukcyjneStatusy WHERE PPS_ID IN (SELECT d.PPS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PPS_ProcesyProdukcyjneStatusy'

END
"; 
      // The descriptor is returned with all three fields set. Running or deploying the SQL is left
      // to the caller.
      return oStoredObject;
    }
  }
}
