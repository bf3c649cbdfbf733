/*
 * Wraps the T-SQL text of an INSTEAD OF UPDATE trigger on OHM_OfertyHoteloweMiedzynarodoweOpisy in
 * a DBStoredObject. Because the trigger replaces the update, rows reach the table only through the
 * trigger's own per-row UPDATE, and a failed check leaves the table unchanged. Sessions whose
 * APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip the checks, the station and metadata
 * lookups, change detection and logging. They still get the UPDATE and the closing
 * spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Has no fields, so all work is done in the static CreateStoredObject.
    /// </summary>
    public class AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            // _Name repeats the name in the CREATE TRIGGER text, so a rename has to change both.
            dBStoredObject._Name = "AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Update";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // For each INSERTED row, a non-exempt session reads the stored row by the new OHM_ID
            // and compares the fields. For OHM_OpisRozszerzony, a switch between null and non-null
            // also counts as a change. Once a row sets @runCzyBylaZmianaIstotnychPol, it stays 1
            // for the later rows. The row is rejected only when all of these hold:
            // VSSP_CzyCentrala is 0, the two-way and undeletable TAM flags are 0,
            // TAM_CzyWysylacDane is 1, a field changed, and @runDataAktywnosci is before eleven
            // months from now. The UPDATE matches the DELETED OHM_ID when DELETED holds one row,
            // and otherwise matches the fetched OHM_ID.
            dBStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Update
ON OHM_OfertyHoteloweMiedzynarodoweOpisy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHM_OfertyHoteloweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHM_OfertyHoteloweMiedzynarodoweOpisy'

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
    IF UPDATE (OHM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OHM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE LEN(i.OHM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OHM_OHNID)
    BEGIN
        IF EXISTS(SELECT i.OHM_OHNID FROM INSERTED i 
            WHERE OHM_OHNID IS NOT NULL AND OHM_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OHM_JEZID)
    BEGIN
        IF EXISTS(SELECT i.OHM_JEZID FROM INSERTED i 
            WHERE OHM_JEZID IS NOT NULL AND OHM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'OHM_OfertyHoteloweMiedzynarodoweOpisy' 

END 

DECLARE 
    @OHM_ID int, 
    @OHM_OHNID int, 
    @OHM_JEZID tinyint, 
    @OHM_Nazwa nvarchar(50), 
    @OHM_Opis nvarchar(250), 
    @OHM_OpisRozszerzony nvarchar(1000) 

DECLARE 
    @OHM_ID_old int, 
    @OHM_OHNID_old int, 
    @OHM_JEZID_old tinyint, 
    @OHM_Nazwa_old nvarchar(50), 
    @OHM_Opis_old nvarchar(250), 
    @OHM_OpisRozszerzony_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OHM_ID, 
    OHM_OHNID, 
    OHM_JEZID, 
    OHM_Nazwa, 
    OHM_Opis, 
    OHM_OpisRozszerzony FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OHM_ID, 
       @OHM_OHNID, 
       @OHM_JEZID, 
       @OHM_Nazwa, 
       @OHM_Opis, 
       @OHM_OpisRozszerzony 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OHM_ID_old = OHM_ID , 
            @OHM_OHNID_old = OHM_OHNID , 
            @OHM_JEZID_old = OHM_JEZID , 
            @OHM_Nazwa_old = OHM_Nazwa , 
            @OHM_Opis_old = OHM_Opis , 
            @OHM_OpisRozszerzony_old = OHM_OpisRozszerzony  
        FROM OHM_OfertyHoteloweMiedzynarodoweOpisy
        WHERE OHM_ID = @OHM_ID

        if (
            @OHM_ID <> @OHM_ID_old or 
            @OHM_OHNID <> @OHM_OHNID_old or 
            @OHM_JEZID <> @OHM_JEZID_old or 
            @OHM_Nazwa <> @OHM_Nazwa_old or 
            @OHM_Opis <> @OHM_Opis_old or 
            (@OHM_OpisRozszerzony <> @OHM_OpisRozszerzony_old or (@OHM_OpisRozszerzony is null and @OHM_OpisRozszerzony_old is not null) or (@OHM_OpisRozszerzony is not null and @OHM_OpisRozszerzony_old is null)) 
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
    UPDATE OHM_OfertyHoteloweMiedzynarodoweOpisy with (ROWLOCK) SET 
       OHM_ID = @OHM_ID, 
       OHM_OHNID = @OHM_OHNID, 
       OHM_JEZID = @OHM_JEZID, 
       OHM_Nazwa = @OHM_Nazwa, 
       OHM_Opis = @OHM_Opis, 
       OHM_OpisRozszerzony = @OHM_OpisRozszerzony 
    WHERE OHM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OHM_ID FROM DELETED) ELSE @OHM_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @OHM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @OHM_ID,
            @LOG_Tabela = 'OHM_OfertyHoteloweMiedzynarodoweOpisy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OHM_OfertyHoteloweMiedzynarodoweOpisy'

END
";
            // The method only fills in the object; running the CREATE TRIGGER text is left to the
            // caller.
            return dBStoredObject;
        }
    }
}
