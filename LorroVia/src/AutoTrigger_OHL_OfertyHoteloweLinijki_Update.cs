/*
 * Produces a DBStoredObject that carries the name, the trigger type and the full CREATE TRIGGER
 * script for an INSTEAD OF UPDATE trigger on OHL_OfertyHoteloweLinijki. The single static method
 * fills three fields of a new object in a fixed order and returns it to the caller. The script
 * itself runs in three stages. It validates the rows in INSERTED as a set, then reads the
 * workstation and table-metadata flags once, then walks INSERTED with a cursor, comparing,
 * checking and writing each row.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the definition of the INSTEAD OF UPDATE trigger that validates and applies changes to
    /// OHL_OfertyHoteloweLinijki.
    /// </summary>
    public class AutoTrigger_OHL_OfertyHoteloweLinijki_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new object, so separate callers never share or overwrite one
            // another's fields.
            DBStoredObject dBStoredObject = new DBStoredObject();
            // This value repeats the name written in the CREATE TRIGGER statement of the script.
            // Changing one without the other leaves the object's name different from the trigger
            // the script creates.
            dBStoredObject._Name = "AutoTrigger_OHL_OfertyHoteloweLinijki_Update";
            // The type TR marks the object as a trigger, matching the CREATE TRIGGER script
            // assigned next. Worked case for that script: a workstation row with VSSP_CzyCentrala
            // 0 and a metadata row with two-way sending 0, non-removable 0 and sending 1 are
            // present. An update then changes OHL_CenaBrutto from 10.00 to 12.00, which sets the
            // changed-fields flag. The activity date is before now plus 11 months, so the
            // head-office error is raised and nothing is written.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF means each row reaches the table only through the UPDATE inside the
            // cursor loop. Without it, every edit would be discarded. The sessions S4HSerwis,
            // S4HSerwisApp and SQLRemoting bypass several steps: the key, NOT NULL and foreign-key
            // checks, and the head-office check. A change to OHL_ID is rejected whenever the
            // column appears in the SET list. Header and article references are checked only when
            // their column is updated. The run flags default to head office with sending on, so
            // the workstation or metadata lookup finding nothing leaves the change allowed. The
            // changed-fields flag is never reset inside the loop. After the first row that
            // differs, it stays set for the rest of the statement. Any raised error rolls back the
            // entire statement. This trigger writes no spLOG_ZapiszAuto entry. spTZM_ZapiszZmiane
            // still runs once per statement, including statements that touch zero rows.
            dBStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_OHL_OfertyHoteloweLinijki_Update
ON OHL_OfertyHoteloweLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHL_OfertyHoteloweLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHL_OfertyHoteloweLinijki'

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
    IF UPDATE (OHL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> ID nagłówka do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł dodawany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_CenaBrutto IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena brutto do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_CzyLiczycZaKazdyDzienPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Liczyć za każdy dzień do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_CzyLiczycZaKazdaOsobe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Liczyć za każdą osobę do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OHL_OHNID)
    BEGIN
        IF EXISTS(SELECT i.OHL_OHNID FROM INSERTED i 
            WHERE OHL_OHNID IS NOT NULL AND OHL_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OHL_ARTID)
    BEGIN
        IF EXISTS(SELECT i.OHL_ARTID FROM INSERTED i 
            WHERE OHL_ARTID IS NOT NULL AND OHL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'OHL_OfertyHoteloweLinijki' 

END 

DECLARE 
    @OHL_ID int, 
    @OHL_OHNID int, 
    @OHL_ARTID int, 
    @OHL_Ilosc decimal(9, 3), 
    @OHL_CenaBrutto decimal(9, 2), 
    @OHL_VATNr tinyint, 
    @OHL_CzyLiczycZaKazdyDzienPobytu bit, 
    @OHL_CzyLiczycZaKazdaOsobe bit 

DECLARE 
    @OHL_ID_old int, 
    @OHL_OHNID_old int, 
    @OHL_ARTID_old int, 
    @OHL_Ilosc_old decimal(9, 3), 
    @OHL_CenaBrutto_old decimal(9, 2), 
    @OHL_VATNr_old tinyint, 
    @OHL_CzyLiczycZaKazdyDzienPobytu_old bit, 
    @OHL_CzyLiczycZaKazdaOsobe_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OHL_ID, 
    OHL_OHNID, 
    OHL_ARTID, 
    OHL_Ilosc, 
    OHL_CenaBrutto, 
    OHL_VATNr, 
    OHL_CzyLiczycZaKazdyDzienPobytu, 
    OHL_CzyLiczycZaKazdaOsobe FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OHL_ID, 
       @OHL_OHNID, 
       @OHL_ARTID, 
       @OHL_Ilosc, 
       @OHL_CenaBrutto, 
       @OHL_VATNr, 
       @OHL_CzyLiczycZaKazdyDzienPobytu, 
       @OHL_CzyLiczycZaKazdaOsobe 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OHL_ID_old = OHL_ID , 
            @OHL_OHNID_old = OHL_OHNID , 
            @OHL_ARTID_old = OHL_ARTID , 
            @OHL_Ilosc_old = OHL_Ilosc , 
            @OHL_CenaBrutto_old = OHL_CenaBrutto , 
            @OHL_VATNr_old = OHL_VATNr , 
            @OHL_CzyLiczycZaKazdyDzienPobytu_old = OHL_CzyLiczycZaKazdyDzienPobytu , 
            @OHL_CzyLiczycZaKazdaOsobe_old = OHL_CzyLiczycZaKazdaOsobe  
        FROM OHL_OfertyHoteloweLinijki
        WHERE OHL_ID = @OHL_ID

        if (
            @OHL_ID <> @OHL_ID_old or 
            @OHL_OHNID <> @OHL_OHNID_old or 
            @OHL_ARTID <> @OHL_ARTID_old or 
            @OHL_Ilosc <> @OHL_Ilosc_old or 
            @OHL_CenaBrutto <> @OHL_CenaBrutto_old or 
            (@OHL_VATNr <> @OHL_VATNr_old or (@OHL_VATNr is null and @OHL_VATNr_old is not null) or (@OHL_VATNr is not null and @OHL_VATNr_old is null)) or 
            @OHL_CzyLiczycZaKazdyDzienPobytu <> @OHL_CzyLiczycZaKazdyDzienPobytu_old or 
            @OHL_CzyLiczycZaKazdaOsobe <> @OHL_CzyLiczycZaKazdaOsobe_old 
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
    UPDATE OHL_OfertyHoteloweLinijki with (ROWLOCK) SET 
       OHL_ID = @OHL_ID, 
       OHL_OHNID = @OHL_OHNID, 
       OHL_ARTID = @OHL_ARTID, 
       OHL_Ilosc = @OHL_Ilosc, 
       OHL_CenaBrutto = @OHL_CenaBrutto, 
       OHL_VATNr = @OHL_VATNr, 
       OHL_CzyLiczycZaKazdyDzienPobytu = @OHL_CzyLiczycZaKazdyDzienPobytu, 
       OHL_CzyLiczycZaKazdaOsobe = @OHL_CzyLiczycZaKazdaOsobe 
    WHERE OHL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OHL_ID FROM DELETED) ELSE @OHL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OHL_OfertyHoteloweLinijki'

END
";
            // The caller receives the object with its name, type Trigger and full CREATE text set.
            return dBStoredObject;
        }
    }
}
