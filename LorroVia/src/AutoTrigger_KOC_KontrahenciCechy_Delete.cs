/*
 * Builds a DBStoredObject of type TR for an INSTEAD OF DELETE trigger on KOC_KontrahenciCechy.
 * Callers other than the three service application names go through the same workstation and
 * metadata check and the same ID 1 guard as the KAK trigger. They then pass three reference checks
 * against KXK_KonXKoc and PAR_Parametry, and each deleted row gets a log entry through
 * spLOG_ZapiszAuto. Only after that does the trigger delete the rows and call spTZM_ZapiszZmiane.
 * Service callers go straight to that final step, with no checks and no logging.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOC_KontrahenciCechy_Delete
    {
        /// <summary>
        /// Each call returns a new object, and _Name equals the trigger name inside _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_KOC_KontrahenciCechy_Delete";
            result._Typ = DBStoredObjectTypes.TR;

            // The reference checks run in order, and the first match decides the message. For
            // example, deleting IDs 2 and 7 when only 7 appears in KXK_KonXKoc raises 'Nie można
            // usuwać KOC_KontrahenciCechy - powiązanie z tabelą KXK_KonXKoc', and neither row is
            // removed. Both PAR_Parametry checks give the same text, so the caller cannot tell
            // which column matched.
            result._Text = @"
CREATE TRIGGER AutoTrigger_KOC_KontrahenciCechy_Delete
ON KOC_KontrahenciCechy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOC_KontrahenciCechy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOC_KontrahenciCechy'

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
    WHERE TAM_TabelaNazwa = 'KOC_KontrahenciCechy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KOC_ID FROM DELETED d WHERE KOC_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXK_KonXKoc_KOC_KontrahenciCechy KXK_KonXKoc.KXK_KOCID -> KOC_ID
    IF EXISTS (SELECT x.KXK_KOCID FROM KXK_KonXKoc x JOIN DELETED d ON x.KXK_KOCID = d.KOC_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOC' AND KMR_TabelaID IN 
            (SELECT x.KXK_KOCID FROM KXK_KonXKoc x JOIN DELETED d ON x.KXK_KOCID = d.KOC_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXK_KonXKoc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KOC_KontrahenciCechy PAR_Parametry.PAR_CechaOpisujacaPunktDostawy -> KOC_ID
    IF EXISTS (SELECT x.PAR_CechaOpisujacaPunktDostawy FROM PAR_Parametry x JOIN DELETED d ON x.PAR_CechaOpisujacaPunktDostawy = d.KOC_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOC' AND KMR_TabelaID IN 
            (SELECT x.PAR_CechaOpisujacaPunktDostawy FROM PAR_Parametry x JOIN DELETED d ON x.PAR_CechaOpisujacaPunktDostawy = d.KOC_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KOC_KontrahenciCechy1 PAR_Parametry.PAR_CechaOpisujacaMaksymalnyProcentZwrotu -> KOC_ID
    IF EXISTS (SELECT x.PAR_CechaOpisujacaMaksymalnyProcentZwrotu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_CechaOpisujacaMaksymalnyProcentZwrotu = d.KOC_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOC' AND KMR_TabelaID IN 
            (SELECT x.PAR_CechaOpisujacaMaksymalnyProcentZwrotu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_CechaOpisujacaMaksymalnyProcentZwrotu = d.KOC_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KOC_ID, KOC_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'KOC_KontrahenciCechy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM KOC_KontrahenciCechy WHERE KOC_ID IN (SELECT d.KOC_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KOC_KontrahenciCechy'

END
";
            return result;
        }
    }
}
