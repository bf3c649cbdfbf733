/*
 * Supplies the TR stored object for an INSTEAD OF DELETE trigger on ESR_EwidencjaStratRodzaje. For
 * ordinary sessions it runs three checks in order: the headquarters rule, then whether any
 * ESO_EwidencjaStratOperacje row points at a deleted ESR_ID through ESO_ESRID, then the same test
 * for EXS_EwidencjaStratDefinicjaKlawiszy through EXS_ESRID. The first check that hits raises
 * severity 16, rolls back and returns. Rows that pass are logged one by one via spLOG_ZapiszAuto
 * using ESR_Nazwa, deleted by ESR_ID, and the change is recorded once with spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ESR_EwidencjaStratRodzaje_Delete
    {
        /// <summary>
        /// Each call builds a fresh object, and only its name, type and trigger text are set.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ESR_EwidencjaStratRodzaje_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Sessions named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip all three
            // checks and the logging, and go straight to the delete. If even one deleted row is
            // referenced, the whole statement is rejected: deleting IDs 5 and 6 when only 6 is
            // used in ESO fails for both. Before raising, a reference check deletes the KMR rows
            // tagged 'ESR' for the referenced IDs, and the error names the referencing table. With
            // no STA row for HOST_NAME(), @runCzyCentrala keeps its default of 1, and the
            // headquarters rule passes.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ESR_EwidencjaStratRodzaje_Delete
ON ESR_EwidencjaStratRodzaje
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ESR_EwidencjaStratRodzaje'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ESR_EwidencjaStratRodzaje'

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
    WHERE TAM_TabelaNazwa = 'ESR_EwidencjaStratRodzaje' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ESO_EwidencjaStratOperacje_ESR_EwidencjaStratRodzaje ESO_EwidencjaStratOperacje.ESO_ESRID -> ESR_ID
    IF EXISTS (SELECT x.ESO_ESRID FROM ESO_EwidencjaStratOperacje x JOIN DELETED d ON x.ESO_ESRID = d.ESR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ESR' AND KMR_TabelaID IN 
            (SELECT x.ESO_ESRID FROM ESO_EwidencjaStratOperacje x JOIN DELETED d ON x.ESO_ESRID = d.ESR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ESO_EwidencjaStratOperacje' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_EXS_EwidencjaStratDefinicjaKlawiszy_ESR_EwidencjaStratRodzaje EXS_EwidencjaStratDefinicjaKlawiszy.EXS_ESRID -> ESR_ID
    IF EXISTS (SELECT x.EXS_ESRID FROM EXS_EwidencjaStratDefinicjaKlawiszy x JOIN DELETED d ON x.EXS_ESRID = d.ESR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ESR' AND KMR_TabelaID IN 
            (SELECT x.EXS_ESRID FROM EXS_EwidencjaStratDefinicjaKlawiszy x JOIN DELETED d ON x.EXS_ESRID = d.ESR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą EXS_EwidencjaStratDefinicjaKlawiszy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ESR_ID, ESR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ESR_EwidencjaStratRodzaje',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ESR_EwidencjaStratRodzaje WHERE ESR_ID IN (SELECT d.ESR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ESR_EwidencjaStratRodzaje'

END
";
            return dbObj;
        }
    }
}
