/*
 * Builds database trigger definitions as DBStoredObject values. Each class has a static
 * CreateStoredObject that sets a name matching its trigger, the TR type and the full T-SQL CREATE
 * TRIGGER text, then returns the object. Nothing here runs the SQL, so the calling code decides
 * when the scripts reach the database. There are two kinds of trigger. INSTEAD OF triggers check
 * rows, assign or keep keys, write the rows themselves and finish with spTZM_ZapiszZmiane. Short
 * AFTER triggers clear matching KMR_KomunikacjaRekordy entries when rows are inserted or updated.
 */
namespace LorroVia
{
	using TortaDor;

	#region [AutoTrigger_RAH_RabatyHotelowe_Insert]
	/// <summary>
	/// Holds the factory for the INSTEAD OF INSERT trigger on RAH_RabatyHotelowe, which replaces a
	/// plain insert with checked inserts done one row at a time.
	/// </summary>
	public class AutoTrigger_RAH_RabatyHotelowe_Insert
	{
		/// <summary>
		/// Each call builds a new DBStoredObject and fills three fields; no database work happens
		/// here.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject so = new DBStoredObject();
			so._Name = @"AutoTrigger_RAH_RabatyHotelowe_Insert";
			// Every factory in this namespace sets this same TR value next to a script that starts
			// with CREATE TRIGGER.
			so._Typ = DBStoredObjectTypes.TR;
			// Unless APP_NAME() is one of the three listed service names, the script rejects the
			// whole batch at the first failing check, in this order: an RAH_ID already in the
			// table, a NULL name, an empty name, a name already stored, a NULL RAH_ARTID, and an
			// RAH_ARTID missing from ART_Artykuly. LEN ignores trailing spaces, so a name of only
			// spaces also counts as empty. Each failure raises severity 16, rolls back and
			// returns. Names are compared only with stored rows, not with other rows in the same
			// batch.
			so._Text = @"
CREATE TRIGGER AutoTrigger_RAH_RabatyHotelowe_Insert
ON RAH_RabatyHotelowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RAH_RabatyHotelowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RAH_RabatyHotelowe'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i, RAH_RabatyHotelowe x WHERE i.RAH_ID = x.RAH_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa rabatu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE LEN(i.RAH_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i, RAH_RabatyHotelowe x WHERE i.RAH_Nazwa = x.RAH_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł sprzedawany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RAH_ARTID FROM INSERTED i 
        WHERE RAH_ARTID IS NOT NULL AND RAH_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'RAH_RabatyHotelowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RAH_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RAH_ID FROM #RAH_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RAH_RabatyHotelowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RAH_RabatyHotelowe with (ROWLOCK) (
       RAH_ID, 
       RAH_Nazwa, 
       RAH_ARTID, 
       RAH_Ilosc, 
       RAH_IloscDniDoRezerwacji, 
       RAH_ProcentOblozenia, 
       RAH_ProcentRabatu, 
       RAH_DataOd, 
       RAH_DataDo, 
       RAH_CzyZablokowany, 
       RAH_KwotaZmianyCeny, 
       RAH_CzyLiczycTylkoPrzekroczone ) 
    SELECT
       @ustalony_id, 
       RAH_Nazwa, 
       RAH_ARTID, 
       RAH_Ilosc, 
       RAH_IloscDniDoRezerwacji, 
       RAH_ProcentOblozenia, 
       RAH_ProcentRabatu, 
       RAH_DataOd, 
       RAH_DataDo, 
       RAH_CzyZablokowany, 
       RAH_KwotaZmianyCeny, 
       RAH_CzyLiczycTylkoPrzekroczone 
    FROM #RAH_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RAH_RabatyHotelowe'

END
";

			// After the checks, the script copies INSERTED into #RAH_Dodane with an arbitrary
			// ROW_NUMBER and inserts the rows one by one. It picks each row back by that number
			// because RAH_ID need not be unique within the batch. An RAH_ID that is NULL or not
			// above zero gets a new value from spPodajIDDlaTabeli, and any other value is kept.
			// For example, rows with RAH_ID 0, 0 and 57 end up with two generated IDs and 57. This
			// loop and spTZM_ZapiszZmiane run for service callers too.
			return so;
		}
	}// public class AutoTrigger_RAH_RabatyHotelowe_Insert
	#endregion

	
	#region [AutoTrigger_PXZ_PosXZgz_Update_Komunikacja]
	/// <summary>
	/// Factory for an AFTER UPDATE trigger on PXZ_PosXZgz.
	/// </summary>
	public class AutoTrigger_PXZ_PosXZgz_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject so = new DBStoredObject();
			so._Name = @"AutoTrigger_PXZ_PosXZgz_Update_Komunikacja";
			so._Typ = DBStoredObjectTypes.TR;
			// For each updated row, the trigger deletes KMR_KomunikacjaRekordy entries whose
			// KMR_TabelaNazwa is 'PXZ' and whose KMR_TabelaID equals the row's PXZ_ID from
			// Inserted. A row with no such entries deletes nothing. The trigger does not test
			// APP_NAME(), so every caller sets it off.
			so._Text = @"
