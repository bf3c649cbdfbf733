/*
 * Builds a DBStoredObject holding the name, type and SQL text of an INSTEAD OF DELETE trigger on
 * UPR_UrzadzeniaProgramowalne. Because the trigger replaces the caller's delete, its own closing
 * DELETE is what actually removes the rows. Before that, it can refuse the whole statement with
 * RAISERROR and ROLLBACK TRAN. When APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, it
 * checks the calling station and the TAM_TabeleMetadane flags. It also refuses rows still
 * referenced from UXA_UprXArt or UXK_UprXKat, and logs each deleted row through spLOG_ZapiszAuto.
 * It always ends by calling spTZM_ZapiszChange's counterpart spTZM_ZapiszZmiane with the table
 * name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UPR_UrzadzeniaProgramowalne_Delete
    {
        /// <summary>
        /// Creates a fresh object on every call; nothing is cached or shared between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            // Same name as the one in the CREATE TRIGGER statement below.
            storedObject._Name = "AutoTrigger_UPR_UrzadzeniaProgramowalne_Delete";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The station lookup takes the most recently active STA_Stanowiska row whose
            // STA_NazwaKomputera equals HOST_NAME(). If no row matches, @runCzyCentrala keeps its
            // default 1 and @runDataAktywnosci stays NULL, so the "central only" refusal cannot
            // fire. @runCzyBylaZmianaIstotnychPol starts at 1, so a delete counts as a change. It
            // is refused when the station is not central, the metadata says not two-way, deletable
            // and sent, and the activity date is earlier than eleven months from now. ROLLBACK
            // TRAN undoes the caller's entire transaction, not just this delete.
            storedObject._Text =
@"
CREATE TRIGGER AutoTrigger_UPR_UrzadzeniaProgramowalne_Delete
ON UPR_UrzadzeniaProgramowalne
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UPR_UrzadzeniaProgramowalne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UPR_UrzadzeniaProgramowalne'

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
    WHERE TAM_TabelaNazwa = 'UPR_UrzadzeniaProgramowalne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_UXA_UprXArt_UPR_UrzadzeniaProgramowalne UXA_UprXArt.UXA_UPRID -> UPR_ID
    IF EXISTS (SELECT x.UXA_UPRID FROM UXA_UprXArt x JOIN DELETED d ON x.UXA_UPRID = d.UPR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UPR' AND KMR_TabelaID IN 
            (SELECT x.UXA_UPRID FROM UXA_UprXArt x JOIN DELETED d ON x.UXA_UPRID = d.UPR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UXA_UprXArt' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_UXK_UprXKat_UPR_UrzadzeniaProgramowalne UXK_UprXKat.UXK_UPRID -> UPR_ID
    IF EXISTS (SELECT x.UXK_UPRID FROM UXK_UprXKat x JOIN DELETED d ON x.UXK_UPRID = d.UPR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'UPR' AND KMR_TabelaID IN 
            (SELECT x.UXK_UPRID FROM UXK_UprXKat x JOIN DELETED d ON x.UXK_UPRID = d.UPR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą UXK_UprXKat' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT UPR_ID, UPR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'UPR_UrzadzeniaProgramowalne',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM UPR_UrzadzeniaProgramowalne WHERE UPR_ID IN (SELECT d.UPR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'UPR_UrzadzeniaProgramowalne'

END
";

            // The object is only built and returned here; the CREATE TRIGGER text is not executed
            // by this method.
            return storedObject;
        }
    }
}
