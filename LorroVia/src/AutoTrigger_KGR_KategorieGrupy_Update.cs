/*
 * Builds a TortaDor.DBStoredObject that holds an INSTEAD OF UPDATE trigger on KGR_KategorieGrupy.
 * For non-service callers, the trigger first validates the whole statement: the key, the required
 * fields, an empty or duplicate Skrot, and an empty Nazwa. It then reads the station and table
 * metadata. A LOCAL cursor walks INSERTED row by row, compares each row with its stored values,
 * may block the change, writes the row with its own UPDATE and logs it. The trigger ends by
 * calling dbo.spTZM_ZapiszZmiane for the table.
 */
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// Holds no state. Its only member is the static factory below, so all the behaviour it
    /// supplies lives in the trigger text.
    /// </summary>
    public class AutoTrigger_KGR_KategorieGrupy_Update
    {
        /// <summary>
        /// Returns a new object on each call with _Name, _Typ and _Text filled in. Nothing here
        /// executes the SQL, so mistakes in the trigger text are not caught at this point.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject DBStoredObject;

            // IF UPDATE(KGR_ID) rejects any statement that names KGR_ID in its SET list, even when
            // the value stays the same; for example, SET KGR_ID = KGR_ID fails. The NULL checks on
            // Skrot, Nazwa, CzyRozdzielna and CzyKonieczna look at every INSERTED row whether or
            // not that column was set. The empty-value checks run only when the column appears in
            // SET. LEN ignores trailing spaces, so a value made only of spaces has length 0 and is
            // rejected.
            DBStoredObject = new TortaDor.DBStoredObject();
            // An INSTEAD OF trigger runs before any row is written, so the Skrot uniqueness test
            // joins INSERTED with the table as it stood before the change. For example, giving ID
            // 5 the Skrot that ID 7 already holds fails. The same before-image lets the loop read
            // each row's old values straight from KGR_KategorieGrupy.
            DBStoredObject._Name = "AutoTrigger_KGR_KategorieGrupy_Update";
            // The cursor is LOCAL, so a RETURN after ROLLBACK TRAN inside the loop frees it
            // without CLOSE. That rollback also undoes rows already written by earlier passes. The
            // nested UPDATE does not fire this trigger again. Its WHERE uses the single DELETED
            // KGR_ID when exactly one row is updated, and @KGR_ID otherwise. For non-service
            // callers, @KGR_ID equals the old key because key changes were rejected earlier.
            // @strZapis cannot become NULL through Nazwa, because those same callers already had
            // NULL names refused.
            DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Validation runs only for callers whose APP_NAME() is not S4HSerwis, S4HSerwisApp or
            // SQLRemoting, so those connections write without key, null, uniqueness or
            // headquarters checks and without log entries. The headquarters check needs the
            // station row found by HOST_NAME(); if none matches, @runCzyCentrala keeps its default
            // of 1 and the change is allowed. The blocking condition compares the last activity
            // date with now plus 11 months, so any date earlier than that passes, for example a
            // date one year back. @runCzyBylaZmianaIstotnychPol starts at 0 and is never reset
            // inside the loop, so after one changed row it stays 1 for every later row. A change
            // to or from NULL also counts as a change. spTZM_ZapiszZmiane runs after the loop for
            // every caller, including the service applications, so other locations see the table
            // as changed.
            DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KGR_KategorieGrupy_Update
ON KGR_KategorieGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KGR_KategorieGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KGR_KategorieGrupy'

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
    IF UPDATE (KGR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KGR_ID FROM INSERTED i WHERE i.KGR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KGR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.KGR_ID from inserted i where len(i.KGR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KGR_ID FROM INSERTED i, KGR_KategorieGrupy x WHERE i.KGR_Skrot = x.KGR_Skrot and i.KGR_ID <> x.KGR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KGR_ID FROM INSERTED i WHERE i.KGR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KGR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KGR_ID FROM INSERTED i WHERE LEN(i.KGR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KGR_ID FROM INSERTED i WHERE i.KGR_CzyRozdzielna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rozdzielna do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KGR_ID FROM INSERTED i WHERE i.KGR_CzyKonieczna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Konieczna do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'KGR_KategorieGrupy' 

END 

DECLARE 
    @KGR_ID int, 
    @KGR_Skrot nchar(10), 
    @KGR_Nazwa nvarchar(50), 
    @KGR_CzyRozdzielna bit, 
    @KGR_CzyKonieczna bit, 
    @KGR_Opis nvarchar(1000) 

DECLARE 
    @KGR_ID_old int, 
    @KGR_Skrot_old nchar(10), 
    @KGR_Nazwa_old nvarchar(50), 
    @KGR_CzyRozdzielna_old bit, 
    @KGR_CzyKonieczna_old bit, 
    @KGR_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KGR_ID, 
    KGR_Skrot, 
    KGR_Nazwa, 
    KGR_CzyRozdzielna, 
    KGR_CzyKonieczna, 
    KGR_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KGR_ID, 
       @KGR_Skrot, 
       @KGR_Nazwa, 
       @KGR_CzyRozdzielna, 
       @KGR_CzyKonieczna, 
       @KGR_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KGR_ID_old = KGR_ID , 
            @KGR_Skrot_old = KGR_Skrot , 
            @KGR_Nazwa_old = KGR_Nazwa , 
            @KGR_CzyRozdzielna_old = KGR_CzyRozdzielna , 
            @KGR_CzyKonieczna_old = KGR_CzyKonieczna , 
            @KGR_Opis_old = KGR_Opis  
        FROM KGR_KategorieGrupy
        WHERE KGR_ID = @KGR_ID

        if (
            @KGR_ID <> @KGR_ID_old or 
            @KGR_Skrot <> @KGR_Skrot_old or 
            @KGR_Nazwa <> @KGR_Nazwa_old or 
            @KGR_CzyRozdzielna <> @KGR_CzyRozdzielna_old or 
            @KGR_CzyKonieczna <> @KGR_CzyKonieczna_old or 
            (@KGR_Opis <> @KGR_Opis_old or (@KGR_Opis is null and @KGR_Opis_old is not null) or (@KGR_Opis is not null and @KGR_Opis_old is null)) 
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
    UPDATE KGR_KategorieGrupy with (ROWLOCK) SET 
       KGR_ID = @KGR_ID, 
       KGR_Skrot = @KGR_Skrot, 
       KGR_Nazwa = @KGR_Nazwa, 
       KGR_CzyRozdzielna = @KGR_CzyRozdzielna, 
       KGR_CzyKonieczna = @KGR_CzyKonieczna, 
       KGR_Opis = @KGR_Opis 
    WHERE KGR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KGR_ID FROM DELETED) ELSE @KGR_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KGR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KGR_ID,
            @LOG_Tabela = 'KGR_KategorieGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KGR_KategorieGrupy'

END
";




            return DBStoredObject;
        }
    }
}
