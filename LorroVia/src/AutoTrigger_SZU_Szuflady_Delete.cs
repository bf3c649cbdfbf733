/*
 * Builds the definition of an INSTEAD OF DELETE trigger that performs deletes from SZU_Szuflady
 * itself. Connections other than S4HSerwis, S4HSerwisApp and SQLRemoting must first pass the
 * central-office rule and an operator-reference check. Every connection then has its SXS_StaXSzu
 * link rows removed, and non-service connections log each deleted row through spLOG_ZapiszAuto.
 * The rows are then deleted and spTZM_ZapiszZmiane is called. That DELETE does not re-enter this
 * INSTEAD OF trigger, but it does fire AFTER DELETE triggers on the table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SZU_Szuflady_Delete
    {
        /// <summary>
        /// Returns a new object holding the trigger name, the type value TR and the T-SQL text; the
        /// method runs no SQL. Log entries take the operator and station IDs from the station
        /// lookup, and these are NULL when no station matched.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SZU_Szuflady_Delete";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The central-office rule reads the most recently active STA_Stanowiska row whose
            // STA_NazwaKomputera equals HOST_NAME() and the TAM_TabeleMetadane flags for
            // SZU_Szuflady. It refuses the delete when the station is not central, two-way sending
            // is off, the table is not marked non-deletable, sending is on and the activity date
            // is before now plus 11 months. Example: a non-central station active yesterday with
            // flags 0, 0, 1 is refused. With no matching station CzyCentrala keeps its default of
            // 1, and with no metadata row two-way sending keeps 1, so the rule does not fire. Any
            // OPR_Operatorzy row that points at a deleted SZU_ID also aborts the delete.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SZU_Szuflady_Delete
ON SZU_Szuflady
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SZU_Szuflady'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SZU_Szuflady'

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
    WHERE TAM_TabelaNazwa = 'SZU_Szuflady' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_OPR_Operatorzy_SZU_Szuflady OPR_Operatorzy.OPR_SZUID -> SZU_ID
    IF EXISTS (SELECT x.OPR_SZUID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_SZUID = d.SZU_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SZU' AND KMR_TabelaID IN 
            (SELECT x.OPR_SZUID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_SZUID = d.SZU_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OPR_Operatorzy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_SXS_StaXSzu_SZU_Szuflady SXS_StaXSzu.SXS_SZUID -> SZU_ID
IF EXISTS (SELECT x.SXS_SZUID FROM SXS_StaXSzu x JOIN DELETED d ON x.SXS_SZUID = d.SZU_ID)
    DELETE FROM SXS_StaXSzu WHERE SXS_SZUID IN (SELECT d.SZU_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT SZU_ID, SZU_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'SZU_Szuflady',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM SZU_Szuflady WHERE SZU_ID IN (SELECT d.SZU_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SZU_Szuflady'

END
";
            return storedObject;
        }
    }
}