CREATE TRIGGER AutoTrigger_PXZ_PosXZgz_Update_Komunikacja 
    ON PXZ_PosXZgz AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PXZ' AND KMR_TabelaID = PXZ_ID

END
";

			return so;
		}
	}// public class AutoTrigger_PXZ_PosXZgz_Update_Komunikacja
	#endregion

	
	#region [AutoTrigger_PXG_PrcXSsg_Insert]
	/// <summary>
	/// Factory for the INSTEAD OF INSERT trigger on PXG_PrcXSsg, which follows the same
	/// check-then-insert pattern as the RAH_RabatyHotelowe insert script but with fewer checks.
	/// </summary>
	public class AutoTrigger_PXG_PrcXSsg_Insert
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject so = new DBStoredObject();
			so._Name = @"AutoTrigger_PXG_PrcXSsg_Insert";
			so._Typ = DBStoredObjectTypes.TR;
			// Outside the service applications, a batch fails on an existing PXG_ID, a NULL
			// PXG_PRCID or a NULL PXG_SSGID. Neither key is looked up in another table. The
			// central-only rule fails the batch only when the latest STA_Stanowiska row for
			// HOST_NAME() has VSSP_CzyCentrala 0, TAM_CzyWysylkaDwukierunkowa and
			// TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, and the activity date is
			// before now plus 11 months. A station active today passes that date test. A missing
			// station row or metadata row leaves a default of 1 in place, so the insert goes
			// through.
			so._Text = @"
CREATE TRIGGER AutoTrigger_PXG_PrcXSsg_Insert
ON PXG_PrcXSsg
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXG_PrcXSsg'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXG_PrcXSsg'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.PXG_ID FROM INSERTED i, PXG_PrcXSsg x WHERE i.PXG_ID = x.PXG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXG_ID FROM INSERTED i WHERE i.PXG_PRCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PXG_PRCID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXG_ID FROM INSERTED i WHERE i.PXG_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PXG_SSGID.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'PXG_PrcXSsg' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PXG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PXG_ID FROM #PXG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PXG_PrcXSsg', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PXG_PrcXSsg with (ROWLOCK) (
       PXG_ID, 
       PXG_PRCID, 
       PXG_SSGID ) 
    SELECT
       @ustalony_id, 
       PXG_PRCID, 
       PXG_SSGID 
    FROM #PXG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PXG_PrcXSsg'

END
";

			// Row handling matches the RAH script: a PXG_ID that is NULL or not above zero is
			// replaced from spPodajIDDlaTabeli, any other is kept, and spTZM_ZapiszZmiane runs
			// once after the loop.
			return so;
		}
	}// public class AutoTrigger_PXG_PrcXSsg_Insert
	#endregion

	
	#region [AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update_Komunikacja]
	/// <summary>
	/// Factory for the AFTER UPDATE trigger that clears KMR_KomunikacjaRekordy entries tagged 'PWM'
	/// for updated PWM_PrzedzialyWiekoweMiedzynarodoweOpisy rows.
	/// </summary>
	public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject so = new DBStoredObject();
			so._Name = @"AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update_Komunikacja";
			so._Typ = DBStoredObjectTypes.TR;
			so._Text = @"
CREATE TRIGGER AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update_Komunikacja 
    ON PWM_PrzedzialyWiekoweMiedzynarodoweOpisy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PWM' AND KMR_TabelaID = PWM_ID

