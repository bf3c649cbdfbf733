/*
 * Produces the SQL for an INSTEAD OF DELETE trigger on PRN_PromocjeNaglowki and carries it in a
 * DBStoredObject. Callers whose APP_NAME() is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting
 * first pass a central-station check. Their delete is refused when any PNN_PromocjeNazwy or
 * PRL_PromocjeLinijki row points at a deleted header. For every caller the trigger then deletes
 * dependent LXP_LokXPrn, PRI_PromocjeIlosciowe and PXK_PrnXKog rows. It logs each header for
 * non-service callers, deletes the headers and calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_PRN_PromocjeNaglowki_Delete
	{
		/// <summary>
		/// Returns a new DBStoredObject on each call with only its name, type and text set, and
		/// runs no SQL itself. In the trigger text, child rows are removed before the header rows.
		/// A PNN or PRL match aborts before any of those deletes, so a refused header keeps its
		/// LXP, PRI and PXK rows.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			// The same name appears in the CREATE TRIGGER statement inside _Text.
			dbObj._Name = "AutoTrigger_PRN_PromocjeNaglowki_Delete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Only non-service callers are checked. The station is the STA_Stanowiska row whose
			// STA_NazwaKomputera equals HOST_NAME(), latest activity first, and the flags come
			// from this table's TAM_TabeleMetadane row. Rejection needs all of these: station not
			// central, table not two-way, table not non-deletable, sending on, and activity before
			// now plus 11 months. Missing rows do not block: no station leaves @runCzyCentrala at
			// 1, and no metadata leaves @runCzyWysylkaDwukierunkowa at 1. Example: station flag 0,
			// table flags 0, 0, 1, activity yesterday, so the delete is rolled back with an error.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PRN_PromocjeNaglowki_Delete
ON PRN_PromocjeNaglowki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRN_PromocjeNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRN_PromocjeNaglowki'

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
    WHERE TAM_TabelaNazwa = 'PRN_PromocjeNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_PNN_PromocjeNazwy_PRN_PromocjeNaglowki PNN_PromocjeNazwy.PNN_PRNID -> PRN_ID
    IF EXISTS (SELECT x.PNN_PRNID FROM PNN_PromocjeNazwy x JOIN DELETED d ON x.PNN_PRNID = d.PRN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'PRN' AND KMR_TabelaID IN 
            (SELECT x.PNN_PRNID FROM PNN_PromocjeNazwy x JOIN DELETED d ON x.PNN_PRNID = d.PRN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PNN_PromocjeNazwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRL_PromocjeLinijki_PRN_PromocjeNaglowki PRL_PromocjeLinijki.PRL_PRNID -> PRN_ID
    IF EXISTS (SELECT x.PRL_PRNID FROM PRL_PromocjeLinijki x JOIN DELETED d ON x.PRL_PRNID = d.PRN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'PRN' AND KMR_TabelaID IN 
            (SELECT x.PRL_PRNID FROM PRL_PromocjeLinijki x JOIN DELETED d ON x.PRL_PRNID = d.PRN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRL_PromocjeLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_LXP_LokXPrn_PRN_PromocjeNaglowki LXP_LokXPrn.LXP_PRNID -> PRN_ID
IF EXISTS (SELECT x.LXP_PRNID FROM LXP_LokXPrn x JOIN DELETED d ON x.LXP_PRNID = d.PRN_ID)
    DELETE FROM LXP_LokXPrn WHERE LXP_PRNID IN (SELECT d.PRN_ID FROM DELETED d)

-- FK_CD_PRI_PromocjeIlosciowe_PRN_PromocjeNaglowki PRI_PromocjeIlosciowe.PRI_PRNID -> PRN_ID
IF EXISTS (SELECT x.PRI_PRNID FROM PRI_PromocjeIlosciowe x JOIN DELETED d ON x.PRI_PRNID = d.PRN_ID)
    DELETE FROM PRI_PromocjeIlosciowe WHERE PRI_PRNID IN (SELECT d.PRN_ID FROM DELETED d)

-- FK_CD_PXK_PrnXKog_PRN_PromocjeNaglowki PXK_PrnXKog.PXK_PRNID -> PRN_ID
IF EXISTS (SELECT x.PXK_PRNID FROM PXK_PrnXKog x JOIN DELETED d ON x.PXK_PRNID = d.PRN_ID)
    DELETE FROM PXK_PrnXKog WHERE PXK_PRNID IN (SELECT d.PRN_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PRN_ID, PRN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'PRN_PromocjeNaglowki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM PRN_PromocjeNaglowki WHERE PRN_ID IN (SELECT d.PRN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PRN_PromocjeNaglowki'

END
";
			// The logging loop walks DELETED with a local cursor and calls spLOG_ZapiszAuto once
			// per row, keyed by PRN_ID with PRN_Nazwa in the message. Deleting three headers in
			// one statement writes three entries.
			return dbObj;
		}
	}
}
