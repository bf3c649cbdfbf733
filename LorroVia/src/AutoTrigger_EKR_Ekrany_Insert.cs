/*
 * Produces the SQL text of an INSTEAD OF INSERT trigger on EKR_Ekrany, wrapped in a DBStoredObject
 * for the caller to deploy. The trigger first validates the whole inserted set. It then reads the
 * calling workstation and the table's metadata to decide whether this site may add rows. Only
 * after that does it copy the rows one at a time into the table, each with an assigned ID. Any
 * failed check raises severity 16 and runs ROLLBACK TRAN, which undoes the caller's whole
 * transaction and not just this statement.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for EKR_Ekrany. Validation and the head-office check
    /// are skipped for the S4HSerwis, S4HSerwisApp and SQLRemoting application names.
    /// </summary>
    public class AutoTrigger_EKR_Ekrany_Insert
    {
        /// <summary>
        /// Builds the object by setting its name, type and trigger text. In that text the
        /// head-office refusal needs all of these at once: a matching workstation whose sales point
        /// has VSSP_CzyCentrala 0, metadata with two-way sending 0, not-undeletable 0 and send-data
        /// 1, and a last activity earlier than now plus 11 months. ZmianaIstotnychPol is fixed at 1
        /// for inserts. For example, a branch workstation last active yesterday passes the date
        /// test, so the insert is refused. If the TAM_TabeleMetadane row is missing, two-way
        /// sending keeps its default 1 and the insert goes ahead.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call creates a new object, so callers never share one instance.
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // This name must stay identical to the one in the CREATE TRIGGER statement below,
            // because the two are set separately and nothing here keeps them in step.
            dbObj._Name = @"AutoTrigger_EKR_Ekrany_Insert";
            // Uses TR, the same type value that the other trigger builders in this namespace set.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // EKR_Nazwa must be non-null and LEN of at least 1. Because LEN ignores trailing
            // spaces, a name of only spaces is rejected. The parent is checked only against rows
            // already in EKR_Ekrany, so a parent inserted in the same batch is refused.
            // Non-positive IDs are replaced through spPodajIDDlaTabeli, one per inserted row. At
            // head office, or when no workstation
            // matches HOST_NAME(), the insert is allowed.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_EKR_Ekrany_Insert
ON EKR_Ekrany
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'EKR_Ekrany'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'EKR_Ekrany'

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
    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i, EKR_Ekrany x WHERE i.EKR_ID = x.EKR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE i.EKR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE LEN(i.EKR_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE i.EKR_Szerokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Szerokość.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE i.EKR_Wysokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Wysokość.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EKR_EKRIDParent FROM INSERTED i 
        WHERE EKR_EKRIDParent IS NOT NULL AND EKR_EKRIDParent NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EKR_OBRID FROM INSERTED i 
        WHERE EKR_OBRID IS NOT NULL AND EKR_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'EKR_Ekrany' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #EKR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, EKR_ID FROM #EKR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'EKR_Ekrany', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO EKR_Ekrany with (ROWLOCK) (
       EKR_ID, 
       EKR_Nazwa, 
       EKR_EKRIDParent, 
       EKR_OBRID, 
       EKR_Szerokosc, 
       EKR_Wysokosc ) 
    SELECT
       @ustalony_id, 
       EKR_Nazwa, 
       EKR_EKRIDParent, 
       EKR_OBRID, 
       EKR_Szerokosc, 
       EKR_Wysokosc 
    FROM #EKR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'EKR_Ekrany'

END
";
            // The returned text numbers the INSERTED rows with ROW_NUMBER into #EKR_Dodane, so the
            // cursor can pick each row back out by its number and insert it with its own ID. An
            // existing ID is refused earlier, but two rows in one statement with the same positive
            // ID both pass these checks. spTZM_ZapiszZmiane runs once per statement, even for an
            // insert of zero rows, because triggers fire per statement.
            return dbObj;
        }
    }
}
