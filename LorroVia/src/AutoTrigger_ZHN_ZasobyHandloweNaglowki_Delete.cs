/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZHN_ZasobyHandloweNaglowki and returns
 * it as a DBStoredObject whose name, type and SQL text are all set in one static factory. The SQL
 * runs in a fixed order. It reads the calling station and the table metadata, then refuses the
 * delete for qualifying branch stations or for headers still referenced by ZHL or ZHO rows. It
 * then logs each deleted header, deletes the rows itself and finally records the table change.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete
    /// </summary>
    public class AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete
    {
        /// <summary>
        /// Tworzy obiekt DBStoredObject dla obiektu AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete 
        /// </summary>
        /// <returns>Zwraca obiekt DBStoredObject zawierajacy definicje obiektu AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // Builds the INSTEAD OF DELETE trigger for ZHN_ZasobyHandloweNaglowki, following the
            // same pattern as the ZSN trigger. Only the explicit DELETE near the end removes rows;
            // an early return rolls back.
            DBStoredObject dbStoredObject = new DBStoredObject();
            // Keep this equal to the name written after CREATE TRIGGER in _Text, so the stored
            // object's name and the SQL it creates agree.
            dbStoredObject._Name = @"AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete";
            // TR matches the CREATE TRIGGER statement below. The branch block needs all of these
            // at once: not head office, TAM two-way flag 0, non-deletable flag 0, send flag 1, and
            // last activity before now plus 11 months. For example, a branch station last active
            // yesterday, with TAM flags 0, 0 and 1, passes every term, so it gets the error and
            // nothing is deleted. A NULL activity date becomes GETDATE() and also passes.
            // @runCzyBylaZmianaIstotnychPol is set to 1 and never reassigned, so that term always
            // holds.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Connections named S4HSerwis, S4HSerwisApp or SQLRemoting skip the branch check, the
            // dependency checks and logging. If no station matches HOST_NAME(), the defaults allow
            // the delete. Each check on ZHL and ZHO dependents raises error 16 and rolls back. A
            // NULL ZHN_Nazwa makes the log text NULL. spTZM_ZapiszZmiane records the change after
            // the delete.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete
ON ZHN_ZasobyHandloweNaglowki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHN_ZasobyHandloweNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHN_ZasobyHandloweNaglowki'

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
    WHERE TAM_TabelaNazwa = 'ZHN_ZasobyHandloweNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ZHL_ZasobyHandloweLinijki_ZHN_ZasobyHandloweNaglowki ZHL_ZasobyHandloweLinijki.ZHL_ZHNID -> ZHN_ID
    IF EXISTS (SELECT x.ZHL_ZHNID FROM ZHL_ZasobyHandloweLinijki x JOIN DELETED d ON x.ZHL_ZHNID = d.ZHN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZHN' AND KMR_TabelaID IN 
            (SELECT x.ZHL_ZHNID FROM ZHL_ZasobyHandloweLinijki x JOIN DELETED d ON x.ZHL_ZHNID = d.ZHN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHL_ZasobyHandloweLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZHO_ZasobyHandloweOpisy_ZHN_ZasobyHandloweNaglowki ZHO_ZasobyHandloweOpisy.ZHO_ZHNID -> ZHN_ID
    IF EXISTS (SELECT x.ZHO_ZHNID FROM ZHO_ZasobyHandloweOpisy x JOIN DELETED d ON x.ZHO_ZHNID = d.ZHN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZHN' AND KMR_TabelaID IN 
            (SELECT x.ZHO_ZHNID FROM ZHO_ZasobyHandloweOpisy x JOIN DELETED d ON x.ZHO_ZHNID = d.ZHN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZHO_ZasobyHandloweOpisy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZHN_ID, ZHN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZHN_ZasobyHandloweNaglowki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZHN_ZasobyHandloweNaglowki WHERE ZHN_ID IN (SELECT d.ZHN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZHN_ZasobyHandloweNaglowki'

END
";
            // In the returned SQL, logging runs before the set-based DELETE and inside the same
            // transaction. Each deleted header gets one spLOG_ZapiszAuto call with LOTID 3, LOPID
            // 1 and its ZHN_ID as the key, so deleting three headers writes three log entries and
            // then runs a single DELETE. When no station matched HOST_NAME(), the operator and
            // station IDs passed to the log stay NULL. A new object is built on every call, so
            // edits to the literal take effect directly.
            return dbStoredObject;
        }

    }
}