END
";

			return so;
		}
	}// public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update_Komunikacja
	#endregion

	
	#region [AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update]
	/// <summary>
	/// Factory for the INSTEAD OF UPDATE trigger on PWM_PrzedzialyWiekoweMiedzynarodoweOpisy, which
	/// checks, applies and logs each updated row itself.
	/// </summary>
	public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update
	{
		/// <summary>
		/// Only the script text differs between the factories; the building steps are the same in
		/// each.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject so = new DBStoredObject();
			so._Name = @"AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update";
			so._Typ = DBStoredObjectTypes.TR;
			// For callers other than the service applications, the script rejects any update that
			// names PWM_ID in its SET list and any row with a NULL PWM_KPWID, PWM_JEZID or
			// PWM_Nazwa. Only when those columns are in the SET list does it also reject an empty
			// name, or a PWM_KPWID or PWM_JEZID missing from KPW_KontrahenciPrzedzialyWiekowe or
			// JEZ_Jezyki. IF UPDATE is true whenever a column is assigned, even to its current
			// value. The central-only test is not made here but row by row in the cursor, because
			// it needs the change flag.
			so._Text = @"
CREATE TRIGGER AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update
ON PWM_PrzedzialyWiekoweMiedzynarodoweOpisy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'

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
    IF UPDATE (PWM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE i.PWM_KPWID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE i.PWM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE i.PWM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PWM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE LEN(i.PWM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (PWM_KPWID)
    BEGIN
        IF EXISTS(SELECT i.PWM_KPWID FROM INSERTED i 
            WHERE PWM_KPWID IS NOT NULL AND PWM_KPWID NOT IN (SELECT KPW_ID FROM KPW_KontrahenciPrzedzialyWiekowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KPW_KontrahenciPrzedzialyWiekowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PWM_JEZID)
    BEGIN
        IF EXISTS(SELECT i.PWM_JEZID FROM INSERTED i 
            WHERE PWM_JEZID IS NOT NULL AND PWM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy' 

END 

DECLARE 
    @PWM_ID int, 
    @PWM_KPWID tinyint, 
    @PWM_JEZID tinyint, 
    @PWM_Nazwa nvarchar(50) 

DECLARE 
    @PWM_ID_old int, 
    @PWM_KPWID_old tinyint, 
    @PWM_JEZID_old tinyint, 
    @PWM_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PWM_ID, 
    PWM_KPWID, 
    PWM_JEZID, 
    PWM_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PWM_ID, 
       @PWM_KPWID, 
       @PWM_JEZID, 
       @PWM_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PWM_ID_old = PWM_ID , 
            @PWM_KPWID_old = PWM_KPWID , 
            @PWM_JEZID_old = PWM_JEZID , 
            @PWM_Nazwa_old = PWM_Nazwa  
        FROM PWM_PrzedzialyWiekoweMiedzynarodoweOpisy
        WHERE PWM_ID = @PWM_ID

        if (
            @PWM_ID <> @PWM_ID_old or 
            @PWM_KPWID <> @PWM_KPWID_old or 
            @PWM_JEZID <> @PWM_JEZID_old or 
            @PWM_Nazwa <> @PWM_Nazwa_old 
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
    UPDATE PWM_PrzedzialyWiekoweMiedzynarodoweOpisy with (ROWLOCK) SET 
       PWM_ID = @PWM_ID, 
       PWM_KPWID = @PWM_KPWID, 
       PWM_JEZID = @PWM_JEZID, 
       PWM_Nazwa = @PWM_Nazwa 
    WHERE PWM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PWM_ID FROM DELETED) ELSE @PWM_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PWM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PWM_ID,
            @LOG_Tabela = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'

END
";

			// Inside the cursor, old values are read from the table itself, which still holds them
			// because the trigger runs instead of the update. Any difference sets the change flag.
			// The flag is never reset, so after one row differs, every later row counts as
			// changed. The UPDATE matches on DELETED's PWM_ID when exactly one row was updated,
			// and on the new PWM_ID otherwise. For example, a service caller's single-row change
			// of PWM_ID 5 to 9 rewrites row 5 with key 9. Non-service callers get a
			// spLOG_ZapiszAuto entry for each row.
			return so;
		}
	}// public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Update
	#endregion

	
	#region [AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert_Komunikacja]
	/// <summary>
	/// Factory for the AFTER INSERT counterpart of the PWM communication trigger.
	/// </summary>
	public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject so = new DBStoredObject();
			so._Name = @"AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert_Komunikacja";
			so._Typ = DBStoredObjectTypes.TR;
			// As in the update version, inserted rows delete KMR_KomunikacjaRekordy entries whose
			// KMR_TabelaNazwa is 'PWM' and whose ID equals the new PWM_ID. A key that a new row
			// reuses therefore loses any entries stored under it.
			so._Text = @"
CREATE TRIGGER AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert_Komunikacja 
    ON PWM_PrzedzialyWiekoweMiedzynarodoweOpisy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PWM' AND KMR_TabelaID = PWM_ID

END
";

			// Returns the filled object; the factory keeps no state, so repeated calls give
			// separate objects with the same field values.
			return so;
		}
	}// public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert_Komunikacja
	#endregion

}
