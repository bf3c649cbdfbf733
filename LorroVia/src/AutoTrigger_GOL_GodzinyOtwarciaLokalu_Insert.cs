/*
 * Builds, through CreateStoredObject, a DBStoredObject of type TR that holds an INSTEAD OF INSERT
 * trigger on GOL_GodzinyOtwarciaLokalu. For callers outside the three listed application names,
 * the trigger first validates the whole INSERTED set and applies the headquarters rule once for
 * the statement. Then, for every caller, it copies INSERTED into a numbered temporary table, walks
 * it with a cursor and inserts each row itself. After the loop it calls spTZM_ZapiszZmiane with
 * the table name.
 */
using TortaDor;

namespace LorroVia {
    public class AutoTrigger_GOL_GodzinyOtwarciaLokalu_Insert {
        /// <summary>
        /// Returns a new object on each call, with only its name, type and text set.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_GOL_GodzinyOtwarciaLokalu_Insert";
            // The checks run in a fixed order, and the first one that fails stops the statement.
            // They reject an ID already present in the table, a NULL name, a name with LEN below
            // 1, a NULL GOL_GodzinaOd or GOL_GodzinaDo, and a GOL_LOKID missing from LOK_Lokale.
            // LEN ignores trailing spaces, so a name made only of spaces has length 0. A NULL
            // GOL_LOKID is allowed. A NULL GOL_ID never matches in the duplicate check, because
            // equality with NULL is not true.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Rows with a NULL, zero or negative GOL_ID get a key from spPodajIDDlaTabeli, while
            // positive IDs are kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. Every rejection raises severity
            // 16 and rolls back the caller's transaction.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_GOL_GodzinyOtwarciaLokalu_Insert
ON GOL_GodzinyOtwarciaLokalu
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'GOL_GodzinyOtwarciaLokalu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'GOL_GodzinyOtwarciaLokalu'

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
    IF EXISTS (SELECT i.GOL_ID FROM INSERTED i, GOL_GodzinyOtwarciaLokalu x WHERE i.GOL_ID = x.GOL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GOL_ID FROM INSERTED i WHERE i.GOL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GOL_ID FROM INSERTED i WHERE LEN(i.GOL_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GOL_ID FROM INSERTED i WHERE i.GOL_GodzinaOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <T>Czynny od godziny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.GOL_ID FROM INSERTED i WHERE i.GOL_GodzinaDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <T>Czynny do godziny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.GOL_LOKID FROM INSERTED i 
        WHERE GOL_LOKID IS NOT NULL AND GOL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'GOL_GodzinyOtwarciaLokalu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #GOL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, GOL_ID FROM #GOL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'GOL_GodzinyOtwarciaLokalu', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO GOL_GodzinyOtwarciaLokalu with (ROWLOCK) (
       GOL_ID, 
       GOL_Nazwa, 
       GOL_LOKID, 
       GOL_GodzinaOd, 
       GOL_GodzinaDo, 
       GOL_CzyPn, 
       GOL_CzyWt, 
       GOL_CzySr, 
       GOL_CzyCz, 
       GOL_CzyPt, 
       GOL_CzySo, 
       GOL_CzyNd, 
       GOL_CzySwieto, 
       GOL_CzyNieczynny, 
       GOL_CzyWyjatek, 
       GOL_WyjatekOdDnia, 
       GOL_WyjatekDoDnia, 
       GOL_Opis ) 
    SELECT
       @ustalony_id, 
       GOL_Nazwa, 
       GOL_LOKID, 
       GOL_GodzinaOd, 
       GOL_GodzinaDo, 
       GOL_CzyPn, 
       GOL_CzyWt, 
       GOL_CzySr, 
       GOL_CzyCz, 
       GOL_CzyPt, 
       GOL_CzySo, 
       GOL_CzyNd, 
       GOL_CzySwieto, 
       GOL_CzyNieczynny, 
       GOL_CzyWyjatek, 
       GOL_WyjatekOdDnia, 
       GOL_WyjatekDoDnia, 
       GOL_Opis 
    FROM #GOL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'GOL_GodzinyOtwarciaLokalu'

END
";

            // @runCzyBylaZmianaIstotnychPol starts at 1 here, so every insert counts as a change.
            // The headquarters rule therefore rejects rows added by a non-central workstation when
            // two-way sending is off, data sending is on and the table is not marked
            // non-deletable. With no matching workstation or metadata row, the defaults keep the
            // rule off. Listed applications skip validation and this rule but still get IDs and
            // inserts. For example, INSERTED rows with GOL_ID NULL, 0 and 15 get numbers 1 to 3 in
            // no set order; the first two receive IDs from spPodajIDDlaTabeli, and the third is
            // inserted as 15.
            return dbObj;
        }


    }
}
