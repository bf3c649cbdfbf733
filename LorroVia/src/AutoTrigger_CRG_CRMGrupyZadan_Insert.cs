/*
 * Builds, as a TortaDor.DBStoredObject, an INSTEAD OF INSERT trigger on CRG_CRMGrupyZadan. Unless
 * APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger first checks the inserted
 * rows: the ID is not taken, and the name is present, not empty and not taken. It then reads the
 * calling workstation and the table metadata to decide whether a branch may insert. After that it
 * copies INSERTED into a numbered temp table and walks it with a cursor, settling each row's ID
 * and inserting the row. It finally calls spTZM_ZapiszZmiane once for the table. Each failed check
 * raises a severity 16 error and rolls back the whole transaction.
 */
namespace LorroVia
{
    public class AutoTrigger_CRG_CRMGrupyZadan_Insert
    {
        /// <summary>
        /// Builds a new object on each call; it only holds the SQL text and does not touch the
        /// database.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dsoDBStoredObject = new TortaDor.DBStoredObject();
            dsoDBStoredObject._Name = "AutoTrigger_CRG_CRMGrupyZadan_Insert";
            // Because the trigger is INSTEAD OF, rows reach the table only through the INSERT in
            // its cursor loop. Example: a batch with CRG_ID 0 and CRG_ID 15, neither clashing with
            // stored rows, stores the first under an ID from spPodajIDDlaTabeli and the second
            // under 15. LEN ignores trailing spaces, so a name made only of spaces has length 0
            // and is refused as empty. The three service app names skip every check, including the
            // head-office one, but still get IDs assigned. With no TAM_TabeleMetadane row for the
            // table, two-way sending stays 1 and the head-office block cannot fire.
            dsoDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Duplicate ID and duplicate name are checked only against rows already in the table,
            // not between rows of the same batch. In this trigger the essential-change flag starts
            // at 1, so any insert from a branch that meets the metadata conditions is refused. An
            // ID that is NULL or <= 0 gets a new value from spPodajIDDlaTabeli. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID. The @strObiekt block has no effect; there is no log call here.
            dsoDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CRG_CRMGrupyZadan_Insert
ON CRG_CRMGrupyZadan
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CRG_CRMGrupyZadan'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CRG_CRMGrupyZadan'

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
    IF EXISTS (SELECT i.CRG_ID FROM INSERTED i, CRG_CRMGrupyZadan x WHERE i.CRG_ID = x.CRG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CRG_ID FROM INSERTED i WHERE i.CRG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa grupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CRG_ID FROM INSERTED i WHERE LEN(i.CRG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CRG_ID FROM INSERTED i, CRG_CRMGrupyZadan x WHERE i.CRG_Nazwa = x.CRG_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'CRG_CRMGrupyZadan' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #CRG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, CRG_ID FROM #CRG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'CRG_CRMGrupyZadan', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO CRG_CRMGrupyZadan with (ROWLOCK) (
       CRG_ID, 
       CRG_Nazwa, 
       CRG_CzyDomyslna, 
       CRG_Kolor, 
       CRG_CzyNieobecnoscWPracy, 
       CRG_CzyUslugaPlatna, 
       CRG_CzyDzialanieHandlowe ) 
    SELECT
       @ustalony_id, 
       CRG_Nazwa, 
       CRG_CzyDomyslna, 
       CRG_Kolor, 
       CRG_CzyNieobecnoscWPracy, 
       CRG_CzyUslugaPlatna, 
       CRG_CzyDzialanieHandlowe 
    FROM #CRG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'CRG_CRMGrupyZadan'

END
";

    // The caller receives the object with _Name, _Typ and _Text set, the only members this method
    // fills in.
    return dsoDBStoredObject;
        }
    }
} 
