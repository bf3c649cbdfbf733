/*
 * Returns a TortaDor.DBStoredObject holding the text of an INSTEAD OF UPDATE trigger on
 * UZU_UliceZamianaUlic, which replaces the caller's UPDATE with its own row-by-row one. Outside
 * the three service application names, the trigger first rejects the statement if UZU_ID is in the
 * SET list or if either ULI id column would become NULL, and then loads the station and table
 * metadata flags. A cursor over INSERTED then compares each new row with the stored one, runs the
 * branch check, and writes the row. spTZM_ZapiszZmiane is called once after the loop.
 */
namespace LorroVia
{

	/// <summary>
	/// Only a static factory; no fields or instance state.
	/// </summary>
	public class AutoTrigger_UZU_UliceZamianaUlic_Update
	{
		/// <summary>
		/// Builds a fresh object on each call; nothing in this method executes the SQL.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			// Must equal the trigger name in the CREATE TRIGGER line of _Text.
			dbObj._Name = "AutoTrigger_UZU_UliceZamianaUlic_Update";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// IF UPDATE(UZU_ID) is true whenever the column appears in the SET list, even when the
			// value is unchanged. @runCzyBylaZmianaIstotnychPol starts at 0 and is only ever set
			// to 1, never reset inside the loop, so once one row differs from its stored copy
			// every later row in the same statement also faces the branch check. In the final
			// UPDATE, a one-row statement finds the stored row by the old key in DELETED: changing
			// UZU_ID from 5 to 9 looks up 5 and writes 9. With more rows, each is found by its new
			// UZU_ID.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_UZU_UliceZamianaUlic_Update
ON UZU_UliceZamianaUlic
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UZU_UliceZamianaUlic'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UZU_UliceZamianaUlic'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (UZU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UZU_ID FROM INSERTED i WHERE i.UZU_ULIIDUsuwany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UZU_ID FROM INSERTED i WHERE i.UZU_ULIIDZastepujacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'UZU_UliceZamianaUlic' 

END 

DECLARE 
    @UZU_ID int, 
    @UZU_ULIIDUsuwany int, 
    @UZU_ULIIDZastepujacy int 

DECLARE 
    @UZU_ID_old int, 
    @UZU_ULIIDUsuwany_old int, 
    @UZU_ULIIDZastepujacy_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UZU_ID, 
    UZU_ULIIDUsuwany, 
    UZU_ULIIDZastepujacy FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UZU_ID, 
       @UZU_ULIIDUsuwany, 
       @UZU_ULIIDZastepujacy 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UZU_ID_old = UZU_ID , 
            @UZU_ULIIDUsuwany_old = UZU_ULIIDUsuwany , 
            @UZU_ULIIDZastepujacy_old = UZU_ULIIDZastepujacy  
        FROM UZU_UliceZamianaUlic
        WHERE UZU_ID = @UZU_ID

        if (
            @UZU_ID <> @UZU_ID_old or 
            @UZU_ULIIDUsuwany <> @UZU_ULIIDUsuwany_old or 
            @UZU_ULIIDZastepujacy <> @UZU_ULIIDZastepujacy_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE UZU_UliceZamianaUlic with (ROWLOCK) SET 
       UZU_ID = @UZU_ID, 
       UZU_ULIIDUsuwany = @UZU_ULIIDUsuwany, 
       UZU_ULIIDZastepujacy = @UZU_ULIIDZastepujacy 
    WHERE UZU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UZU_ID FROM DELETED) ELSE @UZU_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UZU_UliceZamianaUlic'

END
";
			return (dbObj);
		}
	}
}
