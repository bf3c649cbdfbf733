/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on ZMZ_ZmianyZalogi. For
 * sessions other than S4HSerwis, S4HSerwisApp and SQLRemoting, the trigger first refuses deletes
 * on a branch workstation, judged from STA_Stanowiska by HOST_NAME() and from the table's
 * TAM_TabeleMetadane row. It then refuses deletes of rows still referenced by
 * DSN_DokumentySprzedazyNaglowki.DSN_ZMZID, and otherwise writes one spLOG_ZapiszAuto entry per
 * deleted row. Each refusal raises severity 16, rolls back and returns. Every session that gets
 * past these steps deletes the rows itself and calls spTZM_ZapiszZmiane once.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wyzwalacz AutoTrigger_ZMZ_ZmianyZalogi_Delete
    /// </summary> 
    public class AutoTrigger_ZMZ_ZmianyZalogi_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbStoredObject = new DBStoredObject();
            // Dane opisowe obiektu - prezentowane na liście obiektów
            _dbStoredObject._Name = "AutoTrigger_ZMZ_ZmianyZalogi_Delete";
            // The DSN_DokumentySprzedazyNaglowki check runs only after the branch check has
            // passed. If any deleted ZMZ_ID is still referenced, the trigger first deletes the
            // 'ZMZ' KMR_KomunikacjaRekordy rows for those ids and then raises and rolls back.
            // Service sessions skip this check, the branch check and the logging, and go straight
            // to the delete.
            _dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Definicja obiektu
            _dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZMZ_ZmianyZalogi_Delete
ON ZMZ_ZmianyZalogi
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZMZ_ZmianyZalogi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZMZ_ZmianyZalogi'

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
    WHERE TAM_TabelaNazwa = 'ZMZ_ZmianyZalogi' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_DSN_DokumentySprzedazyNaglowki_ZMZ_ZmianyZalogi DSN_DokumentySprzedazyNaglowki.DSN_ZMZID -> ZMZ_ID
    IF EXISTS (SELECT x.DSN_ZMZID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_ZMZID = d.ZMZ_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZMZ' AND KMR_TabelaID IN 
            (SELECT x.DSN_ZMZID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_ZMZID = d.ZMZ_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSN_DokumentySprzedazyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZMZ_ID, ZMZ_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZMZ_ZmianyZalogi',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZMZ_ZmianyZalogi WHERE ZMZ_ID IN (SELECT d.ZMZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZMZ_ZmianyZalogi'

END
";
            // The trigger's own DELETE is what removes the rows, because an INSTEAD OF trigger
            // replaces the original statement.
            return _dbStoredObject;
        }
    }
}
