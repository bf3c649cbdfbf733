/*
 * Supplies an INSTEAD OF DELETE trigger on KAM_Kamery. Unless the session's application name is
 * one of three listed ones, it first looks up the caller's workstation and the table's metadata.
 * It aborts with an error and a rollback when the workstation is not central and the table is
 * one-way, deletable and sent. Otherwise it logs each deleted row, then performs the delete itself
 * and records the table change.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny StoredProcedure
    /// AutoTrigger_KAM_Kamery_Delete
    /// </summary>
    public class AutoTrigger_KAM_Kamery_Delete
    {
        /// <summary>
        /// Definiuje DBStoredObject
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			var result = new DBStoredObject();
			result._Name = "AutoTrigger_KAM_Kamery_Delete";
			result._Typ = DBStoredObjectTypes.TR;
			// Defaults decide the outcome when lookups find nothing. With no STA_Stanowiska row
			// matching HOST_NAME(), @runCzyCentrala stays 1. With no TAM_TabeleMetadane row,
			// @runCzyWysylkaDwukierunkowa stays 1. Either miss lets the delete go on. The cursor
			// writes one log entry per deleted row, keyed by KAM_ID, with KAM_Nazwa in the text.
			// Because the trigger replaces the delete, the closing DELETE from KAM_Kamery is what
			// actually removes the rows; without it they would remain.
			result._Text =  @"
CREATE TRIGGER AutoTrigger_KAM_Kamery_Delete
ON KAM_Kamery
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KAM_Kamery'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KAM_Kamery'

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
    WHERE TAM_TabelaNazwa = 'KAM_Kamery' 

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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KAM_ID, KAM_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'KAM_Kamery',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM KAM_Kamery WHERE KAM_ID IN (SELECT d.KAM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KAM_Kamery'

END
";
			// The returned object only describes the trigger; this method runs no SQL.
			return result;
		}
    }
}
