/*
 * Packages the SQL text of an INSTEAD OF UPDATE trigger on RAH_RabatyHotelowe into a
 * TortaDor.DBStoredObject; the C# code only fills in its fields and returns it. The script first
 * checks the whole statement at once: the key, the required columns, the name and the article
 * link. It then reads the caller's workstation and the table's metadata. Next it walks INSERTED
 * row by row, comparing old and new values, writing the row and logging it. Any failed check
 * raises an error and rolls back the transaction, undoing rows already written by earlier loop
 * passes. A change-record procedure runs once per statement at the end.
 */
using System.Data.SqlClient;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for RAH_RabatyHotelowe. Because the trigger replaces
    /// the update, rows change only through the UPDATE statement inside its cursor loop.
    /// </summary>
    public class AutoTrigger_RAH_RabatyHotelowe_Update
    {
        /// <summary>
        /// Returns a new object named after the trigger, with the full CREATE TRIGGER script as its
        /// text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new object is built on every call, so callers never share an instance; the three
            // assignments below are its whole state.
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
// This must match the name in the CREATE TRIGGER line of the script below; changing one without
// the other leaves the object's name and the created trigger out of step.
dbStoredObject._Name = "AutoTrigger_RAH_RabatyHotelowe_Update";
dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
// Service sessions, detected by APP_NAME() equal to S4HSerwis, S4HSerwisApp or SQLRemoting, skip
// every check and the log but still have their rows written. Naming RAH_ID in SET is rejected even
// when the value stays the same. The NULL checks cover all required columns whatever was in SET.
// The empty-name, duplicate-name and ART_Artykuly checks run only when their column is in SET. LEN
// ignores trailing spaces, so a name made only of spaces counts as empty. Duplicates are sought
// among stored rows with another RAH_ID, as they stand before any overwrite.
dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RAH_RabatyHotelowe_Update
ON RAH_RabatyHotelowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RAH_RabatyHotelowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RAH_RabatyHotelowe'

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
    IF UPDATE (RAH_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa rabatu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RAH_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE LEN(i.RAH_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RAH_ID FROM INSERTED i, RAH_RabatyHotelowe x WHERE i.RAH_Nazwa = x.RAH_Nazwa and i.RAH_ID <> x.RAH_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł sprzedawany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość sprzedana większa od do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_IloscDniDoRezerwacji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość dni do rezerwacji większa niż do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_ProcentOblozenia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Procent obłożenia hotelu mniejszy niż do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_ProcentRabatu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <->Procent rabatu (znak -) lub narzutu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obowiązuje od dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obowiązuje do dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_KwotaZmianyCeny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kwota zmiany ceny (znak - obniża cenę) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAH_ID FROM INSERTED i WHERE i.RAH_CzyLiczycTylkoPrzekroczone IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy liczyć tylko po przekroczeniu ilości ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RAH_ARTID)
    BEGIN
        IF EXISTS(SELECT i.RAH_ARTID FROM INSERTED i 
            WHERE RAH_ARTID IS NOT NULL AND RAH_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'RAH_RabatyHotelowe' 

END 

DECLARE 
    @RAH_ID int, 
    @RAH_Nazwa nvarchar(50), 
    @RAH_ARTID int, 
    @RAH_Ilosc decimal(9, 3), 
    @RAH_IloscDniDoRezerwacji int, 
    @RAH_ProcentOblozenia decimal(9, 4), 
    @RAH_ProcentRabatu decimal(9, 4), 
    @RAH_DataOd smalldatetime, 
    @RAH_DataDo smalldatetime, 
    @RAH_CzyZablokowany bit, 
    @RAH_KwotaZmianyCeny decimal(9, 2), 
    @RAH_CzyLiczycTylkoPrzekroczone bit 

DECLARE 
    @RAH_ID_old int, 
    @RAH_Nazwa_old nvarchar(50), 
    @RAH_ARTID_old int, 
    @RAH_Ilosc_old decimal(9, 3), 
    @RAH_IloscDniDoRezerwacji_old int, 
    @RAH_ProcentOblozenia_old decimal(9, 4), 
    @RAH_ProcentRabatu_old decimal(9, 4), 
    @RAH_DataOd_old smalldatetime, 
    @RAH_DataDo_old smalldatetime, 
    @RAH_CzyZablokowany_old bit, 
    @RAH_KwotaZmianyCeny_old decimal(9, 2), 
    @RAH_CzyLiczycTylkoPrzekroczone_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RAH_ID, 
    RAH_Nazwa, 
    RAH_ARTID, 
    RAH_Ilosc, 
    RAH_IloscDniDoRezerwacji, 
    RAH_ProcentOblozenia, 
    RAH_ProcentRabatu, 
    RAH_DataOd, 
    RAH_DataDo, 
    RAH_CzyZablokowany, 
    RAH_KwotaZmianyCeny, 
    RAH_CzyLiczycTylkoPrzekroczone FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RAH_ID, 
       @RAH_Nazwa, 
       @RAH_ARTID, 
       @RAH_Ilosc, 
       @RAH_IloscDniDoRezerwacji, 
       @RAH_ProcentOblozenia, 
       @RAH_ProcentRabatu, 
       @RAH_DataOd, 
       @RAH_DataDo, 
       @RAH_CzyZablokowany, 
       @RAH_KwotaZmianyCeny, 
       @RAH_CzyLiczycTylkoPrzekroczone 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RAH_ID_old = RAH_ID , 
            @RAH_Nazwa_old = RAH_Nazwa , 
            @RAH_ARTID_old = RAH_ARTID , 
            @RAH_Ilosc_old = RAH_Ilosc , 
            @RAH_IloscDniDoRezerwacji_old = RAH_IloscDniDoRezerwacji , 
            @RAH_ProcentOblozenia_old = RAH_ProcentOblozenia , 
            @RAH_ProcentRabatu_old = RAH_ProcentRabatu , 
            @RAH_DataOd_old = RAH_DataOd , 
            @RAH_DataDo_old = RAH_DataDo , 
            @RAH_CzyZablokowany_old = RAH_CzyZablokowany , 
            @RAH_KwotaZmianyCeny_old = RAH_KwotaZmianyCeny , 
            @RAH_CzyLiczycTylkoPrzekroczone_old = RAH_CzyLiczycTylkoPrzekroczone  
        FROM RAH_RabatyHotelowe
        WHERE RAH_ID = @RAH_ID

        if (
            @RAH_ID <> @RAH_ID_old or 
            @RAH_Nazwa <> @RAH_Nazwa_old or 
            @RAH_ARTID <> @RAH_ARTID_old or 
            @RAH_Ilosc <> @RAH_Ilosc_old or 
            @RAH_IloscDniDoRezerwacji <> @RAH_IloscDniDoRezerwacji_old or 
            @RAH_ProcentOblozenia <> @RAH_ProcentOblozenia_old or 
            @RAH_ProcentRabatu <> @RAH_ProcentRabatu_old or 
            @RAH_DataOd <> @RAH_DataOd_old or 
            @RAH_DataDo <> @RAH_DataDo_old or 
            @RAH_CzyZablokowany <> @RAH_CzyZablokowany_old or 
            @RAH_KwotaZmianyCeny <> @RAH_KwotaZmianyCeny_old or 
            @RAH_CzyLiczycTylkoPrzekroczone <> @RAH_CzyLiczycTylkoPrzekroczone_old 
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
    UPDATE RAH_RabatyHotelowe with (ROWLOCK) SET 
       RAH_ID = @RAH_ID, 
       RAH_Nazwa = @RAH_Nazwa, 
       RAH_ARTID = @RAH_ARTID, 
       RAH_Ilosc = @RAH_Ilosc, 
       RAH_IloscDniDoRezerwacji = @RAH_IloscDniDoRezerwacji, 
       RAH_ProcentOblozenia = @RAH_ProcentOblozenia, 
       RAH_ProcentRabatu = @RAH_ProcentRabatu, 
       RAH_DataOd = @RAH_DataOd, 
       RAH_DataDo = @RAH_DataDo, 
       RAH_CzyZablokowany = @RAH_CzyZablokowany, 
       RAH_KwotaZmianyCeny = @RAH_KwotaZmianyCeny, 
       RAH_CzyLiczycTylkoPrzekroczone = @RAH_CzyLiczycTylkoPrzekroczone 
    WHERE RAH_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RAH_ID FROM DELETED) ELSE @RAH_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RAH_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RAH_ID,
            @LOG_Tabela = 'RAH_RabatyHotelowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RAH_RabatyHotelowe'

END
";
            // The script above ends with its row loop, which reads each row's stored values before
            // overwriting them. A difference in any column sets a flag that stays set for the
            // remaining rows. Example: a branch workstation (CzyCentrala 0) whose metadata gives
            // two-way 0, undeletable 0 and send 1 changes RAH_ProcentRabatu from 5 to 10. It is
            // refused as head-office-only, because a NULL activity date defaults to now and passes
            // the 11-month test. When no workstation or metadata row matches, the defaults of 1
            // prevent that block. A one-row statement finds its target by DELETED's RAH_ID,
            // otherwise by the new RAH_ID.
            return dbStoredObject;
        }
    }
}
