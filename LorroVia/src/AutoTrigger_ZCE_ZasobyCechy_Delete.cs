/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on ZCE_ZasobyCechy whose text runs
 * checks, per-row logging, the delete itself and a spTZM_ZapiszZmiane call, in that order. Checks
 * and logging run only when APP_NAME() is none of the three listed service names; those callers go
 * straight to the delete. The checks refuse the delete outside head office for a one-way,
 * deletable, sent table, and when any deleted row is still referenced from ZXC_ZasXZce.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia
{
	public class AutoTrigger_ZCE_ZasobyCechy_Delete
	{
		/// <summary>
		/// Returns a new descriptor on each call holding only name, type and SQL text; the method
		/// runs no SQL itself.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_ZCE_ZasobyCechy_Delete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The defaults (head office, two-way, deletable, sent) stand when no station row for
			// HOST_NAME() or no metadata row matches, so the head-office check then lets the
			// delete pass. Each refusal rolls back the whole transaction, including the
			// KMR_KomunikacjaRekordy rows removed just before the reference error; if two rows are
			// deleted and one is referenced from ZXC_ZasXZce, neither is removed. Logging makes
			// one spLOG_ZapiszAuto call per deleted row, with its ZCE_Nazwa and the station's
			// operator and ID.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZCE_ZasobyCechy_Delete
ON ZCE_ZasobyCechy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZCE_ZasobyCechy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZCE_ZasobyCechy'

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
    WHERE TAM_TabelaNazwa = 'ZCE_ZasobyCechy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ZXC_ZasXZce_ZCE_ZasobyCechy ZXC_ZasXZce.ZXC_ZCEID -> ZCE_ID
    IF EXISTS (SELECT x.ZXC_ZCEID FROM ZXC_ZasXZce x JOIN DELETED d ON x.ZXC_ZCEID = d.ZCE_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZCE' AND KMR_TabelaID IN 
            (SELECT x.ZXC_ZCEID FROM ZXC_ZasXZce x JOIN DELETED d ON x.ZXC_ZCEID = d.ZCE_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXC_ZasXZce' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZCE_ID, ZCE_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZCE_ZasobyCechy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZCE_ZasobyCechy WHERE ZCE_ID IN (SELECT d.ZCE_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZCE_ZasobyCechy'

END
";

			return dbObj;
		}
	}
}
