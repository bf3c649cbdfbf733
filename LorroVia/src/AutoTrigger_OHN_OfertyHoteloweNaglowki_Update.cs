/*
 * Builds a DBStoredObject that holds the SQL text of an INSTEAD OF UPDATE trigger on
 * OHN_OfertyHoteloweNaglowki. For callers other than three application names listed in the script,
 * the trigger first rejects the whole statement if the key changes, a required column is NULL, the
 * name is empty or duplicated, or a referenced ROP, OPR or ART row is missing. It then walks
 * INSERTED row by row. For each row it writes the new values itself, logs the change for those
 * callers, and finally calls spTZM_ZapiszZmiane once for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds the definition of the INSTEAD OF UPDATE trigger on OHN_OfertyHoteloweNaglowki. It is
    /// exposed through a static factory rather than being instantiated.
    /// </summary>
    public class AutoTrigger_OHN_OfertyHoteloweNaglowki_Update
    {
        /// <summary>
        /// Builds a new descriptor on every call, so callers never share one. Only the name, type
        /// and script text are set here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are assigned below. Any other members keep whatever the
            // DBStoredObject constructor gives them.
            DBStoredObject _StoredObj = new DBStoredObject();

            // This matches the name in the CREATE TRIGGER statement inside _Text. Keep the two
            // identical when renaming either one.
            _StoredObj._Name = "AutoTrigger_OHN_OfertyHoteloweNaglowki_Update";
            // Marks the object as an automatically generated trigger, as opposed to another kind
            // of stored object.
            _StoredObj._Typ = DBStoredObjectTypes.TR;
            // Because the trigger runs INSTEAD OF the update, the table changes only through the
            // UPDATE inside the cursor loop, and removing it would turn every update into a silent
            // no-op. The nullable columns Opis, OPRID, ARTID and OpisRozszerzony get explicit IS
            // NULL tests, since NULL <> x is never true. The rejection that allows changes only at
            // the central site fires only when all of its flags line up. @runCzyCentrala starts at
            // 1, so if no STA_Stanowiska row matches HOST_NAME(), that rejection never fires. The
            // UPDATE targets DELETED's OHN_ID when exactly one row changed, and otherwise the new
            // @OHN_ID.
            _StoredObj._Text = @"
CREATE TRIGGER AutoTrigger_OHN_OfertyHoteloweNaglowki_Update
ON OHN_OfertyHoteloweNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHN_OfertyHoteloweNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHN_OfertyHoteloweNaglowki'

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
    IF UPDATE (OHN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OHN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE LEN(i.OHN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.OHN_ID FROM INSERTED i, OHN_OfertyHoteloweNaglowki x WHERE i.OHN_Nazwa = x.OHN_Nazwa and i.OHN_ID <> x.OHN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Przypisany rodzaj pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CenaPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyCenaLiczonaZaKazdaDobe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy cena liczona za każdą dobę ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyCenaZaCalyPokoj IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy cena za cały pokój do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_IloscDniPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Standardowa długość pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_WaznaOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Oferta ważna od do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_WaznaDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Oferta ważna do do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_RezerwacjiWgDatyWaznosciOferty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rezerwacja wg daty ważnosci oferty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_KwotaZaliczki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wymagana kwota zaliczki do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_ProcentZaliczki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wymagany procent zaliczki do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyDostepnyOnline IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Udostęniony dla systemu ZALTAREN Hotel Online do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyPn IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w pn. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyWt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w wt. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzySr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w śr. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyCz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w czw. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyPt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w pt. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzySo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w so. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyNd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w nd. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzySw IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwy przyjazd w święto do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_CzyDostepnyDlaAgenta IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cy dostępny dla agenta ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OHN_ROPID)
    BEGIN
        IF EXISTS(SELECT i.OHN_ROPID FROM INSERTED i 
            WHERE OHN_ROPID IS NOT NULL AND OHN_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OHN_OPRID)
    BEGIN
        IF EXISTS(SELECT i.OHN_OPRID FROM INSERTED i 
            WHERE OHN_OPRID IS NOT NULL AND OHN_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OHN_ARTID)
    BEGIN
        IF EXISTS(SELECT i.OHN_ARTID FROM INSERTED i 
            WHERE OHN_ARTID IS NOT NULL AND OHN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'OHN_OfertyHoteloweNaglowki' 

END 

DECLARE 
    @OHN_ID int, 
    @OHN_Nazwa nvarchar(50), 
    @OHN_Opis nvarchar(250), 
    @OHN_ROPID int, 
    @OHN_CenaPobytu decimal(9, 2), 
    @OHN_CzyCenaLiczonaZaKazdaDobe bit, 
    @OHN_CzyCenaZaCalyPokoj bit, 
    @OHN_IloscDniPobytu int, 
    @OHN_WaznaOd smalldatetime, 
    @OHN_WaznaDo smalldatetime, 
    @OHN_RezerwacjiWgDatyWaznosciOferty bit, 
    @OHN_OPRID int, 
    @OHN_KwotaZaliczki decimal(9, 2), 
    @OHN_ProcentZaliczki decimal(9, 4), 
    @OHN_ARTID int, 
    @OHN_OpisRozszerzony nvarchar(1000), 
    @OHN_CzyDostepnyOnline bit, 
    @OHN_CzyZablokowany bit, 
    @OHN_CzyPn bit, 
    @OHN_CzyWt bit, 
    @OHN_CzySr bit, 
    @OHN_CzyCz bit, 
    @OHN_CzyPt bit, 
    @OHN_CzySo bit, 
    @OHN_CzyNd bit, 
    @OHN_CzySw bit, 
    @OHN_CzyDostepnyDlaAgenta bit 

DECLARE 
    @OHN_ID_old int, 
    @OHN_Nazwa_old nvarchar(50), 
    @OHN_Opis_old nvarchar(250), 
    @OHN_ROPID_old int, 
    @OHN_CenaPobytu_old decimal(9, 2), 
    @OHN_CzyCenaLiczonaZaKazdaDobe_old bit, 
    @OHN_CzyCenaZaCalyPokoj_old bit, 
    @OHN_IloscDniPobytu_old int, 
    @OHN_WaznaOd_old smalldatetime, 
    @OHN_WaznaDo_old smalldatetime, 
    @OHN_RezerwacjiWgDatyWaznosciOferty_old bit, 
    @OHN_OPRID_old int, 
    @OHN_KwotaZaliczki_old decimal(9, 2), 
    @OHN_ProcentZaliczki_old decimal(9, 4), 
    @OHN_ARTID_old int, 
    @OHN_OpisRozszerzony_old nvarchar(1000), 
    @OHN_CzyDostepnyOnline_old bit, 
    @OHN_CzyZablokowany_old bit, 
    @OHN_CzyPn_old bit, 
    @OHN_CzyWt_old bit, 
    @OHN_CzySr_old bit, 
    @OHN_CzyCz_old bit, 
    @OHN_CzyPt_old bit, 
    @OHN_CzySo_old bit, 
    @OHN_CzyNd_old bit, 
    @OHN_CzySw_old bit, 
    @OHN_CzyDostepnyDlaAgenta_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OHN_ID, 
    OHN_Nazwa, 
    OHN_Opis, 
    OHN_ROPID, 
    OHN_CenaPobytu, 
    OHN_CzyCenaLiczonaZaKazdaDobe, 
    OHN_CzyCenaZaCalyPokoj, 
    OHN_IloscDniPobytu, 
    OHN_WaznaOd, 
    OHN_WaznaDo, 
    OHN_RezerwacjiWgDatyWaznosciOferty, 
    OHN_OPRID, 
    OHN_KwotaZaliczki, 
    OHN_ProcentZaliczki, 
    OHN_ARTID, 
    OHN_OpisRozszerzony, 
    OHN_CzyDostepnyOnline, 
    OHN_CzyZablokowany, 
    OHN_CzyPn, 
    OHN_CzyWt, 
    OHN_CzySr, 
    OHN_CzyCz, 
    OHN_CzyPt, 
    OHN_CzySo, 
    OHN_CzyNd, 
    OHN_CzySw, 
    OHN_CzyDostepnyDlaAgenta FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OHN_ID, 
       @OHN_Nazwa, 
       @OHN_Opis, 
       @OHN_ROPID, 
       @OHN_CenaPobytu, 
       @OHN_CzyCenaLiczonaZaKazdaDobe, 
       @OHN_CzyCenaZaCalyPokoj, 
       @OHN_IloscDniPobytu, 
       @OHN_WaznaOd, 
       @OHN_WaznaDo, 
       @OHN_RezerwacjiWgDatyWaznosciOferty, 
       @OHN_OPRID, 
       @OHN_KwotaZaliczki, 
       @OHN_ProcentZaliczki, 
       @OHN_ARTID, 
       @OHN_OpisRozszerzony, 
       @OHN_CzyDostepnyOnline, 
       @OHN_CzyZablokowany, 
       @OHN_CzyPn, 
       @OHN_CzyWt, 
       @OHN_CzySr, 
       @OHN_CzyCz, 
       @OHN_CzyPt, 
       @OHN_CzySo, 
       @OHN_CzyNd, 
       @OHN_CzySw, 
       @OHN_CzyDostepnyDlaAgenta 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OHN_ID_old = OHN_ID , 
            @OHN_Nazwa_old = OHN_Nazwa , 
            @OHN_Opis_old = OHN_Opis , 
            @OHN_ROPID_old = OHN_ROPID , 
            @OHN_CenaPobytu_old = OHN_CenaPobytu , 
            @OHN_CzyCenaLiczonaZaKazdaDobe_old = OHN_CzyCenaLiczonaZaKazdaDobe , 
            @OHN_CzyCenaZaCalyPokoj_old = OHN_CzyCenaZaCalyPokoj , 
            @OHN_IloscDniPobytu_old = OHN_IloscDniPobytu , 
            @OHN_WaznaOd_old = OHN_WaznaOd , 
            @OHN_WaznaDo_old = OHN_WaznaDo , 
            @OHN_RezerwacjiWgDatyWaznosciOferty_old = OHN_RezerwacjiWgDatyWaznosciOferty , 
            @OHN_OPRID_old = OHN_OPRID , 
            @OHN_KwotaZaliczki_old = OHN_KwotaZaliczki , 
            @OHN_ProcentZaliczki_old = OHN_ProcentZaliczki , 
            @OHN_ARTID_old = OHN_ARTID , 
            @OHN_OpisRozszerzony_old = OHN_OpisRozszerzony , 
            @OHN_CzyDostepnyOnline_old = OHN_CzyDostepnyOnline , 
            @OHN_CzyZablokowany_old = OHN_CzyZablokowany , 
            @OHN_CzyPn_old = OHN_CzyPn , 
            @OHN_CzyWt_old = OHN_CzyWt , 
            @OHN_CzySr_old = OHN_CzySr , 
            @OHN_CzyCz_old = OHN_CzyCz , 
            @OHN_CzyPt_old = OHN_CzyPt , 
            @OHN_CzySo_old = OHN_CzySo , 
            @OHN_CzyNd_old = OHN_CzyNd , 
            @OHN_CzySw_old = OHN_CzySw , 
            @OHN_CzyDostepnyDlaAgenta_old = OHN_CzyDostepnyDlaAgenta  
        FROM OHN_OfertyHoteloweNaglowki
        WHERE OHN_ID = @OHN_ID

        if (
            @OHN_ID <> @OHN_ID_old or 
            @OHN_Nazwa <> @OHN_Nazwa_old or 
            (@OHN_Opis <> @OHN_Opis_old or (@OHN_Opis is null and @OHN_Opis_old is not null) or (@OHN_Opis is not null and @OHN_Opis_old is null)) or 
            @OHN_ROPID <> @OHN_ROPID_old or 
            @OHN_CenaPobytu <> @OHN_CenaPobytu_old or 
            @OHN_CzyCenaLiczonaZaKazdaDobe <> @OHN_CzyCenaLiczonaZaKazdaDobe_old or 
            @OHN_CzyCenaZaCalyPokoj <> @OHN_CzyCenaZaCalyPokoj_old or 
            @OHN_IloscDniPobytu <> @OHN_IloscDniPobytu_old or 
            @OHN_WaznaOd <> @OHN_WaznaOd_old or 
            @OHN_WaznaDo <> @OHN_WaznaDo_old or 
            @OHN_RezerwacjiWgDatyWaznosciOferty <> @OHN_RezerwacjiWgDatyWaznosciOferty_old or 
            (@OHN_OPRID <> @OHN_OPRID_old or (@OHN_OPRID is null and @OHN_OPRID_old is not null) or (@OHN_OPRID is not null and @OHN_OPRID_old is null)) or 
            @OHN_KwotaZaliczki <> @OHN_KwotaZaliczki_old or 
            @OHN_ProcentZaliczki <> @OHN_ProcentZaliczki_old or 
            (@OHN_ARTID <> @OHN_ARTID_old or (@OHN_ARTID is null and @OHN_ARTID_old is not null) or (@OHN_ARTID is not null and @OHN_ARTID_old is null)) or 
            (@OHN_OpisRozszerzony <> @OHN_OpisRozszerzony_old or (@OHN_OpisRozszerzony is null and @OHN_OpisRozszerzony_old is not null) or (@OHN_OpisRozszerzony is not null and @OHN_OpisRozszerzony_old is null)) or 
            @OHN_CzyDostepnyOnline <> @OHN_CzyDostepnyOnline_old or 
            @OHN_CzyZablokowany <> @OHN_CzyZablokowany_old or 
            @OHN_CzyPn <> @OHN_CzyPn_old or 
            @OHN_CzyWt <> @OHN_CzyWt_old or 
            @OHN_CzySr <> @OHN_CzySr_old or 
            @OHN_CzyCz <> @OHN_CzyCz_old or 
            @OHN_CzyPt <> @OHN_CzyPt_old or 
            @OHN_CzySo <> @OHN_CzySo_old or 
            @OHN_CzyNd <> @OHN_CzyNd_old or 
            @OHN_CzySw <> @OHN_CzySw_old or 
            @OHN_CzyDostepnyDlaAgenta <> @OHN_CzyDostepnyDlaAgenta_old 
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
    UPDATE OHN_OfertyHoteloweNaglowki with (ROWLOCK) SET 
       OHN_ID = @OHN_ID, 
       OHN_Nazwa = @OHN_Nazwa, 
       OHN_Opis = @OHN_Opis, 
       OHN_ROPID = @OHN_ROPID, 
       OHN_CenaPobytu = @OHN_CenaPobytu, 
       OHN_CzyCenaLiczonaZaKazdaDobe = @OHN_CzyCenaLiczonaZaKazdaDobe, 
       OHN_CzyCenaZaCalyPokoj = @OHN_CzyCenaZaCalyPokoj, 
       OHN_IloscDniPobytu = @OHN_IloscDniPobytu, 
       OHN_WaznaOd = @OHN_WaznaOd, 
       OHN_WaznaDo = @OHN_WaznaDo, 
       OHN_RezerwacjiWgDatyWaznosciOferty = @OHN_RezerwacjiWgDatyWaznosciOferty, 
       OHN_OPRID = @OHN_OPRID, 
       OHN_KwotaZaliczki = @OHN_KwotaZaliczki, 
       OHN_ProcentZaliczki = @OHN_ProcentZaliczki, 
       OHN_ARTID = @OHN_ARTID, 
       OHN_OpisRozszerzony = @OHN_OpisRozszerzony, 
       OHN_CzyDostepnyOnline = @OHN_CzyDostepnyOnline, 
       OHN_CzyZablokowany = @OHN_CzyZablokowany, 
       OHN_CzyPn = @OHN_CzyPn, 
       OHN_CzyWt = @OHN_CzyWt, 
       OHN_CzySr = @OHN_CzySr, 
       OHN_CzyCz = @OHN_CzyCz, 
       OHN_CzyPt = @OHN_CzyPt, 
       OHN_CzySo = @OHN_CzySo, 
       OHN_CzyNd = @OHN_CzyNd, 
       OHN_CzySw = @OHN_CzySw, 
       OHN_CzyDostepnyDlaAgenta = @OHN_CzyDostepnyDlaAgenta 
    WHERE OHN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OHN_ID FROM DELETED) ELSE @OHN_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @OHN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @OHN_ID,
            @LOG_Tabela = 'OHN_OfertyHoteloweNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OHN_OfertyHoteloweNaglowki'

END
";

            // The caller receives the filled descriptor. Creating the trigger in the database is
            // left to whatever consumes it.
            return _StoredObj;
        }
    }
}
