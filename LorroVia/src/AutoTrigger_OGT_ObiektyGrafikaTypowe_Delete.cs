/*
 * Returns a TortaDor.DBStoredObject carrying the script of an INSTEAD OF DELETE trigger on
 * OGT_ObiektyGrafikaTypowe, so this script runs in place of any delete on that table. If
 * APP_NAME() is not one of the three service names in the script, the trigger reads the
 * workstation and table-metadata settings. It refuses the delete on the head-office flag rule or
 * when STO_Stoliki still references a deleted OGT_ID, and otherwise logs each deleted row through
 * spLOG_ZapiszAuto. Every caller then gets the real delete and a spTZM_ZapiszZmiane call with the
 * table name.
 */
namespace LorroVia
{
	public class AutoTrigger_OGT_ObiektyGrafikaTypowe_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_OGT_ObiektyGrafikaTypowe_Delete";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			// A refusal raises a severity 16 error, rolls back the caller's transaction and
			// returns before any logging. The head-office block needs VSSP_CzyCentrala,
			// TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna at 0 and TAM_CzyWysylacDane
			// at 1. If HOST_NAME() matches no STA_Stanowiska row, SELECT TOP 1 assigns nothing, so
			// @runCzyCentrala keeps its default of 1 and the delete goes ahead. The DELETE near
			// the end is what removes the rows, because INSTEAD OF replaces the original
			// statement.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_OGT_ObiektyGrafikaTypowe_Delete
ON OGT_ObiektyGrafikaTypowe
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OGT_ObiektyGrafikaTypowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OGT_ObiektyGrafikaTypowe'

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
    WHERE TAM_TabelaNazwa = 'OGT_ObiektyGrafikaTypowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_STO_Stoliki_OGT_ObiektyGrafikaTypowe STO_Stoliki.STO_OGTID -> OGT_ID
    IF EXISTS (SELECT x.STO_OGTID FROM STO_Stoliki x JOIN DELETED d ON x.STO_OGTID = d.OGT_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'OGT' AND KMR_TabelaID IN 
            (SELECT x.STO_OGTID FROM STO_Stoliki x JOIN DELETED d ON x.STO_OGTID = d.OGT_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą STO_Stoliki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT OGT_ID, OGT_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'OGT_ObiektyGrafikaTypowe',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM OGT_ObiektyGrafikaTypowe WHERE OGT_ID IN (SELECT d.OGT_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OGT_ObiektyGrafikaTypowe'

END
";
			return ret;
		}
	}
}
