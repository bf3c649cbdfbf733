/*
 * Returns a DBStoredObject whose text creates an INSTEAD OF UPDATE trigger on
 * FVR_FakturyVATRejestry, so an UPDATE against that table changes rows only through the trigger's
 * own UPDATE statement. The trigger first checks the whole INSERTED set, rejecting key changes,
 * NULL or empty required fields, duplicate Skrot values and FVR_FVTID values missing from
 * FVT_FakturyVATRejestryTypy. It then reads the calling station's head-office flag and this
 * table's metadata. A cursor then walks INSERTED to compare each row with its stored version,
 * apply the head-office rule, write the row and log it. Finally the trigger calls
 * spTZM_ZapiszZmiane once for the table.
 */
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for FVR_FakturyVATRejestry. Checks and the head-office
    /// rule run only when APP_NAME() is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting; for
    /// those three the rows are written straight through with no log entry.
    /// </summary>
    public class AutoTrigger_FVR_FakturyVATRejestry_Update
    {
        /// <summary>
        /// Any failed check raises severity 16 and rolls back the whole statement, so one bad row
        /// in a multi-row update leaves every row unchanged.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            //-----------------------------------------------
            // Metoda zwraca obiekt bazodanowy (trigger) dla tabeli FVR_FakturyVATRejestry
            // z typem UPDATE.
            //-----------------------------------------------
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // This is the same name as in the CREATE TRIGGER statement in _Text. Both are separate
            // literals, so renaming the trigger means changing both.
            dbObj._Name = "AutoTrigger_FVR_FakturyVATRejestry_Update";
            // TR is the type the delete-trigger builders in this namespace also give their
            // triggers.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The head-office rule rejects a row only when all of these hold: VSSP_CzyCentrala =
            // 0, TAM_CzyWysylkaDwukierunkowa = 0, TAM_CzyTabelaNieusuwalna = 0, TAM_CzyWysylacDane
            // = 1, a compared field differs, and the activity date is before now plus 11 months.
            // The defaults set before the lookups (CzyCentrala 1, two-way 1) keep the rule off
            // when no STA_Stanowiska row matches HOST_NAME() or no TAM row exists. Example: a
            // branch station with TAM flags 0, 0, 1 that changes FVR_Nazwa from 'A' to 'B' gets
            // the error. Opis and MaskaNumeracjiKorekty need explicit NULL tests, because <>
            // against NULL is never true.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVR_FakturyVATRejestry_Update
ON FVR_FakturyVATRejestry
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVR_FakturyVATRejestry'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVR_FakturyVATRejestry'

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
    IF UPDATE (FVR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i, FVR_FakturyVATRejestry x 
    WHERE i.FVR_ID <> x.FVR_ID and i.FVR_Skrot = x.FVR_Skrot )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FVR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.FVR_ID from inserted i where len(i.FVR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.FVR_ID FROM INSERTED i, FVR_FakturyVATRejestry x WHERE i.FVR_Skrot = x.FVR_Skrot and i.FVR_ID <> x.FVR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FVR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE LEN(i.FVR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_FVTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_MaskaNumeracji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Maska numeracji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_CzyZerowanieMiesieczne IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zerowanie miesięczne do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_CZyNumeracjaWedlugPunktowSprzedazy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numeracja wg stanowisk sprzed. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FVR_FVTID)
    BEGIN
        IF EXISTS(SELECT i.FVR_FVTID FROM INSERTED i 
            WHERE FVR_FVTID IS NOT NULL AND FVR_FVTID NOT IN (SELECT FVT_ID FROM FVT_FakturyVATRejestryTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVT_FakturyVATRejestryTypy.'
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
    WHERE TAM_TabelaNazwa = 'FVR_FakturyVATRejestry' 

END 

DECLARE 
    @FVR_ID int, 
    @FVR_Skrot nchar(10), 
    @FVR_Nazwa nvarchar(50), 
    @FVR_FVTID tinyint, 
    @FVR_MaskaNumeracji nvarchar(50), 
    @FVR_MaskaNumeracjiKorekty nvarchar(50), 
    @FVR_Opis nvarchar(1000), 
    @FVR_CzyZerowanieMiesieczne bit, 
    @FVR_CZyNumeracjaWedlugPunktowSprzedazy bit 

DECLARE 
    @FVR_ID_old int, 
    @FVR_Skrot_old nchar(10), 
    @FVR_Nazwa_old nvarchar(50), 
    @FVR_FVTID_old tinyint, 
    @FVR_MaskaNumeracji_old nvarchar(50), 
    @FVR_MaskaNumeracjiKorekty_old nvarchar(50), 
    @FVR_Opis_old nvarchar(1000), 
    @FVR_CzyZerowanieMiesieczne_old bit, 
    @FVR_CZyNumeracjaWedlugPunktowSprzedazy_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    FVR_ID, 
    FVR_Skrot, 
    FVR_Nazwa, 
    FVR_FVTID, 
    FVR_MaskaNumeracji, 
    FVR_MaskaNumeracjiKorekty, 
    FVR_Opis, 
    FVR_CzyZerowanieMiesieczne, 
    FVR_CZyNumeracjaWedlugPunktowSprzedazy FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @FVR_ID, 
       @FVR_Skrot, 
       @FVR_Nazwa, 
       @FVR_FVTID, 
       @FVR_MaskaNumeracji, 
       @FVR_MaskaNumeracjiKorekty, 
       @FVR_Opis, 
       @FVR_CzyZerowanieMiesieczne, 
       @FVR_CZyNumeracjaWedlugPunktowSprzedazy 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @FVR_ID_old = FVR_ID , 
            @FVR_Skrot_old = FVR_Skrot , 
            @FVR_Nazwa_old = FVR_Nazwa , 
            @FVR_FVTID_old = FVR_FVTID , 
            @FVR_MaskaNumeracji_old = FVR_MaskaNumeracji , 
            @FVR_MaskaNumeracjiKorekty_old = FVR_MaskaNumeracjiKorekty , 
            @FVR_Opis_old = FVR_Opis , 
            @FVR_CzyZerowanieMiesieczne_old = FVR_CzyZerowanieMiesieczne , 
            @FVR_CZyNumeracjaWedlugPunktowSprzedazy_old = FVR_CZyNumeracjaWedlugPunktowSprzedazy  
        FROM FVR_FakturyVATRejestry
        WHERE FVR_ID = @FVR_ID

        if (
            @FVR_ID <> @FVR_ID_old or 
            @FVR_Skrot <> @FVR_Skrot_old or 
            @FVR_Nazwa <> @FVR_Nazwa_old or 
            @FVR_FVTID <> @FVR_FVTID_old or 
            @FVR_MaskaNumeracji <> @FVR_MaskaNumeracji_old or 
            (@FVR_MaskaNumeracjiKorekty <> @FVR_MaskaNumeracjiKorekty_old or (@FVR_MaskaNumeracjiKorekty is null and @FVR_MaskaNumeracjiKorekty_old is not null) or (@FVR_MaskaNumeracjiKorekty is not null and @FVR_MaskaNumeracjiKorekty_old is null)) or 
            (@FVR_Opis <> @FVR_Opis_old or (@FVR_Opis is null and @FVR_Opis_old is not null) or (@FVR_Opis is not null and @FVR_Opis_old is null)) or 
            @FVR_CzyZerowanieMiesieczne <> @FVR_CzyZerowanieMiesieczne_old or 
            @FVR_CZyNumeracjaWedlugPunktowSprzedazy <> @FVR_CZyNumeracjaWedlugPunktowSprzedazy_old 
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
    UPDATE FVR_FakturyVATRejestry with (ROWLOCK) SET 
       FVR_ID = @FVR_ID, 
       FVR_Skrot = @FVR_Skrot, 
       FVR_Nazwa = @FVR_Nazwa, 
       FVR_FVTID = @FVR_FVTID, 
       FVR_MaskaNumeracji = @FVR_MaskaNumeracji, 
       FVR_MaskaNumeracjiKorekty = @FVR_MaskaNumeracjiKorekty, 
       FVR_Opis = @FVR_Opis, 
       FVR_CzyZerowanieMiesieczne = @FVR_CzyZerowanieMiesieczne, 
       FVR_CZyNumeracjaWedlugPunktowSprzedazy = @FVR_CZyNumeracjaWedlugPunktowSprzedazy 
    WHERE FVR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT FVR_ID FROM DELETED) ELSE @FVR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @FVR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @FVR_ID,
            @LOG_Tabela = 'FVR_FakturyVATRejestry',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'FVR_FakturyVATRejestry'

END
";

            // In the returned text, each cursor row is written with a WHERE that uses the single
            // DELETED ID when the statement touched one row. For the exempt apps, which skip the
            // key check, a one-row update can therefore move FVR_ID to a new value. With more
            // rows, the match is on the INSERTED ID. The log line concatenates FVR_Nazwa, which is
            // non-null there because logging and the NULL check share the same APP_NAME condition.
            // Nothing here runs the SQL.
            return dbObj;
        }
    }
}
