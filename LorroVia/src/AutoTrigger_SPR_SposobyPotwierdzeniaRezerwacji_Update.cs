/*
 * Builds the text of a SQL Server INSTEAD OF UPDATE trigger and wraps it in a DBStoredObject with
 * a name, the TR type and the script. Because the trigger replaces the UPDATE, the table changes
 * only through the cursor's own UPDATE inside the script. Sessions named ZALTARENSerwis,
 * ZALTARENSerwisApp or SQLRemoting skip the validation, the station and metadata lookups, the
 * branch check and the logging. They still get the per-row UPDATE and the final spTZM_ZapiszZmiane
 * call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds the INSTEAD OF UPDATE trigger for SPR_SposobyPotwierdzeniaRezerwacji. Interactive
    /// callers have their updates checked first: a changed key is refused, and Skrot and Nazwa must
    /// be non-null, non-empty and unique. Each row is then applied through a cursor, and a log
    /// entry is written per row.
    /// </summary>
    public class AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Update
    {
        /// <summary>
        /// Returns a new object on each call. Nothing runs against the database here; the script
        /// only takes effect when the caller executes it.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The trigger body is one verbatim string, so its SQL is not checked by the C#
            // compiler and errors surface only when the script is executed.
            DBStoredObject STObject = new DBStoredObject();

            // _Name repeats the trigger name used in the CREATE TRIGGER statement of the script.
            STObject._Name = "AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Update";
            STObject._Typ = DBStoredObjectTypes.TR;
            // The null checks on Skrot and Nazwa run on every update. The empty and uniqueness
            // checks run only when IF UPDATE reports the column in the SET list, even if its value
            // is unchanged. LEN ignores trailing blanks, so a Skrot of three spaces has length 0
            // and is refused. Uniqueness is tested against the stored rows, which still hold their
            // old values because the update has not been applied yet.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Update
ON SPR_SposobyPotwierdzeniaRezerwacji
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SPR_SposobyPotwierdzeniaRezerwacji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SPR_SposobyPotwierdzeniaRezerwacji'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (SPR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SPR_ID FROM INSERTED i WHERE i.SPR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SPR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SPR_ID from inserted i where len(i.SPR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SPR_ID FROM INSERTED i, SPR_SposobyPotwierdzeniaRezerwacji x WHERE i.SPR_Skrot = x.SPR_Skrot and i.SPR_ID <> x.SPR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SPR_ID FROM INSERTED i WHERE i.SPR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SPR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SPR_ID FROM INSERTED i WHERE LEN(i.SPR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SPR_ID FROM INSERTED i, SPR_SposobyPotwierdzeniaRezerwacji x WHERE i.SPR_Nazwa = x.SPR_Nazwa and i.SPR_ID <> x.SPR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'SPR_SposobyPotwierdzeniaRezerwacji' 

END 

DECLARE 
    @SPR_ID int, 
    @SPR_Skrot nchar(10), 
    @SPR_Nazwa nvarchar(50), 
    @SPR_DlaZaliczki bit, 
    @SPR_Kolor int 

DECLARE 
    @SPR_ID_old int, 
    @SPR_Skrot_old nchar(10), 
    @SPR_Nazwa_old nvarchar(50), 
    @SPR_DlaZaliczki_old bit, 
    @SPR_Kolor_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SPR_ID, 
    SPR_Skrot, 
    SPR_Nazwa, 
    SPR_DlaZaliczki, 
    SPR_Kolor FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SPR_ID, 
       @SPR_Skrot, 
       @SPR_Nazwa, 
       @SPR_DlaZaliczki, 
       @SPR_Kolor 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SPR_ID_old = SPR_ID , 
            @SPR_Skrot_old = SPR_Skrot , 
            @SPR_Nazwa_old = SPR_Nazwa , 
            @SPR_DlaZaliczki_old = SPR_DlaZaliczki , 
            @SPR_Kolor_old = SPR_Kolor  
        FROM SPR_SposobyPotwierdzeniaRezerwacji
        WHERE SPR_ID = @SPR_ID

        if (
            @SPR_ID <> @SPR_ID_old or 
            @SPR_Skrot <> @SPR_Skrot_old or 
            @SPR_Nazwa <> @SPR_Nazwa_old or 
            (@SPR_DlaZaliczki <> @SPR_DlaZaliczki_old or (@SPR_DlaZaliczki is null and @SPR_DlaZaliczki_old is not null) or (@SPR_DlaZaliczki is not null and @SPR_DlaZaliczki_old is null)) or 
            (@SPR_Kolor <> @SPR_Kolor_old or (@SPR_Kolor is null and @SPR_Kolor_old is not null) or (@SPR_Kolor is not null and @SPR_Kolor_old is null)) 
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
    UPDATE SPR_SposobyPotwierdzeniaRezerwacji with (ROWLOCK) SET 
       SPR_ID = @SPR_ID, 
       SPR_Skrot = @SPR_Skrot, 
       SPR_Nazwa = @SPR_Nazwa, 
       SPR_DlaZaliczki = @SPR_DlaZaliczki, 
       SPR_Kolor = @SPR_Kolor 
    WHERE SPR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SPR_ID FROM DELETED) ELSE @SPR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SPR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SPR_ID,
            @LOG_Tabela = 'SPR_SposobyPotwierdzeniaRezerwacji',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SPR_SposobyPotwierdzeniaRezerwacji'

END
";

            // In the script's UPDATE, when DELETED holds exactly one row, its SPR_ID is the
            // target. A single-row update from a service session that changes SPR_ID therefore
            // still finds the old row. With several rows, each row is found by its new @SPR_ID.
            // spTZM_ZapiszZmiane runs once per statement, after the cursor is closed.
            return STObject;
        }
    }
}
