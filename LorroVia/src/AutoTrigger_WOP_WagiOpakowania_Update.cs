/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on WOP_WagiOpakowania as SQL text held in
 * a DBStoredObject. Because the trigger replaces the update, a row changes only when the trigger's
 * own cursor loop writes it back. Any RAISERROR followed by ROLLBACK and RETURN therefore leaves
 * the table as it was. Callers whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or
 * SQLRemoting skip validation, the head-office check and the audit log. Every caller still gets
 * the per-row write and the closing spTZM_ZapiszZmiane call.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// For ordinary callers the trigger checks the whole INSERTED set before writing anything.
	/// WOP_ID may not appear in the SET list, even with an unchanged value, and WOP_Nr, WOP_Nazwa,
	/// WOP_WAGID and WOP_Masa may not be NULL. Only when their column is in the SET list must
	/// WOP_Nr be at least 1, WOP_Nazwa have a LEN of at least 1 and WOP_WAGID match a WAG_ID in
	/// WAG_Wagi. LEN ignores trailing spaces, so a name of three spaces measures 0 and is rejected.
	/// </summary>
	public class AutoTrigger_WOP_WagiOpakowania_Update
	{
		/// <summary>
		/// Returns a new object on each call with name, type and CREATE TRIGGER text set; it does
		/// not run the SQL. Inside the trigger a cursor walks INSERTED and, for each row, compares
		/// the new values with the stored row of that WOP_ID, applies the head-office check, writes
		/// the row and logs it. When DELETED holds exactly one row, the UPDATE finds its target by
		/// the old WOP_ID taken from DELETED. An exempt caller can thus move row 5 to key 7. With
		/// two or more rows it matches on the new WOP_ID.
		/// </summary>
		public static DBStoredObject CreateStoredObject() 
		{
			DBStoredObject Result = new DBStoredObject();
			// Holds the same string as the trigger name in the CREATE TRIGGER text.
			Result._Name="AutoTrigger_WOP_WagiOpakowania_Update";
			Result._Typ = DBStoredObjectTypes.TR;
			// The workstation row is chosen by HOST_NAME(), taking the one with the latest
			// STA_DataOstatniejAktywnosci. The table flags come from TAM_TabeleMetadane. If a
			// lookup finds nothing its defaults stay, and the default @runCzyCentrala of 1 alone
			// keeps the check from firing. A row is rejected only when @runCzyCentrala is 0,
			// TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane
			// is 1, a compared field differed from the stored row, and the activity date is
			// earlier than eleven months after GETDATE().
			Result._Text = @"
CREATE TRIGGER AutoTrigger_WOP_WagiOpakowania_Update
ON WOP_WagiOpakowania
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WOP_WagiOpakowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WOP_WagiOpakowania'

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
    IF UPDATE (WOP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WOP_Nr)
    BEGIN
        IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WOP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE LEN(i.WOP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_WAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Waga do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Masa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Masa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WOP_WAGID)
    BEGIN
        IF EXISTS(SELECT i.WOP_WAGID FROM INSERTED i 
            WHERE WOP_WAGID IS NOT NULL AND WOP_WAGID NOT IN (SELECT WAG_ID FROM WAG_Wagi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAG_Wagi.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    WHERE TAM_TabelaNazwa = 'WOP_WagiOpakowania' 

END 

DECLARE 
    @WOP_ID int, 
    @WOP_Nr int, 
    @WOP_Nazwa nvarchar(50), 
    @WOP_WAGID int, 
    @WOP_Masa decimal(9, 3) 

DECLARE 
    @WOP_ID_old int, 
    @WOP_Nr_old int, 
    @WOP_Nazwa_old nvarchar(50), 
    @WOP_WAGID_old int, 
    @WOP_Masa_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    WOP_ID, 
    WOP_Nr, 
    WOP_Nazwa, 
    WOP_WAGID, 
    WOP_Masa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @WOP_ID, 
       @WOP_Nr, 
       @WOP_Nazwa, 
       @WOP_WAGID, 
       @WOP_Masa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @WOP_ID_old = WOP_ID , 
            @WOP_Nr_old = WOP_Nr , 
            @WOP_Nazwa_old = WOP_Nazwa , 
            @WOP_WAGID_old = WOP_WAGID , 
            @WOP_Masa_old = WOP_Masa  
        FROM WOP_WagiOpakowania
        WHERE WOP_ID = @WOP_ID

        if (
            @WOP_ID <> @WOP_ID_old or 
            @WOP_Nr <> @WOP_Nr_old or 
            @WOP_Nazwa <> @WOP_Nazwa_old or 
            @WOP_WAGID <> @WOP_WAGID_old or 
            @WOP_Masa <> @WOP_Masa_old 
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
    UPDATE WOP_WagiOpakowania with (ROWLOCK) SET 
       WOP_ID = @WOP_ID, 
       WOP_Nr = @WOP_Nr, 
       WOP_Nazwa = @WOP_Nazwa, 
       WOP_WAGID = @WOP_WAGID, 
       WOP_Masa = @WOP_Masa 
    WHERE WOP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT WOP_ID FROM DELETED) ELSE @WOP_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @WOP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @WOP_ID,
            @LOG_Tabela = 'WOP_WagiOpakowania',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'WOP_WagiOpakowania'

END
";
			// Each audit entry carries the new WOP_Nazwa, the row's WOP_ID as its key, and the
			// operator and workstation ids found by the HOST_NAME() lookup. spTZM_ZapiszZmiane
			// then runs once for the table, after the cursor is closed.
			return Result;
		}
	}
}
