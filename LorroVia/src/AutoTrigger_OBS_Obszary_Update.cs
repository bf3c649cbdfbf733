/*
 * Builds a DBStoredObject for an INSTEAD OF UPDATE trigger on OBS_Obszary that validates, may
 * block, writes and logs each updated row. For callers other than the three service application
 * names, it checks the key, then Skrót, Nazwa and the MIA_Miasta link in that order, stopping at
 * the first failure. It then loads the station and table-metadata settings. A cursor over INSERTED
 * writes each row itself and, for those same callers, adds one spLOG_ZapiszAuto entry per row.
 * spTZM_ZapiszZmiane runs once after the loop for every caller.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// A stateless holder for the factory method; the class name, _Name and the trigger name in the
    /// SQL text are the same string.
    /// </summary>
    public class AutoTrigger_OBS_Obszary_Update
    {

        /// <summary>
        /// Inside the trigger, UPDATE(col) only tells whether col was in the SET list, so SET
        /// OBS_ID = OBS_ID is still refused. For non-service callers the NULL checks on Skrót,
        /// Nazwa and MIAID run on every update. LEN ignores trailing spaces, so a Skrót of '   '
        /// gives LEN 0 and is refused as empty. In the duplicate test a row meets itself with equal
        /// IDs and is skipped, so setting a row's Skrót to its current value passes. Every failure
        /// rolls back the caller's whole transaction, including rows the loop has already written.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the trigger's own UPDATE, a one-row statement is matched through the ID in
            // DELETED and a multi-row one through each INSERTED row's OBS_ID. Non-service callers
            // cannot change OBS_ID, so for them both ways give the same row.
            DBStoredObject result = new DBStoredObject();

            // spTZM_ZapiszZmiane is called even when the statement touched no rows, because the
            // trigger still fires and the empty cursor loop ends at once.
            result._Name = "AutoTrigger_OBS_Obszary_Update";
            // TR marks the definition as a trigger. A service application skips the checks, the
            // head-office block and the log, but its values are still written row by row through
            // the same UPDATE.
            result._Typ = DBStoredObjectTypes.TR;

            // The head-office flag defaults to 1, so a host with no STA_Stanowiska row is treated
            // as head office and never blocked. The duplicate Skrót check compares against the
            // stored rows and runs only when UPDATE(OBS_Skrot) is true. The block applies only
            // when the table is one-way, deletable and sent, a compared field really changed, and
            // the station's last activity is earlier than eleven months ahead. A change to or
            // from NULL also counts as a change. The change flag is never reset between rows, so
            // after the first changed row every later row counts as changed. The log text
            // concatenates OBS_Nazwa, which the earlier rule keeps non-null.
            result._Text = @"
CREATE TRIGGER AutoTrigger_OBS_Obszary_Update
ON OBS_Obszary
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OBS_Obszary'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OBS_Obszary'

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
    IF UPDATE (OBS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OBS_ID FROM INSERTED i WHERE i.OBS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OBS_Skrot)
    BEGIN
        IF EXISTS (SELECT i.OBS_ID from inserted i where len(i.OBS_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.OBS_ID FROM INSERTED i, OBS_Obszary x WHERE i.OBS_Skrot = x.OBS_Skrot and i.OBS_ID <> x.OBS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.OBS_ID FROM INSERTED i WHERE i.OBS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OBS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.OBS_ID FROM INSERTED i WHERE LEN(i.OBS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.OBS_ID FROM INSERTED i WHERE i.OBS_MIAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Miasto do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OBS_MIAID)
    BEGIN
        IF EXISTS(SELECT i.OBS_MIAID FROM INSERTED i 
            WHERE OBS_MIAID IS NOT NULL AND OBS_MIAID NOT IN (SELECT MIA_ID FROM MIA_Miasta))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MIA_Miasta.'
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
    WHERE TAM_TabelaNazwa = 'OBS_Obszary' 

END 

DECLARE 
    @OBS_ID int, 
    @OBS_Skrot nchar(10), 
    @OBS_Nazwa nvarchar(50), 
    @OBS_MIAID int, 
    @OBS_Opis nvarchar(1000) 

DECLARE 
    @OBS_ID_old int, 
    @OBS_Skrot_old nchar(10), 
    @OBS_Nazwa_old nvarchar(50), 
    @OBS_MIAID_old int, 
    @OBS_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OBS_ID, 
    OBS_Skrot, 
    OBS_Nazwa, 
    OBS_MIAID, 
    OBS_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OBS_ID, 
       @OBS_Skrot, 
       @OBS_Nazwa, 
       @OBS_MIAID, 
       @OBS_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OBS_ID_old = OBS_ID , 
            @OBS_Skrot_old = OBS_Skrot , 
            @OBS_Nazwa_old = OBS_Nazwa , 
            @OBS_MIAID_old = OBS_MIAID , 
            @OBS_Opis_old = OBS_Opis  
        FROM OBS_Obszary
        WHERE OBS_ID = @OBS_ID

        if (
            @OBS_ID <> @OBS_ID_old or 
            @OBS_Skrot <> @OBS_Skrot_old or 
            @OBS_Nazwa <> @OBS_Nazwa_old or 
            @OBS_MIAID <> @OBS_MIAID_old or 
            (@OBS_Opis <> @OBS_Opis_old or (@OBS_Opis is null and @OBS_Opis_old is not null) or (@OBS_Opis is not null and @OBS_Opis_old is null)) 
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
    UPDATE OBS_Obszary with (ROWLOCK) SET 
       OBS_ID = @OBS_ID, 
       OBS_Skrot = @OBS_Skrot, 
       OBS_Nazwa = @OBS_Nazwa, 
       OBS_MIAID = @OBS_MIAID, 
       OBS_Opis = @OBS_Opis 
    WHERE OBS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OBS_ID FROM DELETED) ELSE @OBS_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @OBS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @OBS_ID,
            @LOG_Tabela = 'OBS_Obszary',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OBS_Obszary'

END
";
            // Each log entry uses LOTID 1 and LOPID 1, the row's OBS_ID as key, and the operator
            // and station found for HOST_NAME(). These stay NULL when no station row matches. For
            // a Nazwa of 'Centrum' the text is 'Zmieniono [Centrum] w tabeli [OBS_Obszary]'. The
            // entry is written after the row's UPDATE, whether or not any value differed.
            return result;
        }
    }
}
