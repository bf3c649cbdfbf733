/*
 * Produces a DBStoredObject holding a name, a type tag and the CREATE TRIGGER text for an INSTEAD
 * OF UPDATE trigger on ZEL_ZestawyLinijki. The method builds and returns the object and runs
 * nothing. The trigger first checks the whole INSERTED set: the key may not change, nine listed
 * columns must be non-NULL, and three references must exist in their parent tables. It then reads
 * the station and table-metadata flags. A cursor walks INSERTED, compares each row with the stored
 * one and writes all fourteen columns back. Unlike the diet-name trigger, it writes no log entry.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for ZEL_ZestawyLinijki. The trigger validates the
    /// changed rows, then writes them itself one row at a time.
    /// </summary>
    public class AutoTrigger_ZEL_ZestawyLinijki_Update
    {
         /// <summary>
         /// Builds the stored-object description that is used to create the trigger. The SQL text
         /// is returned exactly as written here, so any edit to it changes the deployed trigger.
         /// </summary>
         public static DBStoredObject CreateStoredObject()
        {
            // The change test has two forms. Four columns get no NULL check before the loop:
            // ZEL_ZGMID, ZEL_ARTID, ZEL_Cena and ZEL_ProcentRabatu. Each of these uses <> plus
            // both one-side-NULL cases, because <> alone yields unknown when either side is NULL.
            // For example, an old ZEL_ARTID of 12 and a new NULL is caught by the second test,
            // while NULL on both sides counts as unchanged. The remaining columns use plain <>.
            // Nothing in the loop resets the flag, so one changed row makes every later row in the
            // same statement count as changed.
            DBStoredObject _StoredObject = new DBStoredObject();
            // The name must match the name in the CREATE TRIGGER statement below.
            _StoredObject._Name = "AutoTrigger_ZEL_ZestawyLinijki_Update";
            // When one UPDATE touches several rows, each is written on its own and matched by its
            // own ZEL_ID; non-service callers cannot reach this point with a changed key. When
            // DELETED holds exactly one row, that row's ZEL_ID is used instead, so a one-row
            // update from a service connection finds the row by its old key. The branch rejection
            // also needs an activity date earlier than now plus 11 months. If no station row was
            // found, that date stays NULL, the comparison is unknown and the row passes. A
            // rejection inside the loop also undoes rows written in earlier passes, because
            // ROLLBACK TRAN ends the whole transaction.
            _StoredObject._Typ = DBStoredObjectTypes.TR;
            // Validation runs only when APP_NAME() is not one of the three listed service names.
            // Connections from those services skip every check and write the rows directly.
            // Changing the key, or leaving any required field NULL, raises a severity 16 error and
            // rolls back the caller's whole transaction, not only this statement. A reference
            // check runs only when its column appears in the SET list, and a NULL reference is
            // accepted. The station row is looked up by HOST_NAME(), taking the most recent
            // activity. If no station row or metadata row is found, the defaults stay in place:
            // head office = 1 and two-way send = 1. With those defaults the branch-only block
            // never fires. On a branch, a changed field in an unlocked, sent, one-way table is
            // rejected with the message that it may be changed only at head office. Each row is
            // then rewritten in full by its ZEL_ID. spTZM_ZapiszZmiane runs once after the loop,
            // even when no rows were updated.
            _StoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_ZEL_ZestawyLinijki_Update
ON ZEL_ZestawyLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZEL_ZestawyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZEL_ZestawyLinijki'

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
    IF UPDATE (ZEL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_ZENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zestaw do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zawartość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_CzyWybrany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Domyślnie wybrany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_CzyRabatGdyNajdrozszy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Rabat gdy najdroższy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_CzyRabatGdyNajtanszy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Rabat gdy najtańszy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dodać cenę do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Odjąć cenę do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEL_ID FROM INSERTED i WHERE i.ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Odjąć cenę poniżej do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZEL_ZENID)
    BEGIN
        IF EXISTS(SELECT i.ZEL_ZENID FROM INSERTED i 
            WHERE ZEL_ZENID IS NOT NULL AND ZEL_ZENID NOT IN (SELECT ZEN_ID FROM ZEN_ZestawyNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZEN_ZestawyNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZEL_ZGMID)
    BEGIN
        IF EXISTS(SELECT i.ZEL_ZGMID FROM INSERTED i 
            WHERE ZEL_ZGMID IS NOT NULL AND ZEL_ZGMID NOT IN (SELECT ZGM_ID FROM ZGM_ZestawyGrupyModyfikacji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGM_ZestawyGrupyModyfikacji.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZEL_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ZEL_ARTID FROM INSERTED i 
            WHERE ZEL_ARTID IS NOT NULL AND ZEL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'ZEL_ZestawyLinijki' 

END 

DECLARE 
    @ZEL_ID int, 
    @ZEL_ZENID int, 
    @ZEL_ZGMID int, 
    @ZEL_ARTID int, 
    @ZEL_Cena decimal(9, 2), 
    @ZEL_Ilosc decimal(9, 3), 
    @ZEL_Zawartosc decimal(9, 3), 
    @ZEL_CzyWybrany bit, 
    @ZEL_ProcentRabatu decimal(9, 3), 
    @ZEL_CzyRabatGdyNajdrozszy bit, 
    @ZEL_CzyRabatGdyNajtanszy bit, 
    @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego bit, 
    @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego bit, 
    @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu bit 

DECLARE 
    @ZEL_ID_old int, 
    @ZEL_ZENID_old int, 
    @ZEL_ZGMID_old int, 
    @ZEL_ARTID_old int, 
    @ZEL_Cena_old decimal(9, 2), 
    @ZEL_Ilosc_old decimal(9, 3), 
    @ZEL_Zawartosc_old decimal(9, 3), 
    @ZEL_CzyWybrany_old bit, 
    @ZEL_ProcentRabatu_old decimal(9, 3), 
    @ZEL_CzyRabatGdyNajdrozszy_old bit, 
    @ZEL_CzyRabatGdyNajtanszy_old bit, 
    @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego_old bit, 
    @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego_old bit, 
    @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZEL_ID, 
    ZEL_ZENID, 
    ZEL_ZGMID, 
    ZEL_ARTID, 
    ZEL_Cena, 
    ZEL_Ilosc, 
    ZEL_Zawartosc, 
    ZEL_CzyWybrany, 
    ZEL_ProcentRabatu, 
    ZEL_CzyRabatGdyNajdrozszy, 
    ZEL_CzyRabatGdyNajtanszy, 
    ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego, 
    ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego, 
    ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZEL_ID, 
       @ZEL_ZENID, 
       @ZEL_ZGMID, 
       @ZEL_ARTID, 
       @ZEL_Cena, 
       @ZEL_Ilosc, 
       @ZEL_Zawartosc, 
       @ZEL_CzyWybrany, 
       @ZEL_ProcentRabatu, 
       @ZEL_CzyRabatGdyNajdrozszy, 
       @ZEL_CzyRabatGdyNajtanszy, 
       @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego, 
       @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego, 
       @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZEL_ID_old = ZEL_ID , 
            @ZEL_ZENID_old = ZEL_ZENID , 
            @ZEL_ZGMID_old = ZEL_ZGMID , 
            @ZEL_ARTID_old = ZEL_ARTID , 
            @ZEL_Cena_old = ZEL_Cena , 
            @ZEL_Ilosc_old = ZEL_Ilosc , 
            @ZEL_Zawartosc_old = ZEL_Zawartosc , 
            @ZEL_CzyWybrany_old = ZEL_CzyWybrany , 
            @ZEL_ProcentRabatu_old = ZEL_ProcentRabatu , 
            @ZEL_CzyRabatGdyNajdrozszy_old = ZEL_CzyRabatGdyNajdrozszy , 
            @ZEL_CzyRabatGdyNajtanszy_old = ZEL_CzyRabatGdyNajtanszy , 
            @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego_old = ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego , 
            @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego_old = ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego , 
            @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu_old = ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu  
        FROM ZEL_ZestawyLinijki
        WHERE ZEL_ID = @ZEL_ID

        if (
            @ZEL_ID <> @ZEL_ID_old or 
            @ZEL_ZENID <> @ZEL_ZENID_old or 
            (@ZEL_ZGMID <> @ZEL_ZGMID_old or (@ZEL_ZGMID is null and @ZEL_ZGMID_old is not null) or (@ZEL_ZGMID is not null and @ZEL_ZGMID_old is null)) or 
            (@ZEL_ARTID <> @ZEL_ARTID_old or (@ZEL_ARTID is null and @ZEL_ARTID_old is not null) or (@ZEL_ARTID is not null and @ZEL_ARTID_old is null)) or 
            (@ZEL_Cena <> @ZEL_Cena_old or (@ZEL_Cena is null and @ZEL_Cena_old is not null) or (@ZEL_Cena is not null and @ZEL_Cena_old is null)) or 
            @ZEL_Ilosc <> @ZEL_Ilosc_old or 
            @ZEL_Zawartosc <> @ZEL_Zawartosc_old or 
            @ZEL_CzyWybrany <> @ZEL_CzyWybrany_old or 
            (@ZEL_ProcentRabatu <> @ZEL_ProcentRabatu_old or (@ZEL_ProcentRabatu is null and @ZEL_ProcentRabatu_old is not null) or (@ZEL_ProcentRabatu is not null and @ZEL_ProcentRabatu_old is null)) or 
            @ZEL_CzyRabatGdyNajdrozszy <> @ZEL_CzyRabatGdyNajdrozszy_old or 
            @ZEL_CzyRabatGdyNajtanszy <> @ZEL_CzyRabatGdyNajtanszy_old or 
            @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego <> @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego_old or 
            @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego <> @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego_old or 
            @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu <> @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu_old 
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
    UPDATE ZEL_ZestawyLinijki with (ROWLOCK) SET 
       ZEL_ID = @ZEL_ID, 
       ZEL_ZENID = @ZEL_ZENID, 
       ZEL_ZGMID = @ZEL_ZGMID, 
       ZEL_ARTID = @ZEL_ARTID, 
       ZEL_Cena = @ZEL_Cena, 
       ZEL_Ilosc = @ZEL_Ilosc, 
       ZEL_Zawartosc = @ZEL_Zawartosc, 
       ZEL_CzyWybrany = @ZEL_CzyWybrany, 
       ZEL_ProcentRabatu = @ZEL_ProcentRabatu, 
       ZEL_CzyRabatGdyNajdrozszy = @ZEL_CzyRabatGdyNajdrozszy, 
       ZEL_CzyRabatGdyNajtanszy = @ZEL_CzyRabatGdyNajtanszy, 
       ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego = @ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego, 
       ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego = @ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego, 
       ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu = @ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu 
    WHERE ZEL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZEL_ID FROM DELETED) ELSE @ZEL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZEL_ZestawyLinijki'

END
";
            // The caller owns the returned object. Nothing here runs the SQL.
            return _StoredObject;
        }
    }
}
