/*
 * Returns a TortaDor.DBStoredObject with the script of an INSTEAD OF DELETE trigger on PLK_Pliki,
 * which runs in place of any delete on that table. Unless APP_NAME() is one of the script's three
 * service names, it looks up the calling workstation by HOST_NAME() and the PLK_Pliki row of
 * TAM_TabeleMetadane. It refuses the delete on the head-office flag rule or when
 * PSZ_PrintSpoolerZamowienia.PSZ_PLKID still points at a deleted PLK_ID. Otherwise it writes one
 * spLOG_ZapiszAuto entry per deleted row, built from PLK_Nazwa.
 */
namespace LorroVia
{
	public class AutoTrigger_PLK_Pliki_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_PLK_Pliki_Delete";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The DELETE near the end is what removes the rows, since INSTEAD OF suppresses the
			// original statement. That DELETE and spTZM_ZapiszZmiane run for service applications
			// too. A refusal raises a severity 16 error, rolls back the caller's transaction and
			// returns before any logging. The flag rule blocks only when VSSP_CzyCentrala,
			// TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0 and
			// TAM_CzyWysylacDane is 1. With no matching TAM_TabeleMetadane row,
			// @runCzyWysylkaDwukierunkowa stays at its default of 1, so nothing is blocked.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_PLK_Pliki_Delete
ON PLK_Pliki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PLK_Pliki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PLK_Pliki'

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
    WHERE TAM_TabelaNazwa = 'PLK_Pliki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_PSZ_PrintSpoolerZamowienia_PLK_Pliki PSZ_PrintSpoolerZamowienia.PSZ_PLKID -> PLK_ID
    IF EXISTS (SELECT x.PSZ_PLKID FROM PSZ_PrintSpoolerZamowienia x JOIN DELETED d ON x.PSZ_PLKID = d.PLK_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'PLK' AND KMR_TabelaID IN 
            (SELECT x.PSZ_PLKID FROM PSZ_PrintSpoolerZamowienia x JOIN DELETED d ON x.PSZ_PLKID = d.PLK_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PSZ_PrintSpoolerZamowienia' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PLK_ID, PLK_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'PLK_Pliki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PLK_Pliki WHERE PLK_ID IN (SELECT d.PLK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PLK_Pliki'

END
";
			return ret;
		}
	}
}
