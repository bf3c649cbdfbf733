/*
 * Produces the definition of a SQL Server trigger that takes over every insert into
 * OGT_ObiektyGrafikaTypowe, so incoming rows reach the table only through the trigger's own
 * INSERT. For ordinary callers the SQL first rejects ids already in the table and missing values.
 * It then looks up the workstation row for HOST_NAME() and the table's TAM metadata row to decide
 * whether the change is allowed away from the central site. All callers then walk a numbered copy
 * of the inserted rows, giving each an id and writing it one at a time. After the loop,
 * spTZM_ZapiszZmiane records a change for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for OGT_ObiektyGrafikaTypowe. It checks the incoming
    /// rows, gives them ids, then writes them itself.
    /// </summary>
    public class AutoTrigger_OGT_ObiektyGrafikaTypowe_Insert
    {
        /// <summary>
        /// Any failed check rolls back the whole insert, so one bad row rejects the entire batch.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only the name, type and SQL text are set on the object, and nothing in this method
            // runs the SQL, so each call returns a fresh definition that has not been executed.
            DBStoredObject so = new DBStoredObject();
            // This name repeats the one in the CREATE TRIGGER statement of the text, so a rename
            // has to change both strings together.
            so._Name = "AutoTrigger_OGT_ObiektyGrafikaTypowe_Insert";
            // TR marks the object as a trigger, as in the other two builders here. Inside the SQL
            // the duplicate and null checks come before the workstation and metadata lookups, so a
            // bad row is reported even from a workstation the branch check would block. The branch
            // check rejects only when VSSP_CzyCentrala is 0, TAM_CzyWysylkaDwukierunkowa is 0,
            // TAM_CzyTabelaNieusuwalna is 0, TAM_CzyWysylacDane is 1 and the last activity date is
            // before eleven months from now. When a lookup finds no row, the preset values keep
            // the check from firing.
            so._Typ = DBStoredObjectTypes.TR;
            // Validation and the branch check run only for callers other than ZALTARENSerwis,
            // ZALTARENSerwisApp and SQLRemoting. Service inserts skip the null checks, the
            // duplicate-id check and the branch check, but still pass through the id assignment
            // below. An id of NULL or ≤ 0 gets a fresh value from spPodajIDDlaTabeli, and a
            // positive id is kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. Columns not listed in the
            // INSERT take their table defaults. LEN ignores trailing spaces, so a name of only
            // spaces counts as empty and is rejected.
            so._Text = @"
CREATE TRIGGER AutoTrigger_OGT_ObiektyGrafikaTypowe_Insert
ON OGT_ObiektyGrafikaTypowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OGT_ObiektyGrafikaTypowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OGT_ObiektyGrafikaTypowe'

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
    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i, OGT_ObiektyGrafikaTypowe x WHERE i.OGT_ID = x.OGT_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_IloscMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_IloscMiejsc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Ksztalt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Ksztalt.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Kolor.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Wysokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Wysokosc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Szerokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Szerokosc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE LEN(i.OGT_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Gora IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Gora.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Dol IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Dol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Lewo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Lewo.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OGT_ID FROM INSERTED i WHERE i.OGT_Prawo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola OGT_Prawo.'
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
    WHERE TAM_TabelaNazwa = 'OGT_ObiektyGrafikaTypowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OGT_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OGT_ID FROM #OGT_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OGT_ObiektyGrafikaTypowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OGT_ObiektyGrafikaTypowe with (ROWLOCK) (
       OGT_ID, 
       OGT_IloscMiejsc, 
       OGT_Ksztalt, 
       OGT_Kolor, 
       OGT_Wysokosc, 
       OGT_Szerokosc, 
       OGT_Nazwa, 
       OGT_RozmieszczenieReczne, 
       OGT_Gora, 
       OGT_Dol, 
       OGT_Lewo, 
       OGT_Prawo, 
       OGT_KolorKrzeselek ) 
    SELECT
       @ustalony_id, 
       OGT_IloscMiejsc, 
       OGT_Ksztalt, 
       OGT_Kolor, 
       OGT_Wysokosc, 
       OGT_Szerokosc, 
       OGT_Nazwa, 
       OGT_RozmieszczenieReczne, 
       OGT_Gora, 
       OGT_Dol, 
       OGT_Lewo, 
       OGT_Prawo, 
       OGT_KolorKrzeselek 
    FROM #OGT_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OGT_ObiektyGrafikaTypowe'

END
";

            // Worked example for the id loop: three rows with OGT_ID 0, NULL and 57 get row
            // numbers 1 to 3 in no set order. The first two each make a separate
            // spPodajIDDlaTabeli call and receive new ids, and 57 is written as it is; a negative
            // id such as -5 would also be replaced. The temporary copy #OGT_Dodane exists only
            // while the trigger runs. The cursor is closed and deallocated before
            // spTZM_ZapiszZmiane, which runs once per statement, even when INSERTED is empty and
            // the loop does nothing.
            return so;
        }
    }
}
