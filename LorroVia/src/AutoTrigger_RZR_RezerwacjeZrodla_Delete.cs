/*
 * Describes, as a TR stored object, an INSTEAD OF DELETE trigger on RZR_RezerwacjeZrodla. For
 * callers other than the listed service applications, it refuses the delete under the head-office
 * rule or when RZN_RezerwacjeNaglowki still refers to a deleted RZR_ID, and it then writes one log
 * entry per deleted row. For every caller, it finally deletes the rows by RZR_ID and calls
 * dbo.spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
	public class AutoTrigger_RZR_RezerwacjeZrodla_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RZR_RezerwacjeZrodla_Delete";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The RZN check runs only after the head-office rule passes, and a single referring
			// header row is enough to refuse the whole batch. Logging uses @runOPRID and @runSTAID
			// from the station lookup, which stay NULL when no station matches HOST_NAME(). Each
			// entry carries LOG_LOTID 3, LOG_LOPID 1 and the deleted ID as key; a row named Web
			// gives the text 'Usunieto [Web] z tabeli [RZR_RezerwacjeZrodla]'.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RZR_RezerwacjeZrodla_Delete
ON RZR_RezerwacjeZrodla
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RZR_RezerwacjeZrodla'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RZR_RezerwacjeZrodla'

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
    WHERE TAM_TabelaNazwa = 'RZR_RezerwacjeZrodla' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_RZN_RezerwacjeNaglowki_RZR_RezerwacjeZrodla RZN_RezerwacjeNaglowki.RZN_RZRID -> RZR_ID
    IF EXISTS (SELECT x.RZN_RZRID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RZRID = d.RZR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RZR' AND KMR_TabelaID IN 
            (SELECT x.RZN_RZRID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RZRID = d.RZR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RZR_ID, RZR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RZR_RezerwacjeZrodla',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RZR_RezerwacjeZrodla WHERE RZR_ID IN (SELECT d.RZR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RZR_RezerwacjeZrodla'

END
";
			// Service applications skip the head-office rule, the RZN check and the log entries,
			// but their rows are still deleted and the change is still recorded through
			// spTZM_ZapiszZmiane.
			return dbObj;
		}
	}
}
