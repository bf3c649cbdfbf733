/*
 * Packages a T-SQL script that takes the place of every UPDATE on
 * SSS_StanowiskaSprzedazyStruktura. For clients other than the three service names, the script
 * first checks the new rows as a set: the key must not change, required columns must be non-null,
 * and changed name, number and short code must be non-empty and unique. It then reads the calling
 * workstation and the table metadata. Next it loops over INSERTED, compares each row with its
 * stored values, may refuse the change outside head office, writes the row and logs it. Finally it
 * calls spTZM_ZapiszZmiane once for the whole statement.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for SSS_StanowiskaSprzedazyStruktura. Because it
    /// replaces the update, the trigger itself must write every column back, row by row, through
    /// the Zmienione cursor.
    /// </summary>
    public class AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Update
    {
        /// <summary>
        /// Returns a new object each call, and the script in it is never changed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only the name, type and script text are set. The script is a verbatim C# string with
            // no double quotes in it, so its SQL literals in single quotes need no escaping.
            DBStoredObject o = new DBStoredObject();
            
// This must match the trigger name in the script text.
o._Name = "AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Update";
// Trigger objects are created on the table named in the ON clause of _Text.
o._Typ = DBStoredObjectTypes.TR;
// IF UPDATE(col) is true whenever the column is in the SET list, even if the value stays the same.
// Uniqueness is checked against the table's stored values, because an INSTEAD OF trigger runs
// before any row is written. So if one statement swaps the names 'X' and 'Y' between two rows, it
// is rejected. @runCzyBylaZmianaIstotnychPol is never reset inside the loop, so once one row
// differs, later rows count as changed too. A host with no STA row keeps @runCzyCentrala = 1 and
// is never blocked. Service clients skip the checks and the log, but their rows are still written.
o._Text = @"
CREATE TRIGGER AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Update
ON SSS_StanowiskaSprzedazyStruktura
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSS_StanowiskaSprzedazyStruktura'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSS_StanowiskaSprzedazyStruktura'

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
    IF UPDATE (SSS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa stanowisk sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE LEN(i.SSS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_Nazwa = x.SSS_Nazwa and i.SSS_ID <> x.SSS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSS_Nr)
    BEGIN
        IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_Nr = x.SSS_Nr and i.SSS_ID <> x.SSS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSS_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SSS_ID from inserted i where len(i.SSS_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSS_ID FROM INSERTED i, SSS_StanowiskaSprzedazyStruktura x WHERE i.SSS_Skrot = x.SSS_Skrot and i.SSS_ID <> x.SSS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSS_ID FROM INSERTED i WHERE i.SSS_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSS_SSGID)
    BEGIN
        IF EXISTS(SELECT i.SSS_SSGID FROM INSERTED i 
            WHERE SSS_SSGID IS NOT NULL AND SSS_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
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
    WHERE TAM_TabelaNazwa = 'SSS_StanowiskaSprzedazyStruktura' 

END 

DECLARE 
    @SSS_ID int, 
    @SSS_SSGID smallint, 
    @SSS_Nazwa nvarchar(50), 
    @SSS_Nr int, 
    @SSS_Skrot nvarchar(10), 
    @SSS_Opis nvarchar(1000) 

DECLARE 
    @SSS_ID_old int, 
    @SSS_SSGID_old smallint, 
    @SSS_Nazwa_old nvarchar(50), 
    @SSS_Nr_old int, 
    @SSS_Skrot_old nvarchar(10), 
    @SSS_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SSS_ID, 
    SSS_SSGID, 
    SSS_Nazwa, 
    SSS_Nr, 
    SSS_Skrot, 
    SSS_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SSS_ID, 
       @SSS_SSGID, 
       @SSS_Nazwa, 
       @SSS_Nr, 
       @SSS_Skrot, 
       @SSS_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SSS_ID_old = SSS_ID , 
            @SSS_SSGID_old = SSS_SSGID , 
            @SSS_Nazwa_old = SSS_Nazwa , 
            @SSS_Nr_old = SSS_Nr , 
            @SSS_Skrot_old = SSS_Skrot , 
            @SSS_Opis_old = SSS_Opis  
        FROM SSS_StanowiskaSprzedazyStruktura
        WHERE SSS_ID = @SSS_ID

        if (
            @SSS_ID <> @SSS_ID_old or 
            @SSS_SSGID <> @SSS_SSGID_old or 
            @SSS_Nazwa <> @SSS_Nazwa_old or 
            @SSS_Nr <> @SSS_Nr_old or 
            @SSS_Skrot <> @SSS_Skrot_old or 
            @SSS_Opis <> @SSS_Opis_old 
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
    UPDATE SSS_StanowiskaSprzedazyStruktura with (ROWLOCK) SET 
       SSS_ID = @SSS_ID, 
       SSS_SSGID = @SSS_SSGID, 
       SSS_Nazwa = @SSS_Nazwa, 
       SSS_Nr = @SSS_Nr, 
       SSS_Skrot = @SSS_Skrot, 
       SSS_Opis = @SSS_Opis 
    WHERE SSS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SSS_ID FROM DELETED) ELSE @SSS_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SSS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SSS_ID,
            @LOG_Tabela = 'SSS_StanowiskaSprzedazyStruktura',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SSS_StanowiskaSprzedazyStruktura'

END
";

            // Callers must install the SSG table before this trigger is run, because the SSGID
            // check reads SSG_StanowiskaSprzedazyGrupy.
            return o;
        }

    }
}
