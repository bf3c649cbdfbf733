/*
 * Builds a new DBStoredObject whose text creates an INSTEAD OF DELETE trigger on
 * RAH_RabatyHotelowe. Outside the three listed application names, the trigger runs the
 * branch-station check and then logs each deleted row through spLOG_ZapiszAuto. It then deletes
 * the rows by RAH_ID and calls spTZM_ZapiszZmiane for the table.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_RAH_RabatyHotelowe_Delete
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          // _Name is the same string as the trigger name in the CREATE TRIGGER text.
          sob._Name = "AutoTrigger_RAH_RabatyHotelowe_Delete";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // The log cursor reads RAH_ID and RAH_Nazwa from DELETED and writes one entry per row
          // before the DELETE runs, with a message built from RAH_Nazwa and the table name.
          // @runOPRID and @runSTAID come from the workstation lookup and stay NULL when no
          // STA_Stanowiska row matches HOST_NAME(). For the three listed application names, both
          // the check and the logging are skipped, but the DELETE and spTZM_ZapiszZmiane still
          // run. Example: deleting two rows makes two spLOG_ZapiszAuto calls, then one DELETE and
          // one spTZM_ZapiszZmiane call.
          sob._Text =  
@"
CREATE TRIGGER AutoTrigger_RAH_RabatyHotelowe_Delete
ON RAH_RabatyHotelowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RAH_RabatyHotelowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RAH_RabatyHotelowe'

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
    WHERE TAM_TabelaNazwa = 'RAH_RabatyHotelowe' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RAH_ID, RAH_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RAH_RabatyHotelowe',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RAH_RabatyHotelowe WHERE RAH_ID IN (SELECT d.RAH_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RAH_RabatyHotelowe'

END
";
          return sob;
        }
  }
}
