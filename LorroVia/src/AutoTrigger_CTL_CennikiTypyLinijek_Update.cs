/*
 * Supplies the name, trigger type and creation script for an INSTEAD OF UPDATE trigger on
 * CTL_CennikiTypyLinijek that validates the update, applies it row by row and records it. Because
 * the trigger replaces the update, the table keeps its old values until the cursor's own UPDATE
 * runs, so the uniqueness checks and the old-value lookup both see pre-update data. Validation,
 * the workstation and metadata lookups, the central-only rule and logging run only when APP_NAME()
 * is not 'S4HSerwis', 'S4HSerwisApp' or 'SQLRemoting'; for those callers rows are written
 * unchecked. Every path that does not roll back ends with one call to spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CTL_CennikiTypyLinijek_Update
    {
        /// <summary>
        /// Builds a new descriptor on each call; the SQL text is fixed and takes no runtime values.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the script, the workstation lookup takes the most recently active STA_Stanowiska
            // row for HOST_NAME(), and TAM_TabeleMetadane supplies this table's send flags; when
            // either finds nothing, the preset defaults remain, and the default central flag of 1
            // never triggers the refusal. For each cursor row, the stored values are compared with
            // INSERTED, and once a difference is found the change flag stays 1 for later rows. A
            // row is refused when the workstation is not central, the table is neither two-way nor
            // undeletable, sending is on and the activity date is earlier than eleven months from
            // now.
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_CTL_CennikiTypyLinijek_Update";
            // The script's UPDATE targets the DELETED row's ID when the statement touched exactly
            // one row, and the cursor row's own ID otherwise; for example, a three-row update
            // writes each row where CTL_ID equals its INSERTED ID. Each written row is then logged
            // through spLOG_ZapiszAuto with its ID and Nazwa.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Checks run in a fixed order, and the first failure raises a severity 16 error, rolls
            // back and returns, so nothing is written. IF UPDATE(CTL_ID) is true whenever the
            // column appears in the SET list, even with an unchanged value. Every row needs
            // non-null Nr, Skrot and Nazwa; when a column is set, Nr must be at least 1, Skrot and
            // Nazwa must have a LEN of at least 1, and Nr and Skrot must not equal another row's
            // stored value. For example, swapping numbers 1 and 2 between two rows in one
            // statement is refused, because each new number still belongs to the other row.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CTL_CennikiTypyLinijek_Update
ON CTL_CennikiTypyLinijek
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CTL_CennikiTypyLinijek'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CTL_CennikiTypyLinijek'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (CTL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CTL_ID FROM INSERTED i WHERE i.CTL_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CTL_Nr)
    BEGIN
        IF EXISTS (SELECT i.CTL_ID FROM INSERTED i WHERE i.CTL_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.CTL_ID FROM INSERTED i, CTL_CennikiTypyLinijek x WHERE i.CTL_Nr = x.CTL_Nr and i.CTL_ID <> x.CTL_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.CTL_ID FROM INSERTED i WHERE i.CTL_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CTL_Skrot)
    BEGIN
        IF EXISTS (SELECT i.CTL_ID from inserted i where len(i.CTL_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.CTL_ID FROM INSERTED i, CTL_CennikiTypyLinijek x WHERE i.CTL_Skrot = x.CTL_Skrot and i.CTL_ID <> x.CTL_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.CTL_ID FROM INSERTED i WHERE i.CTL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CTL_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.CTL_ID FROM INSERTED i WHERE LEN(i.CTL_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'CTL_CennikiTypyLinijek' 

END 

DECLARE 
    @CTL_ID int, 
    @CTL_Nr int, 
    @CTL_Skrot nchar(10), 
    @CTL_Nazwa nvarchar(50) 

DECLARE 
    @CTL_ID_old int, 
    @CTL_Nr_old int, 
    @CTL_Skrot_old nchar(10), 
    @CTL_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    CTL_ID, 
    CTL_Nr, 
    CTL_Skrot, 
    CTL_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @CTL_ID, 
       @CTL_Nr, 
       @CTL_Skrot, 
       @CTL_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @CTL_ID_old = CTL_ID , 
            @CTL_Nr_old = CTL_Nr , 
            @CTL_Skrot_old = CTL_Skrot , 
            @CTL_Nazwa_old = CTL_Nazwa  
        FROM CTL_CennikiTypyLinijek
        WHERE CTL_ID = @CTL_ID

        if (
            @CTL_ID <> @CTL_ID_old or 
            @CTL_Nr <> @CTL_Nr_old or 
            @CTL_Skrot <> @CTL_Skrot_old or 
            @CTL_Nazwa <> @CTL_Nazwa_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE CTL_CennikiTypyLinijek with (ROWLOCK) SET 
       CTL_ID = @CTL_ID, 
       CTL_Nr = @CTL_Nr, 
       CTL_Skrot = @CTL_Skrot, 
       CTL_Nazwa = @CTL_Nazwa 
    WHERE CTL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT CTL_ID FROM DELETED) ELSE @CTL_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @CTL_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @CTL_ID,
            @LOG_Tabela = 'CTL_CennikiTypyLinijek',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'CTL_CennikiTypyLinijek'

END
";
            return dBStoredObject;
        }
    }
}
