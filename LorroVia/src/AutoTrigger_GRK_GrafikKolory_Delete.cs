/*
 * Builds a DBStoredObject of type TR holding an INSTEAD OF DELETE trigger on GRK_GrafikKolory, so
 * the trigger itself must perform the delete. For connections whose APP_NAME() is not one of three
 * listed names, it first reads workstation and table metadata flags. It then rolls back with a
 * severity 16 error when those flags forbid the change outside the central, when GRK_ID 1 is among
 * the rows, or when OPR_Operatorzy still references a row. Callers that pass these checks get one
 * log entry per deleted row. For every caller that reaches the end, the rows are deleted and
 * spTZM_ZapiszZmiane is called with the table name.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_GRK_GrafikKolory_Delete</para>
	///</summary>
	public class AutoTrigger_GRK_GrafikKolory_Delete
	{
		/// <summary>
		/// Creates a new object on each call; the name, type TR and SQL text are filled in before
		/// it is returned.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_GRK_GrafikKolory_Delete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The two SELECT TOP 1 queries overwrite the flag defaults: the workstation query
			// takes the most recently active STA_Stanowiska row for HOST_NAME(), and if either
			// query finds no row the defaults (central 1, two-way 1, non-deletable 0, send data 1)
			// remain, so the central-only check does not fire. Example: VSSP_CzyCentrala 0 with
			// TAM flags two-way 0, non-deletable 0 and send 1 refuses the delete. The LOCAL
			// FAST_FORWARD cursor reads Deleted once, passes each GRK_ID and GRK_Nazwa to
			// spLOG_ZapiszAuto, and stops when @@FETCH_STATUS is non-zero.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_GRK_GrafikKolory_Delete
ON GRK_GrafikKolory
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'GRK_GrafikKolory'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'GRK_GrafikKolory'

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
    WHERE TAM_TabelaNazwa = 'GRK_GrafikKolory' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.GRK_ID FROM DELETED d WHERE GRK_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OPR_Operatorzy_GRK_GrafikKolory OPR_Operatorzy.OPR_GRKID -> GRK_ID
    IF EXISTS (SELECT x.OPR_GRKID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_GRKID = d.GRK_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'GRK' AND KMR_TabelaID IN 
            (SELECT x.OPR_GRKID FROM OPR_Operatorzy x JOIN DELETED d ON x.OPR_GRKID = d.GRK_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OPR_Operatorzy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT GRK_ID, GRK_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'GRK_GrafikKolory',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM GRK_GrafikKolory WHERE GRK_ID IN (SELECT d.GRK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'GRK_GrafikKolory'

END
";
 
			return dbObj;
		}
	}
}
