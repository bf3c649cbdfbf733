/*
 * Creates the stored definition of an INSTEAD OF INSERT trigger on PNN_PromocjeNazwy. For callers
 * outside three exempt APP_NAME() values, the trigger first checks the whole statement. It rejects
 * a reused ID, a missing promotion, language or name, an empty or already used name, and absent
 * parents, then applies the branch lock once for the statement. Every caller then goes through the
 * same cursor loop, which settles each row's ID and inserts it, and spTZM_ZapiszZmiane runs once
 * afterwards.
 */
namespace LorroVia
{

public class AutoTrigger_PNN_PromocjeNazwy_Insert
{
    /// <summary>
    /// Each call builds a new object. The SQL text is fixed and takes no parameters.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
        // Example: incoming rows with PNN_ID 7, 0 and NULL keep 7 and get two IDs from
        // spPodajIDDlaTabeli, because ISNULL turns NULL into 0 before the <= 0 test. A non-exempt
        // insert of 7 was already rejected if a stored row has ID 7. ROW_NUMBER uses ORDER BY
        // (SELECT NULL), so the order in which rows receive generated IDs is not defined.
        TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
        dbObj._Name = "AutoTrigger_PNN_PromocjeNazwy_Insert";
        // Unlike the update triggers, the change flag is preset to 1, because every insert counts
        // as a change. A station with @runCzyCentrala 0, @runCzyWysylkaDwukierunkowa 0,
        // @runCzyTabelaNieusuwalna 0 and @runCzyWysylacDane 1 is therefore blocked from any insert
        // unless its last activity is at least 11 months ahead.
        dbObj._Typ = TortaDor.DBStoredObjectTypes.TR; // TRIGGER
        // The ID check joins INSERTED to the table on PNN_ID, so null IDs never match, and an ID
        // of 0 or less collides only if such an ID is stored. LEN ignores trailing spaces, so a
        // name made only of spaces has length 0 and is rejected. The name test compares against
        // every stored row regardless of PNN_PRNID or PNN_JEZID. Both parent checks run for every
        // row.
        dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PNN_PromocjeNazwy_Insert
ON PNN_PromocjeNazwy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PNN_PromocjeNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PNN_PromocjeNazwy'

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
    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i, PNN_PromocjeNazwy x WHERE i.PNN_ID = x.PNN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE i.PNN_PRNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Promocja.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE i.PNN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Jezyk.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE i.PNN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i WHERE LEN(i.PNN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PNN_ID FROM INSERTED i, PNN_PromocjeNazwy x WHERE i.PNN_Nazwa = x.PNN_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PNN_PRNID FROM INSERTED i 
        WHERE PNN_PRNID IS NOT NULL AND PNN_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PNN_JEZID FROM INSERTED i 
        WHERE PNN_JEZID IS NOT NULL AND PNN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'PNN_PromocjeNazwy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PNN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PNN_ID FROM #PNN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PNN_PromocjeNazwy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PNN_PromocjeNazwy with (ROWLOCK) (
       PNN_ID, 
       PNN_PRNID, 
       PNN_JEZID, 
       PNN_Nazwa ) 
    SELECT
       @ustalony_id, 
       PNN_PRNID, 
       PNN_JEZID, 
       PNN_Nazwa 
    FROM #PNN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PNN_PromocjeNazwy'

END
";

        // The branch-lock check in the text runs only after all field checks pass. It needs a
        // workstation row matching HOST_NAME() and a TAM_TabeleMetadane row for the table; without
        // them the defaults leave head-office mode on and the insert goes ahead. Inside the loop,
        // a PNN_ID of null or 0 or less gets a new ID from spPodajIDDlaTabeli. Each row is copied
        // by its number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
        return dbObj;
    }
    }
}
