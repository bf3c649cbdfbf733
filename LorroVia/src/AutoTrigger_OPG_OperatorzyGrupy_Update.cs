/*
 * Supplies the text of an INSTEAD OF UPDATE trigger on OPG_OperatorzyGrupy as a stored-object
 * definition of type TR. Because the trigger replaces the update, rows change only through the
 * per-row UPDATE in its cursor loop over INSERTED. For a single-row statement that UPDATE targets
 * the ID from DELETED, and otherwise the new ID, so when OPG_ID is unchanged both pick the same
 * row. The flag for a changed significant field is never reset inside the loop, so after one
 * differing row every later row counts as changed. Any refusal rolls back the whole transaction,
 * including rows already written in earlier passes.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for OPG_OperatorzyGrupy. Sessions whose APP_NAME is
    /// S4HSerwis, S4HSerwisApp or SQLRemoting skip every check and the log, and only the row update
    /// and the change marker run for them.
    /// </summary>
    public class AutoTrigger_OPG_OperatorzyGrupy_Update
    {
        /// <summary>
        /// Each call returns a fresh DBStoredObject whose _Name equals the trigger name inside its
        /// CREATE TRIGGER text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            objDBStoredObject._Name = "AutoTrigger_OPG_OperatorzyGrupy_Update";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Checks run in order, and the first failure rolls back: a SET naming OPG_ID, NULL Nr,
            // Nr below 1, NULL or empty Skrot, a Skrot held by another ID, NULL or empty Nazwa,
            // and NULL RodzajOperatoraInternetowego. UPDATE(col) tests the SET list, not a changed
            // value, so SET OPG_Nr = OPG_Nr still runs the Nr check. LEN ignores trailing spaces,
            // so an all-space Skrot counts as empty. These NULL checks let the later <>
            // comparisons skip NULL handling except for OPG_Opis. With no station row for
            // HOST_NAME(), CzyCentrala stays 1, and with no metadata row, WysylkaDwukierunkowa
            // stays 1, so the branch refusal cannot fire in either case.
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OPG_OperatorzyGrupy_Update
ON OPG_OperatorzyGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPG_OperatorzyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPG_OperatorzyGrupy'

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
    IF UPDATE (OPG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer grupy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPG_Nr)
    BEGIN
        IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.OPG_ID from inserted i where len(i.OPG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.OPG_ID FROM INSERTED i, OPG_OperatorzyGrupy x WHERE i.OPG_Skrot = x.OPG_Skrot and i.OPG_ID <> x.OPG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE LEN(i.OPG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.OPG_ID FROM INSERTED i WHERE i.OPG_RodzajOperatoraInternetowego IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj operatora internetowego do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'OPG_OperatorzyGrupy' 

END 

DECLARE 
    @OPG_ID int, 
    @OPG_Nr int, 
    @OPG_Skrot nchar(10), 
    @OPG_Nazwa nvarchar(50), 
    @OPG_Opis nvarchar(1000), 
    @OPG_RodzajOperatoraInternetowego int 

DECLARE 
    @OPG_ID_old int, 
    @OPG_Nr_old int, 
    @OPG_Skrot_old nchar(10), 
    @OPG_Nazwa_old nvarchar(50), 
    @OPG_Opis_old nvarchar(1000), 
    @OPG_RodzajOperatoraInternetowego_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OPG_ID, 
    OPG_Nr, 
    OPG_Skrot, 
    OPG_Nazwa, 
    OPG_Opis, 
    OPG_RodzajOperatoraInternetowego FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OPG_ID, 
       @OPG_Nr, 
       @OPG_Skrot, 
       @OPG_Nazwa, 
       @OPG_Opis, 
       @OPG_RodzajOperatoraInternetowego 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OPG_ID_old = OPG_ID , 
            @OPG_Nr_old = OPG_Nr , 
            @OPG_Skrot_old = OPG_Skrot , 
            @OPG_Nazwa_old = OPG_Nazwa , 
            @OPG_Opis_old = OPG_Opis , 
            @OPG_RodzajOperatoraInternetowego_old = OPG_RodzajOperatoraInternetowego  
        FROM OPG_OperatorzyGrupy
        WHERE OPG_ID = @OPG_ID

        if (
            @OPG_ID <> @OPG_ID_old or 
            @OPG_Nr <> @OPG_Nr_old or 
            @OPG_Skrot <> @OPG_Skrot_old or 
            @OPG_Nazwa <> @OPG_Nazwa_old or 
            (@OPG_Opis <> @OPG_Opis_old or (@OPG_Opis is null and @OPG_Opis_old is not null) or (@OPG_Opis is not null and @OPG_Opis_old is null)) or 
            @OPG_RodzajOperatoraInternetowego <> @OPG_RodzajOperatoraInternetowego_old 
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
    UPDATE OPG_OperatorzyGrupy with (ROWLOCK) SET 
       OPG_ID = @OPG_ID, 
       OPG_Nr = @OPG_Nr, 
       OPG_Skrot = @OPG_Skrot, 
       OPG_Nazwa = @OPG_Nazwa, 
       OPG_Opis = @OPG_Opis, 
       OPG_RodzajOperatoraInternetowego = @OPG_RodzajOperatoraInternetowego 
    WHERE OPG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OPG_ID FROM DELETED) ELSE @OPG_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @OPG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @OPG_ID,
            @LOG_Tabela = 'OPG_OperatorzyGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OPG_OperatorzyGrupy'

END
";
            return objDBStoredObject;
        }
    }

}
