/*
 * Builds a DBStoredObject that carries an INSTEAD OF DELETE trigger for RST_RezerwacjeStatusy. For
 * sessions outside three listed application names, the trigger loads the workstation and
 * table-metadata flags and refuses the delete on non-central workstations. It also refuses the
 * delete when any RZN_RezerwacjeNaglowki row still refers to a deleted RST_ID. Otherwise it writes
 * one log entry per deleted row. Every session that passes these checks deletes the rows by id and
 * calls spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{   public class AutoTrigger_RST_RezerwacjeStatusy_Delete
    {
        /// <summary>
        /// Each call returns a new object built from constant values.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objDBStoredObject = new DBStoredObject();

// _Name must stay equal to the trigger name in the CREATE TRIGGER statement in _Text.
objDBStoredObject._Name = "AutoTrigger_RST_RezerwacjeStatusy_Delete";
objDBStoredObject._Typ = DBStoredObjectTypes.TR; //5
// Inside the trigger the changed-fields flag starts at 1, since every delete counts as a change.
// The central-only block therefore depends only on the workstation flag, the metadata flags and
// the activity date. As in the update trigger, a missing workstation or metadata row leaves the
// block off. The reference check runs before any row is removed, so a blocked delete removes
// nothing from RST_RezerwacjeStatusy.
objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RST_RezerwacjeStatusy_Delete
ON RST_RezerwacjeStatusy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RST_RezerwacjeStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RST_RezerwacjeStatusy'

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
    WHERE TAM_TabelaNazwa = 'RST_RezerwacjeStatusy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_RZN_RezerwacjeNaglowki_RST_RezerwacjeStatusy RZN_RezerwacjeNaglowki.RZN_RSTID -> RST_ID
    IF EXISTS (SELECT x.RZN_RSTID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RSTID = d.RST_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RST' AND KMR_TabelaID IN 
            (SELECT x.RZN_RSTID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RSTID = d.RST_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RST_ID, RST_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RST_RezerwacjeStatusy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RST_RezerwacjeStatusy WHERE RST_ID IN (SELECT d.RST_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RST_RezerwacjeStatusy'

END
";
            // The trigger writes one log entry per Deleted row before its DELETE runs. Sessions
            // with the excluded names reach the DELETE with no checks and no log.
            return objDBStoredObject;
        }
    }
}
