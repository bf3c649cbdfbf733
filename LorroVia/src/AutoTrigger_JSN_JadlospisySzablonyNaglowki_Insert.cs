/*
 * Builds an in-memory description of an INSTEAD OF INSERT trigger and returns it, holding the
 * trigger name, a type code and the full CREATE TRIGGER script as text. Inside the script, control
 * runs in a fixed order. Ordinary clients first go through the validation and a head-office lock.
 * A cursor then inserts the rows one at a time, and a single call to spTZM_ZapiszZmiane follows.
 * Because the trigger replaces the original INSERT, rows reach the table only through the INSERT
 * inside its own loop.
 */
namespace LorroVia {
    /// <summary>
    /// INSTEAD OF INSERT trigger for JSN_JadlospisySzablonyNaglowki with the widest set of checks
    /// in this group, skipped for service and remoting clients.
    /// </summary>
    public class AutoTrigger_JSN_JadlospisySzablonyNaglowki_Insert
    {
        /// <summary>
        /// Returns the trigger definition for later deployment.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new object is created on each call, so two callers never receive the same instance
            // from this method. The three fields set below are the only state the method fills in.
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            // This name matches the one in the CREATE TRIGGER statement inside _Text. If only one
            // of them is renamed, the object name and the trigger the script creates no longer
            // agree.
            o._Name = "AutoTrigger_JSN_JadlospisySzablonyNaglowki_Insert";
            // The head-office lock in the script refuses the insert when the newest workstation
            // row for HOST_NAME() is not head office and this table's metadata row has two-way
            // sending off, deletion not blocked and sending on. The activity-date test passes for
            // any date earlier than eleven months ahead, and a missing date counts as passing
            // because GETDATE() replaces it.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Name must be non-null, at least one character long by LEN, which ignores trailing
            // spaces, so a name of only spaces counts as empty. It must also be unique against
            // existing rows. The uniqueness check compares only with rows already in the table, so
            // two new rows with the same name in one statement both pass. Description, operator,
            // modification date and the blocked flag must be set, and JSN_OPRID must exist in
            // OPR_Operatorzy. JSN_IloscDni is copied unchecked and may be null. IDs of zero or
            // below are assigned through spPodajIDDlaTabeli. The first failing check rolls back
            // the entire statement with its own message.
            o._Text = @"
CREATE TRIGGER AutoTrigger_JSN_JadlospisySzablonyNaglowki_Insert
ON JSN_JadlospisySzablonyNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JSN_JadlospisySzablonyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JSN_JadlospisySzablonyNaglowki'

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
    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i, JSN_JadlospisySzablonyNaglowki x WHERE i.JSN_ID = x.JSN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i WHERE i.JSN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSN_Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i WHERE LEN(i.JSN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i, JSN_JadlospisySzablonyNaglowki x WHERE i.JSN_Nazwa = x.JSN_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i WHERE i.JSN_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSN_Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i WHERE i.JSN_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSN_OPRID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i WHERE i.JSN_DataModyfikacji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSN_DataModyfikacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSN_ID FROM INSERTED i WHERE i.JSN_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSN_CzyZablokowany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JSN_OPRID FROM INSERTED i 
        WHERE JSN_OPRID IS NOT NULL AND JSN_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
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
    WHERE TAM_TabelaNazwa = 'JSN_JadlospisySzablonyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #JSN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, JSN_ID FROM #JSN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'JSN_JadlospisySzablonyNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO JSN_JadlospisySzablonyNaglowki with (ROWLOCK) (
       JSN_ID, 
       JSN_Nazwa, 
       JSN_Opis, 
       JSN_OPRID, 
       JSN_DataModyfikacji, 
       JSN_CzyZablokowany, 
       JSN_IloscDni ) 
    SELECT
       @ustalony_id, 
       JSN_Nazwa, 
       JSN_Opis, 
       JSN_OPRID, 
       JSN_DataModyfikacji, 
       JSN_CzyZablokowany, 
       JSN_IloscDni 
    FROM #JSN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'JSN_JadlospisySzablonyNaglowki'

END
";
            // The script copies INSERTED into #JSN_Dodane with a ROW_NUMBER key, because several
            // rows may carry ID 0 and no column would then tell them apart. The cursor walks those
            // numbers and inserts one row per pass, so spPodajIDDlaTabeli runs once for each row
            // that needs an ID. For example, rows with JSN_ID 0, 0 and 7 get two generated IDs and
            // keep 7. Service and remoting clients reach this loop without any checks, so their
            // rows go straight to the table INSERT.
            return o;
        }
    }
}
