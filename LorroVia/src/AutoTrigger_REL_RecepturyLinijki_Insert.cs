/*
 * Builds the stored definition of an INSTEAD OF INSERT trigger for REL_RecepturyLinijki, returned
 * as a DBStoredObject with name, TR type and SQL text. For ordinary sessions the trigger validates
 * the whole INSERTED set and then applies the headquarters rule. Any failure raises an error,
 * rolls back and stops before anything is written. After that, each inserted row passes through a
 * cursor over a numbered temporary copy, receives its final ID and is written on its own, and
 * spTZM_ZapiszZmiane records the change once.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_REL_RecepturyLinijki_Insert
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_REL_RecepturyLinijki_Insert";
            // In the ID loop of the text below, IDs are settled one row at a time. For inserted
            // rows with REL_ID 0, NULL and 57, the first two each get a fresh value from
            // spPodajIDDlaTabeli and the third keeps 57; negative IDs are replaced as well. Only
            // REL_ID, REL_RENID, REL_ARTID, REL_IloscJMZ and REL_RELIDPodstawowej are copied into
            // the table, so a new column must be added to that list. #REL_Dodane is dropped
            // automatically when the trigger finishes.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Sessions whose APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting skip every check,
            // including the duplicate-ID and foreign-key checks, and go straight to ID assignment.
            // The headquarters rule blocks only when the workstation is not headquarters, the
            // TAM_TabeleMetadane row marks the table as one-way, deletable and sent, and the
            // activity date is earlier than eleven months ahead. The defaults set before the
            // lookups (headquarters, two-way) let the insert through when no workstation or
            // metadata row matches. Rows whose REL_ID is NULL or at most zero get an ID from
            // spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. spTZM_ZapiszZmiane runs once per
            // statement, after the cursor is closed.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_REL_RecepturyLinijki_Insert
ON REL_RecepturyLinijki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'REL_RecepturyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'REL_RecepturyLinijki'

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
    IF EXISTS (SELECT i.REL_ID FROM INSERTED i, REL_RecepturyLinijki x WHERE i.REL_ID = x.REL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REL_ID FROM INSERTED i WHERE i.REL_RENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Receptura.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REL_ID FROM INSERTED i WHERE i.REL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Towar.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REL_ID FROM INSERTED i WHERE i.REL_IloscJMZ IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Ilość JMZ.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.REL_RENID FROM INSERTED i 
        WHERE REL_RENID IS NOT NULL AND REL_RENID NOT IN (SELECT REN_ID FROM REN_RecepturyNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem REN_RecepturyNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.REL_ARTID FROM INSERTED i 
        WHERE REL_ARTID IS NOT NULL AND REL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.REL_RELIDPodstawowej FROM INSERTED i 
        WHERE REL_RELIDPodstawowej IS NOT NULL AND REL_RELIDPodstawowej NOT IN (SELECT REL_ID FROM REL_RecepturyLinijki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem REL_RecepturyLinijki.'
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
    WHERE TAM_TabelaNazwa = 'REL_RecepturyLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #REL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, REL_ID FROM #REL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'REL_RecepturyLinijki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO REL_RecepturyLinijki with (ROWLOCK) (
       REL_ID, 
       REL_RENID, 
       REL_ARTID, 
       REL_IloscJMZ, 
       REL_RELIDPodstawowej ) 
    SELECT
       @ustalony_id, 
       REL_RENID, 
       REL_ARTID, 
       REL_IloscJMZ, 
       REL_RELIDPodstawowej 
    FROM #REL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'REL_RecepturyLinijki'

END
";
            return obj;
        }

        #endregion Methods
    }
}
