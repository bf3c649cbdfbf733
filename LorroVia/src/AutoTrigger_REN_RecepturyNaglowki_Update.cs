/*
 * Produces a DBStoredObject holding an INSTEAD OF UPDATE trigger on REN_RecepturyNaglowki, whose
 * text performs the update itself, so a row changes only through the trigger's own UPDATE.
 * Ordinary sessions first pass the field checks, then read the newest STA_Stanowiska row for
 * HOST_NAME() and the TAM_TabeleMetadane flags that drive the branch rule. Each INSERTED row is
 * then compared with its stored version, checked against that rule, written, and logged with
 * LOG_LOTID 1. spTZM_ZapiszZmiane runs once after the loop, and only when no check has rolled the
 * statement back.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger on REN_RecepturyNaglowki. Sessions whose APP_NAME() is
    /// S4HSerwis, S4HSerwisApp or SQLRemoting skip validation, the head-office check and logging;
    /// they still get the row update and the spTZM_ZapiszZmiane call. Any other session that fails
    /// a check gets error severity 16 and a rollback of the whole statement.
    /// </summary>
    public class AutoTrigger_REN_RecepturyNaglowki_Update
    {
        /// <summary>
        /// The trigger runs once per statement. A multi-row UPDATE is handled row by row through a
        /// cursor over INSERTED. The EXISTS checks reject the statement if any single row fails.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // _Name has to match the name after CREATE TRIGGER in _Text, since both identify the
            // same database object.
            DBStoredObject obj = new DBStoredObject();
            // In the text below, rows are written one at a time, so when a later row fails the
            // branch check, the ROLLBACK TRAN also undoes the rows already written. The UPDATE
            // targets the REN_ID from DELETED when exactly one row was changed, and the new REN_ID
            // from INSERTED when there are two or more. For example, a service session setting
            // REN_ID from 5 to 6 on one row finds the row by 5, while the same change in a two-row
            // statement looks for 6.
            obj._Name = "AutoTrigger_REN_RecepturyNaglowki_Update";
            // The AFTER and INSTEAD OF triggers in this document all use this same type value. In
            // the text, the variables start at values that let a change through. If no
            // STA_Stanowiska row matches HOST_NAME(), head office stays 1, and if
            // TAM_TabeleMetadane has no REN_RecepturyNaglowki row, two-way sending stays 1; either
            // one alone keeps the branch check from firing. A NULL last-activity date becomes
            // getdate(), which passes the earlier-than-11-months test. Without a workstation row,
            // @runOPRID and @runSTAID stay NULL and reach the log that way.
            obj._Typ = DBStoredObjectTypes.TR;
            // Among the new values, the NULL checks leave only REN_ID and REN_Opis unchecked.
            // REN_Opis may be NULL, and a comparison with NULL is unknown rather than true, so two
            // one-sided NULL tests make a set or cleared description count as a change. IF
            // UPDATE(col) is true whenever the column is in the SET list, even when its value is
            // unchanged, so the key ban also fires for SET REN_ID = REN_ID. LEN ignores trailing
            // spaces, so an nchar(10) REN_Skrot made only of spaces has LEN 0 and is refused. The
            // NULL check on REN_Nazwa also keeps the log text from becoming NULL.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_REN_RecepturyNaglowki_Update
ON REN_RecepturyNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'REN_RecepturyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'REN_RecepturyNaglowki'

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
    IF UPDATE (REN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (REN_Skrot)
    BEGIN
        IF EXISTS (SELECT i.REN_ID from inserted i where len(i.REN_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (REN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE LEN(i.REN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_IloscPorcji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość porcji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_WielkoscPorcjiWJMZ IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wielkość porcji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_DataModyfikacji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Data ostatniej modyfikacji receptury. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowana do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_CzyUsunieta IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Usunięta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_CzyDomyslna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Domyślna do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (REN_ARTID)
    BEGIN
        IF EXISTS(SELECT i.REN_ARTID FROM INSERTED i 
            WHERE REN_ARTID IS NOT NULL AND REN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'REN_RecepturyNaglowki' 

END 

DECLARE 
    @REN_ID int, 
    @REN_ARTID int, 
    @REN_Skrot nchar(10), 
    @REN_Nazwa nvarchar(50), 
    @REN_IloscPorcji decimal(9, 3), 
    @REN_WielkoscPorcjiWJMZ decimal(9, 3), 
    @REN_Opis nvarchar(3000), 
    @REN_DataModyfikacji smalldatetime, 
    @REN_CzyZablokowana bit, 
    @REN_CzyUsunieta bit, 
    @REN_CzyDomyslna bit 

DECLARE 
    @REN_ID_old int, 
    @REN_ARTID_old int, 
    @REN_Skrot_old nchar(10), 
    @REN_Nazwa_old nvarchar(50), 
    @REN_IloscPorcji_old decimal(9, 3), 
    @REN_WielkoscPorcjiWJMZ_old decimal(9, 3), 
    @REN_Opis_old nvarchar(3000), 
    @REN_DataModyfikacji_old smalldatetime, 
    @REN_CzyZablokowana_old bit, 
    @REN_CzyUsunieta_old bit, 
    @REN_CzyDomyslna_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    REN_ID, 
    REN_ARTID, 
    REN_Skrot, 
    REN_Nazwa, 
    REN_IloscPorcji, 
    REN_WielkoscPorcjiWJMZ, 
    REN_Opis, 
    REN_DataModyfikacji, 
    REN_CzyZablokowana, 
    REN_CzyUsunieta, 
    REN_CzyDomyslna FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @REN_ID, 
       @REN_ARTID, 
       @REN_Skrot, 
       @REN_Nazwa, 
       @REN_IloscPorcji, 
       @REN_WielkoscPorcjiWJMZ, 
       @REN_Opis, 
       @REN_DataModyfikacji, 
       @REN_CzyZablokowana, 
       @REN_CzyUsunieta, 
       @REN_CzyDomyslna 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @REN_ID_old = REN_ID , 
            @REN_ARTID_old = REN_ARTID , 
            @REN_Skrot_old = REN_Skrot , 
            @REN_Nazwa_old = REN_Nazwa , 
            @REN_IloscPorcji_old = REN_IloscPorcji , 
            @REN_WielkoscPorcjiWJMZ_old = REN_WielkoscPorcjiWJMZ , 
            @REN_Opis_old = REN_Opis , 
            @REN_DataModyfikacji_old = REN_DataModyfikacji , 
            @REN_CzyZablokowana_old = REN_CzyZablokowana , 
            @REN_CzyUsunieta_old = REN_CzyUsunieta , 
            @REN_CzyDomyslna_old = REN_CzyDomyslna  
        FROM REN_RecepturyNaglowki
        WHERE REN_ID = @REN_ID

        if (
            @REN_ID <> @REN_ID_old or 
            @REN_ARTID <> @REN_ARTID_old or 
            @REN_Skrot <> @REN_Skrot_old or 
            @REN_Nazwa <> @REN_Nazwa_old or 
            @REN_IloscPorcji <> @REN_IloscPorcji_old or 
            @REN_WielkoscPorcjiWJMZ <> @REN_WielkoscPorcjiWJMZ_old or 
            (@REN_Opis <> @REN_Opis_old or (@REN_Opis is null and @REN_Opis_old is not null) or (@REN_Opis is not null and @REN_Opis_old is null)) or 
            @REN_DataModyfikacji <> @REN_DataModyfikacji_old or 
            @REN_CzyZablokowana <> @REN_CzyZablokowana_old or 
            @REN_CzyUsunieta <> @REN_CzyUsunieta_old or 
            @REN_CzyDomyslna <> @REN_CzyDomyslna_old 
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
    UPDATE REN_RecepturyNaglowki with (ROWLOCK) SET 
       REN_ID = @REN_ID, 
       REN_ARTID = @REN_ARTID, 
       REN_Skrot = @REN_Skrot, 
       REN_Nazwa = @REN_Nazwa, 
       REN_IloscPorcji = @REN_IloscPorcji, 
       REN_WielkoscPorcjiWJMZ = @REN_WielkoscPorcjiWJMZ, 
       REN_Opis = @REN_Opis, 
       REN_DataModyfikacji = @REN_DataModyfikacji, 
       REN_CzyZablokowana = @REN_CzyZablokowana, 
       REN_CzyUsunieta = @REN_CzyUsunieta, 
       REN_CzyDomyslna = @REN_CzyDomyslna 
    WHERE REN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT REN_ID FROM DELETED) ELSE @REN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @REN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @REN_ID,
            @LOG_Tabela = 'REN_RecepturyNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'REN_RecepturyNaglowki'

END
";
            // The caller receives the definition only. Nothing is executed here.
            return obj;
        }
    }
}
