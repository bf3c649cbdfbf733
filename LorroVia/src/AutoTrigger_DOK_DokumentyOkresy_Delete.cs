/*
 * Produces the definition of an INSTEAD OF DELETE trigger on DOK_DokumentyOkresy as a
 * DBStoredObject. For sessions outside the three excepted application names, the trigger reads
 * workstation and table flags, rolls back the whole delete when the central-only rule applies, and
 * otherwise logs one spLOG_ZapiszAuto entry per deleted row with its DOK_Nazwa. It then deletes
 * every row in DELETED by DOK_ID and calls spTZM_ZapiszZmiane once; excepted applications reach
 * only these last two steps.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DOK_DokumentyOkresy_Delete
    {
        /// <summary>
        /// Returns a new object on each call with _Name, _Typ and _Text set; the SQL is only
        /// stored, not executed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject TriggerToRebuild = new DBStoredObject();
            TriggerToRebuild._Name = "AutoTrigger_DOK_DokumentyOkresy_Delete";
            TriggerToRebuild._Typ = DBStoredObjectTypes.TR;

            // The change flag is preset to 1, since any delete counts as a change: from a
            // non-central workstation with two-way sending off, the table not marked undeletable,
            // sending on and an activity date earlier than eleven months from now, the whole
            // delete is refused before any row is logged or removed. Log entries are written
            // before the DELETE, inside the same transaction.
            TriggerToRebuild._Text =
@"
CREATE TRIGGER AutoTrigger_DOK_DokumentyOkresy_Delete
ON DOK_DokumentyOkresy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DOK_DokumentyOkresy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DOK_DokumentyOkresy'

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
    WHERE TAM_TabelaNazwa = 'DOK_DokumentyOkresy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT DOK_ID, DOK_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'DOK_DokumentyOkresy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM DOK_DokumentyOkresy WHERE DOK_ID IN (SELECT d.DOK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'DOK_DokumentyOkresy'

END
";
            return TriggerToRebuild;
        }
    }
}
