/*
 * Produces the SQL text of a trigger that takes over every insert into LXS_LalXSta and performs
 * the insert itself. Connections whose APP_NAME is one of the three service applications skip
 * every check and both lookups and go straight to insertion. Other callers must pass all checks
 * before anything is written, because each failed check raises severity 16, rolls back and
 * returns. Accepted rows are numbered into a temporary table, and a cursor walks those numbers and
 * inserts one row for each. spTZM_ZapiszZmiane is then called once with the table name, after the
 * loop ends.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for LXS_LalXSta. It checks IDs, required fields and
    /// links, and enforces the head-office rule, then assigns IDs row by row.
    /// </summary>
    public class AutoTrigger_LXS_LalXSta_Insert
    {
        /// <summary>
        /// Returns the trigger definition as a stored object. The text is not run here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The method only fills three fields of this new object and returns it. The SQL it
            // carries inserts into the same table it guards, and SQL Server does not route that
            // insert back into this INSTEAD OF trigger. In that insert, a row whose ID is null, 0
            // or -5 gets an ID from spPodajIDDlaTabeli, while ID 7 is kept as 7.
            DBStoredObject so = new DBStoredObject();

            // This is the same string as the trigger name in the CREATE TRIGGER text below, so
            // renaming one without the other leaves the object's name and the created trigger out
            // of step.
            so._Name = "AutoTrigger_LXS_LalXSta_Insert";
            // In the text, the changed-fields flag is fixed at 1 for inserts, so the head-office
            // refusal depends only on the workstation and metadata lookups. The workstation row is
            // the most recently active one whose name equals HOST_NAME(). If none matches, the
            // head-office flag keeps its default of 1 and nothing is refused. A missing
            // TAM_TabeleMetadane row likewise leaves the two-way flag at 1. A null activity date
            // becomes GETDATE(), which is always earlier than eleven months ahead, so that
            // condition then holds.
            so._Typ = DBStoredObjectTypes.TR;
			
				// The uniqueness check compares incoming rows only with rows already stored. Two
				// rows in one batch with the same counter number, port and workstation are not
				// compared with each other. The check uses equality, so a null in any of the three
				// fields never counts as a match. LXS_PredkoscPortu is copied but never checked.
				so._Text =
@"
CREATE TRIGGER AutoTrigger_LXS_LalXSta_Insert
ON LXS_LalXSta
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXS_LalXSta'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXS_LalXSta'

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
    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i, LXS_LalXSta x WHERE i.LXS_ID = x.LXS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i, LXS_LalXSta x 
    WHERE  i.LXS_NrLicznika = x.LXS_NrLicznika  and  i.LXS_NrPortu = x.LXS_NrPortu  and  i.LXS_STAID = x.LXS_STAID )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Numer licznika, Port i Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_LALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Licznik alkoholi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_LATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ licznika alkoholi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_NrPortu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Port.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXS_LALID FROM INSERTED i 
        WHERE LXS_LALID IS NOT NULL AND LXS_LALID NOT IN (SELECT LAL_ID FROM LAL_LicznikiAlkoholi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LAL_LicznikiAlkoholi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXS_STAID FROM INSERTED i 
        WHERE LXS_STAID IS NOT NULL AND LXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXS_LATID FROM INSERTED i 
        WHERE LXS_LATID IS NOT NULL AND LXS_LATID NOT IN (SELECT LAT_ID FROM LAT_LicznikiAlkoholiTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LAT_LicznikiAlkoholiTypy.'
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
    WHERE TAM_TabelaNazwa = 'LXS_LalXSta' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #LXS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, LXS_ID FROM #LXS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'LXS_LalXSta', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO LXS_LalXSta with (ROWLOCK) (
       LXS_ID, 
       LXS_LALID, 
       LXS_STAID, 
       LXS_LATID, 
       LXS_NrPortu, 
       LXS_NrLicznika, 
       LXS_PredkoscPortu ) 
    SELECT
       @ustalony_id, 
       LXS_LALID, 
       LXS_STAID, 
       LXS_LATID, 
       LXS_NrPortu, 
       LXS_NrLicznika, 
       LXS_PredkoscPortu 
    FROM #LXS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'LXS_LalXSta'

END
";
            // The caller installs the returned text.
            return so;
        }
    }
}
