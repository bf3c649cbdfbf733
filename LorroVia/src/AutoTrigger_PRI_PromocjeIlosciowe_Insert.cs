/*
 * Builds the DBStoredObject for an INSTEAD OF INSERT trigger on PRI_PromocjeIlosciowe, so the
 * trigger's SQL decides what reaches the table. For ordinary clients it first validates every
 * INSERTED row and applies the central-only rule, and the first failure rolls back the whole
 * statement. It then copies the rows into a numbered temporary table and inserts them one by one,
 * each under its given or a newly assigned ID. Each row is logged, and at the end the change is
 * recorded with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia 
{
	/// <summary>
	/// The temporary table #PRI_Dodane is filled by SELECT INTO from INSERTED, so it has every
	/// inserted column plus NrWiersza_Dodane. The cursor reads only the row number and PRI_ID. Each
	/// INSERT and each log lookup reads the remaining columns back by that number. After the loop
	/// the cursor is closed and deallocated.
	/// </summary>
	public class AutoTrigger_PRI_PromocjeIlosciowe_Insert
	{
		/// <summary>
		/// When APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger skips every
		/// validation, the central-only check and the per-row log. It still assigns IDs, inserts
		/// the rows and calls spTZM_ZapiszZmiane.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{	
			// The first check compares INSERTED with rows already in the table, not the inserted
			// rows with one another. Example: inserting PRI_ID 5 while row 5 exists raises the
			// error and rolls back. A NULL PRI_ID never compares equal, so it passes and later
			// gets a new ID. A PRI_ID of 0 passes unless a stored row has ID 0.
			DBStoredObject dbso = new DBStoredObject();
			// Same name as the trigger created in _Text.
			dbso._Name = "AutoTrigger_PRI_PromocjeIlosciowe_Insert";
			// After the duplicate-ID check, the checks run in this order. PRI_Nr must not be null
			// and must be at least 1. PRI_Skrot and PRI_Nazwa must not be null, and their LEN must
			// not be below 1. PRI_Ilosc and PRI_Cena must not be null. Last come the eight link
			// columns: each may be NULL, but a non-null value must exist in its table. LEN ignores
			// trailing spaces, so a Skrot of three spaces has length 0 and is rejected. Each
			// failure raises severity 16, rolls back and returns, so one bad row cancels a whole
			// multi-row insert.
			dbso._Typ = DBStoredObjectTypes.TR;
			// Rows are inserted one at a time. An ID that is null, zero or negative gets a new
			// value from spPodajIDDlaTabeli. Each row is matched back by its number in a numbered
			// copy of INSERTED, so it is inserted once, under its own ID. The DECLARE statements
			// inside the loop are scoped to the batch, which is why they can sit there. The log
			// text comes from PRI_Nazwa, and that is never null by the time it is read because the
			// earlier checks reject null names. spTZM_ZapiszZmiane runs once per statement, after
			// all rows are handled.
			dbso._Text =
@"
CREATE TRIGGER AutoTrigger_PRI_PromocjeIlosciowe_Insert
ON PRI_PromocjeIlosciowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRI_PromocjeIlosciowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRI_PromocjeIlosciowe'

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
    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i, PRI_PromocjeIlosciowe x WHERE i.PRI_ID = x.PRI_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID from inserted i where len(i.PRI_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE LEN(i.PRI_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Ilość.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Cena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cena.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_PRNID FROM INSERTED i 
        WHERE PRI_PRNID IS NOT NULL AND PRI_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_PRTID FROM INSERTED i 
        WHERE PRI_PRTID IS NOT NULL AND PRI_PRTID NOT IN (SELECT PRT_ID FROM PRT_PromocjeTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRT_PromocjeTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_ARTID FROM INSERTED i 
        WHERE PRI_ARTID IS NOT NULL AND PRI_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_KATID FROM INSERTED i 
        WHERE PRI_KATID IS NOT NULL AND PRI_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_CTLID FROM INSERTED i 
        WHERE PRI_CTLID IS NOT NULL AND PRI_CTLID NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_ARTIDNagrody FROM INSERTED i 
        WHERE PRI_ARTIDNagrody IS NOT NULL AND PRI_ARTIDNagrody NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_KATIDNagrody FROM INSERTED i 
        WHERE PRI_KATIDNagrody IS NOT NULL AND PRI_KATIDNagrody NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRI_CTLIDNagrody FROM INSERTED i 
        WHERE PRI_CTLIDNagrody IS NOT NULL AND PRI_CTLIDNagrody NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'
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
    WHERE TAM_TabelaNazwa = 'PRI_PromocjeIlosciowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PRI_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PRI_ID FROM #PRI_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PRI_PromocjeIlosciowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PRI_PromocjeIlosciowe with (ROWLOCK) (
       PRI_ID, 
       PRI_Nr, 
       PRI_Skrot, 
       PRI_Nazwa, 
       PRI_PRNID, 
       PRI_PRTID, 
       PRI_Ilosc, 
       PRI_ARTID, 
       PRI_KATID, 
       PRI_Zawartosc, 
       PRI_CTLID, 
       PRI_ARTIDNagrody, 
       PRI_KATIDNagrody, 
       PRI_ZawartoscNagrody, 
       PRI_CTLIDNagrody, 
       PRI_Cena, 
       PRI_WybierajNajtansze, 
       PRI_PRGID, 
       PRI_DataOd, 
       PRI_DataDo ) 
    SELECT
       @ustalony_id, 
       PRI_Nr, 
       PRI_Skrot, 
       PRI_Nazwa, 
       PRI_PRNID, 
       PRI_PRTID, 
       PRI_Ilosc, 
       PRI_ARTID, 
       PRI_KATID, 
       PRI_Zawartosc, 
       PRI_CTLID, 
       PRI_ARTIDNagrody, 
       PRI_KATIDNagrody, 
       PRI_ZawartoscNagrody, 
       PRI_CTLIDNagrody, 
       PRI_Cena, 
       PRI_WybierajNajtansze, 
       PRI_PRGID, 
       PRI_DataOd, 
       PRI_DataDo 
    FROM #PRI_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = PRI_Nazwa
        FROM #PRI_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'PRI_PromocjeIlosciowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PRI_PromocjeIlosciowe'

END
";
			
			// Example of the loop: INSERTED rows with PRI_ID NULL, NULL and 7 are numbered 1, 2
			// and 3, in no set order. Rows 1 and 2 get IDs from spPodajIDDlaTabeli, and row 3
			// keeps 7. Each is logged with LOTID 2 and its final ID as the key. The INSERT copies
			// twenty named columns, so a new table column must be added to both lists, in matching
			// order, or it is not copied. With an empty INSERTED the loop ends at once, but
			// spTZM_ZapiszZmiane still runs.
			return dbso;
		}
	}
}
