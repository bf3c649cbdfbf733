/*
 * Builds the definition of an instead-of-insert trigger on SSN_SchematySurowcowNaglowki that
 * validates new header rows and then inserts them one by one itself. When APP_NAME() is not one of
 * three listed names, the trigger rejects several cases, each with RAISERROR and ROLLBACK: IDs
 * already in the table, a null or empty SSN_Nazwa, a null SSN_WaznyOd, SSN_WaznyDo or SSN_Opis,
 * and an SSN_KONID missing from KON_Kontrahenci. It then copies INSERTED into a numbered temp
 * table, inserts each row under its resolved ID, and calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_SSN_SchematySurowcowNaglowki_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // LEN ignores trailing spaces, so a name made only of spaces has length 0 and is
            // refused. A null SSN_KONID passes the KON_Kontrahenci check. The duplicate check
            // compares SSN_ID as given, so a row with ID 0 is refused only if a stored row already
            // has ID 0. If no STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala keeps its
            // default of 1 and nothing is refused. ROW_NUMBER over (SELECT NULL) gives each row a
            // unique number but no defined order, so the order of inserts, and of IDs handed out
            // per row, is not fixed.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_SSN_SchematySurowcowNaglowki_Insert",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_SSN_SchematySurowcowNaglowki_Insert
ON SSN_SchematySurowcowNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSN_SchematySurowcowNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSN_SchematySurowcowNaglowki'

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
    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i, SSN_SchematySurowcowNaglowki x WHERE i.SSN_ID = x.SSN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa schematu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE LEN(i.SSN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_WaznyOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Obowiązuje od dnia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_WaznyDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Obowiązuje do dnia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSN_KONID FROM INSERTED i 
        WHERE SSN_KONID IS NOT NULL AND SSN_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'SSN_SchematySurowcowNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SSN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SSN_ID FROM #SSN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SSN_SchematySurowcowNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SSN_SchematySurowcowNaglowki with (ROWLOCK) (
       SSN_ID, 
       SSN_Nazwa, 
       SSN_WaznyOd, 
       SSN_WaznyDo, 
       SSN_Opis, 
       SSN_KONID ) 
    SELECT
       @ustalony_id, 
       SSN_Nazwa, 
       SSN_WaznyOd, 
       SSN_WaznyDo, 
       SSN_Opis, 
       SSN_KONID 
    FROM #SSN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SSN_SchematySurowcowNaglowki'

END
"
            };

            // A row with SSN_ID null or not above zero gets an ID from spPodajIDDlaTabeli, one
            // call per row. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. The block is refused
            // when the workstation found by HOST_NAME() is not head office and the
            // TAM_TabeleMetadane flags allow only one-way sending.
            return obj;
        }
    }
}
