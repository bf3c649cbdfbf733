/*
 * Builds the CREATE TRIGGER script that takes over deletes on RSG_RezerwacjeSegmenty and wraps it
 * in a DBStoredObject of type DBStoredObjectTypes.TR. When APP_NAME() is not one of the three
 * names in the script, the trigger does four things. It reads the most recently active
 * STA_Stanowiska row for HOST_NAME() and the table's TAM_TabeleMetadane flags. It refuses the
 * delete under the central-only rule, and refuses it when an RZN_RezerwacjeNaglowki row points at
 * a deleted RSG_ID. It logs each deleted row by RSG_Nazwa through spLOG_ZapiszAuto. Only then are
 * the rows deleted and spTZM_ZapiszZmiane called.
 */
using TortaDor;
#pragma warning disable 1591

namespace     LorroVia {

public class AutoTrigger_RSG_RezerwacjeSegmenty_Delete{
	/// <summary>
	/// Each call builds a new object from constant values, so it takes no input and needs no other
	/// call first.
	/// </summary>
	public static DBStoredObject CreateStoredObject(){
		DBStoredObject obj = new DBStoredObject();
		obj._Name = "AutoTrigger_RSG_RezerwacjeSegmenty_Delete";
		obj._Typ = DBStoredObjectTypes.TR;
		// Because the trigger replaces DELETE, rows leave RSG_RezerwacjeSegmenty only through the
		// DELETE near the end of the script, after both refusals and the logging.
		// @runCzyBylaZmianaIstotnychPol is preset to 1 and never changed, so the central-only
		// refusal rests on the looked-up flags alone. If HOST_NAME() matches no STA_Stanowiska
		// row, SELECT TOP 1 assigns nothing and @runCzyCentrala keeps its preset 1, so that
		// refusal cannot fire.
		obj._Text = 
@"
CREATE TRIGGER AutoTrigger_RSG_RezerwacjeSegmenty_Delete
ON RSG_RezerwacjeSegmenty
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSG_RezerwacjeSegmenty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSG_RezerwacjeSegmenty'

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
    WHERE TAM_TabelaNazwa = 'RSG_RezerwacjeSegmenty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_RZN_RezerwacjeNaglowki_RSG_RezerwacjeSegmenty RZN_RezerwacjeNaglowki.RZN_RSGID -> RSG_ID
    IF EXISTS (SELECT x.RZN_RSGID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RSGID = d.RSG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RSG' AND KMR_TabelaID IN 
            (SELECT x.RZN_RSGID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_RSGID = d.RSG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RSG_ID, RSG_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RSG_RezerwacjeSegmenty',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RSG_RezerwacjeSegmenty WHERE RSG_ID IN (SELECT d.RSG_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RSG_RezerwacjeSegmenty'

END
";
		return obj;
	}
}
} //end of root namespace LorroVia
