/*
 * Builds the definition of an INSTEAD OF DELETE trigger on RKA_RezerwacjeKanaly, whose body
 * replaces the DELETE and then removes the rows itself. Non-service callers first pass a
 * head-office check. They are refused if any RZN_RezerwacjeNaglowki row still references a deleted
 * channel, and they get one log entry per row. The rows are then deleted and spTZM_ZapiszZmiane
 * runs once.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the definition of an INSTEAD OF DELETE trigger on RKA_RezerwacjeKanaly. Calls from
    /// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip the head-office check, the reference
    /// check and the logging, and go straight to the delete.
    /// </summary>
    public class AutoTrigger_RKA_RezerwacjeKanaly_Delete
    {
        /// <summary>
        /// Returns a new object on each call, carrying the trigger name, type TR and the CREATE
        /// TRIGGER text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_RKA_RezerwacjeKanaly_Delete";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // @runCzyBylaZmianaIstotnychPol is preset to 1, so the head-office check depends only
            // on the station and metadata flags. It fails when the station is not head office, the
            // table is one-way, deletable and sent, and the activity date is earlier than 11
            // months from now.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RKA_RezerwacjeKanaly_Delete
ON RKA_RezerwacjeKanaly
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RKA_RezerwacjeKanaly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RKA_RezerwacjeKanaly'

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
    WHERE TAM_TabelaNazwa = 'RKA_RezerwacjeKanaly' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_RZN_RezerwacjeNaglowki_RKA_RezerwacjeKanaly RZN_RezerwacjeNaglowki.RZN_RKAID -> RKA_ID
    IF EXISTS (SELECT x.RZN_RKAID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RKAID = d.RKA_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RKA' AND KMR_TabelaID IN 
            (SELECT x.RZN_RKAID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RKAID = d.RKA_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RKA_ID, RKA_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RKA_RezerwacjeKanaly',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RKA_RezerwacjeKanaly WHERE RKA_ID IN (SELECT d.RKA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RKA_RezerwacjeKanaly'

END
";


            return dbObj;

        }
    }
}
