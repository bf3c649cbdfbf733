/*
 * Produces the T-SQL for an INSTEAD OF UPDATE trigger on PRZ_Przyciski and wraps it in a
 * DBStoredObject for the caller to install. Sessions whose APP_NAME is S4HSerwis, S4HSerwisApp or
 * SQLRemoting skip all checks. For any other session, the trigger rejects the whole statement with
 * RAISERROR and ROLLBACK in three cases: PRZ_ID is in the SET list, a required column is NULL, or
 * an updated reference column points to a missing EKR_Ekrany, ART_Artykuly, KAT_Kategorie or
 * OBR_Obrazki row. It then reads workstation and TAM_TabeleMetadane flags and walks INSERTED with
 * a cursor, comparing and writing each row. Finally it calls spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia {
    //Auto - generated
    public class AutoTrigger_PRZ_Przyciski_Update {
        /// <summary>
        /// Builds the descriptor used to create this trigger in the database. The returned object
        /// carries the name, type and full T-SQL text, and this method does not execute any of it.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            // Inside the trigger, the session flags start at values that let an edit through
            // (central = 1, changed = 0), so a host with no STA_Stanowiska row, or a listed
            // application, is never stopped by the central-only rule. Once any row differs from
            // its stored copy, the changed flag stays 1 for every later row. Nullable columns get
            // extra IS NULL tests because <> against NULL is not true. The final UPDATE finds the
            // row through DELETED's PRZ_ID when exactly one row was updated, so a listed
            // application changing PRZ_ID from 5 to 7 rewrites row 5; with several rows it matches
            // on the new PRZ_ID.
            DBStoredObject dbObj = new DBStoredObject();
            // This value must match the name in the CREATE TRIGGER text, which uses the same name.
            dbObj._Name = "AutoTrigger_PRZ_Przyciski_Update";
            // Marks the object as an automatic trigger so it is handled with the other trigger
            // definitions.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF UPDATE means the original statement never writes anything, so the cursor
            // loop's own UPDATE is the only thing that saves the rows. If that loop is removed or
            // a column is left out of it, edits are silently dropped or that column never changes.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PRZ_Przyciski_Update
ON PRZ_Przyciski
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRZ_Przyciski'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRZ_Przyciski'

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
    IF UPDATE (PRZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_EKRIDParent IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ekran z przyciskiem do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_PozycjaX IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pozycja x do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_PozycjaY IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pozycja y do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_Wysokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wysokość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_Szerokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Szerokość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_CzyFontBold IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Bold do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_CzyFontItalic IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kursywa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_CzyFontUnderline IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Podkreślenie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_CzyAutomatycznaNazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Automatyczna nazwa artykułu lub kategorii do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRZ_ID FROM INSERTED i WHERE i.PRZ_CzyAutomatycznaCena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Automatyczna cena artykułu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRZ_EKRIDParent)
    BEGIN
        IF EXISTS(SELECT i.PRZ_EKRIDParent FROM INSERTED i 
            WHERE PRZ_EKRIDParent IS NOT NULL AND PRZ_EKRIDParent NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRZ_EKRID)
    BEGIN
        IF EXISTS(SELECT i.PRZ_EKRID FROM INSERTED i 
            WHERE PRZ_EKRID IS NOT NULL AND PRZ_EKRID NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRZ_ARTID)
    BEGIN
        IF EXISTS(SELECT i.PRZ_ARTID FROM INSERTED i 
            WHERE PRZ_ARTID IS NOT NULL AND PRZ_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRZ_KATID)
    BEGIN
        IF EXISTS(SELECT i.PRZ_KATID FROM INSERTED i 
            WHERE PRZ_KATID IS NOT NULL AND PRZ_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRZ_OBRID)
    BEGIN
        IF EXISTS(SELECT i.PRZ_OBRID FROM INSERTED i 
            WHERE PRZ_OBRID IS NOT NULL AND PRZ_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'PRZ_Przyciski' 

END 

DECLARE 
    @PRZ_ID int, 
    @PRZ_EKRIDParent int, 
    @PRZ_EKRID int, 
    @PRZ_ARTID int, 
    @PRZ_KATID int, 
    @PRZ_PozycjaX smallint, 
    @PRZ_PozycjaY smallint, 
    @PRZ_Wysokosc smallint, 
    @PRZ_Szerokosc smallint, 
    @PRZ_Opis nvarchar(50), 
    @PRZ_Kolor int, 
    @PRZ_OBRID int, 
    @PRZ_FontName nvarchar(50), 
    @PRZ_FontSize decimal(9, 3), 
    @PRZ_CzyFontBold bit, 
    @PRZ_CzyFontItalic bit, 
    @PRZ_CzyFontUnderline bit, 
    @PRZ_FontColor int, 
    @PRZ_CzyAutomatycznaNazwa bit, 
    @PRZ_CzyAutomatycznaCena bit 

DECLARE 
    @PRZ_ID_old int, 
    @PRZ_EKRIDParent_old int, 
    @PRZ_EKRID_old int, 
    @PRZ_ARTID_old int, 
    @PRZ_KATID_old int, 
    @PRZ_PozycjaX_old smallint, 
    @PRZ_PozycjaY_old smallint, 
    @PRZ_Wysokosc_old smallint, 
    @PRZ_Szerokosc_old smallint, 
    @PRZ_Opis_old nvarchar(50), 
    @PRZ_Kolor_old int, 
    @PRZ_OBRID_old int, 
    @PRZ_FontName_old nvarchar(50), 
    @PRZ_FontSize_old decimal(9, 3), 
    @PRZ_CzyFontBold_old bit, 
    @PRZ_CzyFontItalic_old bit, 
    @PRZ_CzyFontUnderline_old bit, 
    @PRZ_FontColor_old int, 
    @PRZ_CzyAutomatycznaNazwa_old bit, 
    @PRZ_CzyAutomatycznaCena_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRZ_ID, 
    PRZ_EKRIDParent, 
    PRZ_EKRID, 
    PRZ_ARTID, 
    PRZ_KATID, 
    PRZ_PozycjaX, 
    PRZ_PozycjaY, 
    PRZ_Wysokosc, 
    PRZ_Szerokosc, 
    PRZ_Opis, 
    PRZ_Kolor, 
    PRZ_OBRID, 
    PRZ_FontName, 
    PRZ_FontSize, 
    PRZ_CzyFontBold, 
    PRZ_CzyFontItalic, 
    PRZ_CzyFontUnderline, 
    PRZ_FontColor, 
    PRZ_CzyAutomatycznaNazwa, 
    PRZ_CzyAutomatycznaCena FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRZ_ID, 
       @PRZ_EKRIDParent, 
       @PRZ_EKRID, 
       @PRZ_ARTID, 
       @PRZ_KATID, 
       @PRZ_PozycjaX, 
       @PRZ_PozycjaY, 
       @PRZ_Wysokosc, 
       @PRZ_Szerokosc, 
       @PRZ_Opis, 
       @PRZ_Kolor, 
       @PRZ_OBRID, 
       @PRZ_FontName, 
       @PRZ_FontSize, 
       @PRZ_CzyFontBold, 
       @PRZ_CzyFontItalic, 
       @PRZ_CzyFontUnderline, 
       @PRZ_FontColor, 
       @PRZ_CzyAutomatycznaNazwa, 
       @PRZ_CzyAutomatycznaCena 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRZ_ID_old = PRZ_ID , 
            @PRZ_EKRIDParent_old = PRZ_EKRIDParent , 
            @PRZ_EKRID_old = PRZ_EKRID , 
            @PRZ_ARTID_old = PRZ_ARTID , 
            @PRZ_KATID_old = PRZ_KATID , 
            @PRZ_PozycjaX_old = PRZ_PozycjaX , 
            @PRZ_PozycjaY_old = PRZ_PozycjaY , 
            @PRZ_Wysokosc_old = PRZ_Wysokosc , 
            @PRZ_Szerokosc_old = PRZ_Szerokosc , 
            @PRZ_Opis_old = PRZ_Opis , 
            @PRZ_Kolor_old = PRZ_Kolor , 
            @PRZ_OBRID_old = PRZ_OBRID , 
            @PRZ_FontName_old = PRZ_FontName , 
            @PRZ_FontSize_old = PRZ_FontSize , 
            @PRZ_CzyFontBold_old = PRZ_CzyFontBold , 
            @PRZ_CzyFontItalic_old = PRZ_CzyFontItalic , 
            @PRZ_CzyFontUnderline_old = PRZ_CzyFontUnderline , 
            @PRZ_FontColor_old = PRZ_FontColor , 
            @PRZ_CzyAutomatycznaNazwa_old = PRZ_CzyAutomatycznaNazwa , 
            @PRZ_CzyAutomatycznaCena_old = PRZ_CzyAutomatycznaCena  
        FROM PRZ_Przyciski
        WHERE PRZ_ID = @PRZ_ID

        if (
            @PRZ_ID <> @PRZ_ID_old or 
            @PRZ_EKRIDParent <> @PRZ_EKRIDParent_old or 
            (@PRZ_EKRID <> @PRZ_EKRID_old or (@PRZ_EKRID is null and @PRZ_EKRID_old is not null) or (@PRZ_EKRID is not null and @PRZ_EKRID_old is null)) or 
            (@PRZ_ARTID <> @PRZ_ARTID_old or (@PRZ_ARTID is null and @PRZ_ARTID_old is not null) or (@PRZ_ARTID is not null and @PRZ_ARTID_old is null)) or 
            (@PRZ_KATID <> @PRZ_KATID_old or (@PRZ_KATID is null and @PRZ_KATID_old is not null) or (@PRZ_KATID is not null and @PRZ_KATID_old is null)) or 
            @PRZ_PozycjaX <> @PRZ_PozycjaX_old or 
            @PRZ_PozycjaY <> @PRZ_PozycjaY_old or 
            @PRZ_Wysokosc <> @PRZ_Wysokosc_old or 
            @PRZ_Szerokosc <> @PRZ_Szerokosc_old or 
            (@PRZ_Opis <> @PRZ_Opis_old or (@PRZ_Opis is null and @PRZ_Opis_old is not null) or (@PRZ_Opis is not null and @PRZ_Opis_old is null)) or 
            (@PRZ_Kolor <> @PRZ_Kolor_old or (@PRZ_Kolor is null and @PRZ_Kolor_old is not null) or (@PRZ_Kolor is not null and @PRZ_Kolor_old is null)) or 
            (@PRZ_OBRID <> @PRZ_OBRID_old or (@PRZ_OBRID is null and @PRZ_OBRID_old is not null) or (@PRZ_OBRID is not null and @PRZ_OBRID_old is null)) or 
            (@PRZ_FontName <> @PRZ_FontName_old or (@PRZ_FontName is null and @PRZ_FontName_old is not null) or (@PRZ_FontName is not null and @PRZ_FontName_old is null)) or 
            (@PRZ_FontSize <> @PRZ_FontSize_old or (@PRZ_FontSize is null and @PRZ_FontSize_old is not null) or (@PRZ_FontSize is not null and @PRZ_FontSize_old is null)) or 
            @PRZ_CzyFontBold <> @PRZ_CzyFontBold_old or 
            @PRZ_CzyFontItalic <> @PRZ_CzyFontItalic_old or 
            @PRZ_CzyFontUnderline <> @PRZ_CzyFontUnderline_old or 
            (@PRZ_FontColor <> @PRZ_FontColor_old or (@PRZ_FontColor is null and @PRZ_FontColor_old is not null) or (@PRZ_FontColor is not null and @PRZ_FontColor_old is null)) or 
            @PRZ_CzyAutomatycznaNazwa <> @PRZ_CzyAutomatycznaNazwa_old or 
            @PRZ_CzyAutomatycznaCena <> @PRZ_CzyAutomatycznaCena_old 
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
    UPDATE PRZ_Przyciski with (ROWLOCK) SET 
       PRZ_ID = @PRZ_ID, 
       PRZ_EKRIDParent = @PRZ_EKRIDParent, 
       PRZ_EKRID = @PRZ_EKRID, 
       PRZ_ARTID = @PRZ_ARTID, 
       PRZ_KATID = @PRZ_KATID, 
       PRZ_PozycjaX = @PRZ_PozycjaX, 
       PRZ_PozycjaY = @PRZ_PozycjaY, 
       PRZ_Wysokosc = @PRZ_Wysokosc, 
       PRZ_Szerokosc = @PRZ_Szerokosc, 
       PRZ_Opis = @PRZ_Opis, 
       PRZ_Kolor = @PRZ_Kolor, 
       PRZ_OBRID = @PRZ_OBRID, 
       PRZ_FontName = @PRZ_FontName, 
       PRZ_FontSize = @PRZ_FontSize, 
       PRZ_CzyFontBold = @PRZ_CzyFontBold, 
       PRZ_CzyFontItalic = @PRZ_CzyFontItalic, 
       PRZ_CzyFontUnderline = @PRZ_CzyFontUnderline, 
       PRZ_FontColor = @PRZ_FontColor, 
       PRZ_CzyAutomatycznaNazwa = @PRZ_CzyAutomatycznaNazwa, 
       PRZ_CzyAutomatycznaCena = @PRZ_CzyAutomatycznaCena 
    WHERE PRZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRZ_ID FROM DELETED) ELSE @PRZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRZ_Przyciski'

END
";
            // Each call returns a new instance, so callers can change it without affecting other
            // callers.
            return dbObj;
        }

    }
}
