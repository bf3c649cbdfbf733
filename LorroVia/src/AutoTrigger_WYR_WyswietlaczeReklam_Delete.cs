/*
 * Produces the name, type and SQL text of a delete trigger for WYR_WyswietlaczeReklam that refuses
 * the delete while other tables still point at the rows, rather than removing those rows. The
 * checks run in a fixed order: first the head-office check, then OXW_ObrXWyr references, then
 * WYF_WyswietlaczeFilmy references. The first check that fails raises an error, rolls back and
 * returns. Only after all of them pass are the per-row log entries written and the rows deleted.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// INSTEAD OF DELETE trigger for WYR_WyswietlaczeReklam. The rows are removed only by the
	/// trigger's own DELETE at the end, so any path that returns before it leaves the rows in
	/// place. Callers named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip the head-office
	/// check, the reference checks and the audit log.
	/// </summary>
	public class AutoTrigger_WYR_WyswietlaczeReklam_Delete
	{
		/// <summary>
		/// Returns a new DBStoredObject on each call with name, type and text set; building it does
		/// not touch the database.
		/// </summary>
		public static DBStoredObject CreateStoredObject() 
		{
			DBStoredObject Result = new DBStoredObject();
			Result._Name="AutoTrigger_WYR_WyswietlaczeReklam_Delete";
			Result._Typ = DBStoredObjectTypes.TR;
			// @runCzyBylaZmianaIstotnychPol stays at 1, so the head-office check depends only on
			// the workstation, the table flags and the activity date. Before each reference
			// rejection, the trigger deletes KMR_KomunikacjaRekordy rows where KMR_TabelaNazwa is
			// 'WYR' and KMR_TabelaID equals a referencing OXW_WYRID or WYF_WYRID value. Those
			// values are the same as the deleted WYR_ID values. Example: deleting WYR_ID 4 while
			// an OXW_ObrXWyr row has OXW_WYRID 4 raises the OXW message, and the WYF check is
			// never reached.
			Result._Text = @"
CREATE TRIGGER AutoTrigger_WYR_WyswietlaczeReklam_Delete
ON WYR_WyswietlaczeReklam
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WYR_WyswietlaczeReklam'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WYR_WyswietlaczeReklam'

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
    WHERE TAM_TabelaNazwa = 'WYR_WyswietlaczeReklam' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_OXW_ObrXWyr_WYR_WyswietlaczeReklam OXW_ObrXWyr.OXW_WYRID -> WYR_ID
    IF EXISTS (SELECT x.OXW_WYRID FROM OXW_ObrXWyr x JOIN DELETED d ON x.OXW_WYRID = d.WYR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'WYR' AND KMR_TabelaID IN 
            (SELECT x.OXW_WYRID FROM OXW_ObrXWyr x JOIN DELETED d ON x.OXW_WYRID = d.WYR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OXW_ObrXWyr' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_WYF_WyswietlaczeFilmy_WYR_WyswietlaczeReklam WYF_WyswietlaczeFilmy.WYF_WYRID -> WYR_ID
    IF EXISTS (SELECT x.WYF_WYRID FROM WYF_WyswietlaczeFilmy x JOIN DELETED d ON x.WYF_WYRID = d.WYR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'WYR' AND KMR_TabelaID IN 
            (SELECT x.WYF_WYRID FROM WYF_WyswietlaczeFilmy x JOIN DELETED d ON x.WYF_WYRID = d.WYR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą WYF_WyswietlaczeFilmy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT WYR_ID, WYR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'WYR_WyswietlaczeReklam',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM WYR_WyswietlaczeReklam WHERE WYR_ID IN (SELECT d.WYR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'WYR_WyswietlaczeReklam'

END
";
			// Log entries use WYR_ID as key and WYR_Nazwa in the text, one per deleted row. The
			// final DELETE and the single spTZM_ZapiszZmiane call run for every caller that
			// reaches them.
			return Result;
		}
	}
}
