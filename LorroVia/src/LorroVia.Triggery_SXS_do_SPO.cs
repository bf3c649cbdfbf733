/*
 * Builds DBStoredObject descriptors whose _Text holds T-SQL CREATE TRIGGER scripts for several
 * tables. Each class has one static CreateStoredObject factory that fills in the name, the type
 * code and the script, then returns the object without running any SQL. The INSTEAD OF insert and
 * delete scripts validate rows and apply a central-site rule, unless APP_NAME() is one of three
 * listed application names. They then do the write themselves and finally call spTZM_ZapiszZmiane
 * with the table name. The Komunikacja scripts run after inserts or updates and clear matching
 * KMR_KomunikacjaRekordy entries. The factories share no state, so they can be called in any
 * order.
 */
namespace LorroVia
{
	/// <summary>
	/// Supplies the INSTEAD OF INSERT trigger for SXS_StaXSzu. Its script numbers the INSERTED rows
	/// with ROW_NUMBER because several incoming rows may share an SXS_ID of null or 0, and such a
	/// value cannot single out one row. The generated number picks exactly one row for each per-row
	/// INSERT.
	/// </summary>
	public class AutoTrigger_SXS_StaXSzu_Insert
	{
		/// <summary>
		/// Only fills in and returns a descriptor; it opens no connection and runs no SQL.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			// A new instance on every call, so a caller that changes one result does not affect
			// later calls.
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			// Must stay identical to the name in the CREATE TRIGGER text below, or the descriptor
			// and the script name different objects.
			storedObject._Name = "AutoTrigger_SXS_StaXSzu_Insert";
			// Casts the raw value 5 to DBStoredObjectTypes; every factory in this namespace uses
			// the same value.
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// The script replaces the INSERT, so rows reach SXS_StaXSzu only through its own
			// INSERT statement. Callers outside the three listed application names are refused if
			// any row reuses an existing SXS_ID, leaves STAID, SZUID, SZTID or Parametr null, or
			// points at a missing STA, SZU or SZT row. The first failing check raises severity 16,
			// rolls back the whole transaction and returns, so no row of the batch is stored. In
			// the loop, an ID of null, 0 or -3 is replaced by the spPodajIDDlaTabeli output, while
			// a positive ID is kept.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXS_StaXSzu_Insert
ON SXS_StaXSzu
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXS_StaXSzu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXS_StaXSzu'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.SXS_ID FROM INSERTED i, SXS_StaXSzu x WHERE i.SXS_ID = x.SXS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXS_ID FROM INSERTED i WHERE i.SXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXS_ID FROM INSERTED i WHERE i.SXS_SZUID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Szuflada.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXS_ID FROM INSERTED i WHERE i.SXS_SZTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ szuflady.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXS_ID FROM INSERTED i WHERE i.SXS_Parametr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Parametry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXS_STAID FROM INSERTED i 
        WHERE SXS_STAID IS NOT NULL AND SXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXS_SZUID FROM INSERTED i 
        WHERE SXS_SZUID IS NOT NULL AND SXS_SZUID NOT IN (SELECT SZU_ID FROM SZU_Szuflady))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SZU_Szuflady.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXS_SZTID FROM INSERTED i 
        WHERE SXS_SZTID IS NOT NULL AND SXS_SZTID NOT IN (SELECT SZT_ID FROM SZT_SzufladyTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SZT_SzufladyTypy.'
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
    WHERE TAM_TabelaNazwa = 'SXS_StaXSzu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXS_ID FROM #SXS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXS_StaXSzu', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXS_StaXSzu with (ROWLOCK) (
       SXS_ID, 
       SXS_STAID, 
       SXS_SZUID, 
       SXS_SZTID, 
       SXS_Parametr ) 
    SELECT
       @ustalony_id, 
       SXS_STAID, 
       SXS_SZUID, 
       SXS_SZTID, 
       SXS_Parametr 
    FROM #SXS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXS_StaXSzu'

END
";
			// The caller receives the freshly built descriptor; nothing is cached between calls.
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the INSTEAD OF INSERT trigger for SXO_StaXObr, built the same way as the
	/// SXS_StaXSzu factory above.
	/// </summary>
	public class AutoTrigger_SXO_StaXObr_Insert
	{
		/// <summary>
		/// Returns a new descriptor per call and executes nothing against the database.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			// Kept equal to the trigger name inside the script text.
			storedObject._Name = "AutoTrigger_SXO_StaXObr_Insert";
			// Same raw type value 5 as the other factories.
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// Same shape as the SXS script, with null checks on OBRID, STAID and CzasWyswietlania;
			// SXO_DataOd and SXO_DataDo are copied unchecked. The central-site block needs all of
			// these: the newest STA row for HOST_NAME() joined to a VSSP row with VSSP_CzyCentrala
			// 0, TAM flags for SXO_StaXObr with two-way sending 0, Nieusuwalna 0 and sending 1,
			// and an activity date before now plus 11 months. Example: a NULL
			// STA_DataOstatniejAktywnosci becomes getdate(), which is earlier, so the insert is
			// refused. With no matching STA row, the defaults (central 1, date NULL) let it
			// through.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXO_StaXObr_Insert
ON SXO_StaXObr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXO_StaXObr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXO_StaXObr'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.SXO_ID FROM INSERTED i, SXO_StaXObr x WHERE i.SXO_ID = x.SXO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXO_ID FROM INSERTED i WHERE i.SXO_OBRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Obrazek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXO_ID FROM INSERTED i WHERE i.SXO_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXO_ID FROM INSERTED i WHERE i.SXO_CzasWyswietlania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czas wyświetlania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXO_OBRID FROM INSERTED i 
        WHERE SXO_OBRID IS NOT NULL AND SXO_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXO_STAID FROM INSERTED i 
        WHERE SXO_STAID IS NOT NULL AND SXO_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'SXO_StaXObr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXO_ID FROM #SXO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXO_StaXObr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXO_StaXObr with (ROWLOCK) (
       SXO_ID, 
       SXO_OBRID, 
       SXO_STAID, 
       SXO_CzasWyswietlania, 
       SXO_DataOd, 
       SXO_DataDo ) 
    SELECT
       @ustalony_id, 
       SXO_OBRID, 
       SXO_STAID, 
       SXO_CzasWyswietlania, 
       SXO_DataOd, 
       SXO_DataDo 
    FROM #SXO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXO_StaXObr'

END
";
			// Hands back the populated descriptor.
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies an AFTER UPDATE trigger on SXC_SspXCen that removes communication records for the
	/// updated rows.
	/// </summary>
	public class AutoTrigger_SXC_SspXCen_Update_Komunikacja
	{
		/// <summary>
		/// Builds the descriptor without touching the database.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			// Matches the name in the CREATE TRIGGER text.
			storedObject._Name = "AutoTrigger_SXC_SspXCen_Update_Komunikacja";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// After an UPDATE, deletes every KMR_KomunikacjaRekordy row tagged 'SXC' whose
			// KMR_TabelaID equals an SXC_ID in Inserted. Inserted holds the values after the
			// update, so matching uses the new IDs. An update touching no rows joins nothing and
			// deletes nothing.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXC_SspXCen_Update_Komunikacja 
    ON SXC_SspXCen AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXC' AND KMR_TabelaID = SXC_ID

END
";
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the AFTER INSERT counterpart of the SXC_SspXCen communication trigger.
	/// </summary>
	public class AutoTrigger_SXC_SspXCen_Insert_Komunikacja
	{
		/// <summary>
		/// Returns a fresh descriptor on each call.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			storedObject._Name = "AutoTrigger_SXC_SspXCen_Insert_Komunikacja";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// Unlike most scripts here, the text starts directly with CREATE TRIGGER, with no
			// leading newline. After an INSERT it deletes KMR rows tagged 'SXC' whose KMR_TabelaID
			// equals a newly inserted SXC_ID, the same join as the update trigger.
			storedObject._Text = @"CREATE TRIGGER AutoTrigger_SXC_SspXCen_Insert_Komunikacja 
    ON SXC_SspXCen AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXC' AND KMR_TabelaID = SXC_ID

END
";
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the INSTEAD OF DELETE trigger for SXA_SsgXArt.
	/// </summary>
	public class AutoTrigger_SXA_SsgXArt_Delete
	{
		/// <summary>
		/// Only builds and returns the descriptor.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			storedObject._Name = "AutoTrigger_SXA_SsgXArt_Delete";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// For callers outside the three listed application names, applies the same
			// central-site rule as the insert scripts, reading the TAM flags for SXA_SsgXArt, with
			// no per-row checks. A refusal raises severity 16 and rolls back, so nothing is
			// removed. Otherwise the script deletes the rows whose SXA_ID appears in DELETED and
			// then calls spTZM_ZapiszZmiane. A delete matching no rows still reaches that call,
			// because the trigger fires for every DELETE statement.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXA_SsgXArt_Delete
ON SXA_SsgXArt
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXA_SsgXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXA_SsgXArt'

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
    WHERE TAM_TabelaNazwa = 'SXA_SsgXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXA_SsgXArt WHERE SXA_ID IN (SELECT d.SXA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXA_SsgXArt'

END
";
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the INSTEAD OF DELETE trigger for STG_SrodkiTrwaleGrupy.
	/// </summary>
	public class AutoTrigger_STG_SrodkiTrwaleGrupy_Delete
	{
		/// <summary>
		/// Returns a new descriptor; no SQL is run here.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			storedObject._Name = "AutoTrigger_STG_SrodkiTrwaleGrupy_Delete";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// For callers outside the three listed application names, every DELETE on
			// STG_SrodkiTrwaleGrupy raises a severity 16 error and rolls back the transaction, so
			// the targeted rows stay. Unlike the other delete script, no workstation or TAM lookup
			// is involved, so the refusal does not depend on the host.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_STG_SrodkiTrwaleGrupy_Delete
ON STG_SrodkiTrwaleGrupy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STG_SrodkiTrwaleGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STG_SrodkiTrwaleGrupy'

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik 
  RAISERROR(@komunikat, 16, 1)
  ROLLBACK TRAN
  RETURN
  END
END
";
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the AFTER UPDATE communication trigger for SSP_StanowiskaSprzedazy.
	/// </summary>
	public class AutoTrigger_SSP_StanowiskaSprzedazy_Update_Komunikacja
	{
		/// <summary>
		/// Builds the descriptor only.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			storedObject._Name = "AutoTrigger_SSP_StanowiskaSprzedazy_Update_Komunikacja";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// Deletes KMR_KomunikacjaRekordy rows tagged 'SSP' whose KMR_TabelaID equals an SSP_ID
			// from Inserted, which holds the post-update values.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SSP_StanowiskaSprzedazy_Update_Komunikacja 
    ON SSP_StanowiskaSprzedazy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSP' AND KMR_TabelaID = SSP_ID

END
";
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the AFTER INSERT communication trigger for SSP_StanowiskaSprzedazy.
	/// </summary>
	public class AutoTrigger_SSP_StanowiskaSprzedazy_Insert_Komunikacja
	{
		/// <summary>
		/// Returns a fresh descriptor each time.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			storedObject._Name = "AutoTrigger_SSP_StanowiskaSprzedazy_Insert_Komunikacja";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// After an INSERT, clears KMR rows tagged 'SSP' for the newly inserted SSP_ID values,
			// using the same join as the update script.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SSP_StanowiskaSprzedazy_Insert_Komunikacja 
    ON SSP_StanowiskaSprzedazy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSP' AND KMR_TabelaID = SSP_ID

END
";
			return storedObject;
		}
	}

	/// <summary>
	/// Supplies the AFTER INSERT communication trigger for SPO_StanowiskaPracyOperatorow. No
	/// matching update trigger is built in this namespace.
	/// </summary>
	public class AutoTrigger_SPO_StanowiskaPracyOperatorow_Insert_Komunikacja
	{
		/// <summary>
		/// Only fills in and returns the descriptor.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
			storedObject._Name = "AutoTrigger_SPO_StanowiskaPracyOperatorow_Insert_Komunikacja";
			storedObject._Typ = (TortaDor.DBStoredObjectTypes)5;
			// After an INSERT, deletes KMR_KomunikacjaRekordy rows tagged 'SPO' whose KMR_TabelaID
			// equals a newly inserted SPO_ID.
			storedObject._Text = @"CREATE TRIGGER AutoTrigger_SPO_StanowiskaPracyOperatorow_Insert_Komunikacja 
    ON SPO_StanowiskaPracyOperatorow AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SPO' AND KMR_TabelaID = SPO_ID

END
";
			return storedObject;
		}
	}
}
