/*
 * Builds a new DBStoredObject whose SQL text is an INSTEAD OF INSERT trigger on OPR_Operatorzy.
 * Outside the three listed service sessions, the trigger rejects the statement in these cases: a
 * row has an ID already in the table; Skrot is null, empty or already used; OPR_Imie,
 * OPR_Nazwisko, OPR_Login or OPR_Haslo is null; or a non-null reference points to a row that does
 * not exist in a related table. It also rejects the statement when the workstation is a branch
 * that may not change this table. The surviving rows are then inserted one by one and the change
 * is recorded through spTZM_ZapiszZmiane.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The class has no fields, so every CreateStoredObject call builds a fresh object with the
    /// same name, type and text.
    /// </summary>
    public class AutoTrigger_OPR_Operatorzy_Insert
    {
        /// <summary>
        /// OPR_Imie, OPR_Nazwisko, OPR_Login and OPR_Haslo are checked only for NULL, so an empty
        /// string passes; only Skrot gets the LEN check. A row with OPR_ID NULL never matches in
        /// the ID clash check, because NULL equals nothing, and it later receives a generated ID.
        /// Each reference check accepts NULL but requires a non-null value to exist in
        /// OPG_OperatorzyGrupy, JEZ_Jezyki, SZU_Szuflady, GRK_GrafikKolory, MEN_Menu or
        /// STA_Stanowiska respectively. The Skrot clash is tested only against stored rows: a new
        /// 'ABC' is rejected if 'ABC' exists, but two new rows both 'XYZ' pass.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The head office check takes the workstation row for HOST_NAME() with the latest
            // activity and the OPR_Operatorzy row in TAM_TabeleMetadane. It fires only when the
            // workstation is not head office, the metadata says one-way sending, a deletable table
            // and sending on, and the activity date is before now plus 11 months. A null activity
            // date becomes getdate(), which meets that bound. If the workstation or metadata row
            // is absent, the defaults 1 for head office and two-way are kept, and the check does
            // not fire.
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_OPR_Operatorzy_Insert";
            // A failed check raises a severity 16 error naming the table and runs ROLLBACK TRAN,
            // which in a trigger undoes the whole transaction, including earlier work by the
            // caller, and then returns before any row is stored.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, the rows reach the table only through the cursor
            // loop. Each row with a null or non-positive OPR_ID gets an ID from
            // spPodajIDDlaTabeli, and every other ID is kept as it is. Each row is matched back by
            // its number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            // For the listed service sessions the head office check is never reached, and no log
            // entry is written for this table.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OPR_Operatorzy_Insert
ON OPR_Operatorzy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPR_Operatorzy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPR_Operatorzy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i, OPR_Operatorzy x WHERE i.OPR_ID = x.OPR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID from inserted i where len(i.OPR_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i, OPR_Operatorzy x WHERE i.OPR_Skrot = x.OPR_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Imie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Imię.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Nazwisko IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Login IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Login.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPR_ID FROM INSERTED i WHERE i.OPR_Haslo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <P>Hasło.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPR_OPGID FROM INSERTED i 
        WHERE OPR_OPGID IS NOT NULL AND OPR_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPR_JEZID FROM INSERTED i 
        WHERE OPR_JEZID IS NOT NULL AND OPR_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPR_SZUID FROM INSERTED i 
        WHERE OPR_SZUID IS NOT NULL AND OPR_SZUID NOT IN (SELECT SZU_ID FROM SZU_Szuflady))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SZU_Szuflady.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPR_GRKID FROM INSERTED i 
        WHERE OPR_GRKID IS NOT NULL AND OPR_GRKID NOT IN (SELECT GRK_ID FROM GRK_GrafikKolory))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem GRK_GrafikKolory.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPR_MENID FROM INSERTED i 
        WHERE OPR_MENID IS NOT NULL AND OPR_MENID NOT IN (SELECT MEN_ID FROM MEN_Menu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MEN_Menu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPR_STAIDInternet FROM INSERTED i 
        WHERE OPR_STAIDInternet IS NOT NULL AND OPR_STAIDInternet NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'OPR_Operatorzy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OPR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OPR_ID FROM #OPR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OPR_Operatorzy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OPR_Operatorzy with (ROWLOCK) (
       OPR_ID, 
       OPR_Skrot, 
       OPR_Imie, 
       OPR_Nazwisko, 
       OPR_Telefon, 
       OPR_OPGID, 
       OPR_JEZID, 
       OPR_Login, 
       OPR_Haslo, 
       OPR_Karta, 
       OPR_PIN, 
       OPR_MaxIloscRachunkow, 
       OPR_KolorNaEkranieRachunkow, 
       OPR_SZUID, 
       OPR_CzyCRM, 
       OPR_CzyZablokowany, 
       OPR_CzyUsuniety, 
       OPR_Opis, 
       OPR_KodWSystemieKadrowym, 
       OPR_GRKID, 
       OPR_Email, 
       OPR_UzytkownikWindows, 
       OPR_MENID, 
       OPR_StopkaMaila, 
       OPR_STAIDInternet, 
       OPR_NumerPagera, 
       OPR_CzyMozliwaAutoryzacjaPrzezInternet, 
       OPR_CzyNowyTrybLogowania, 
       OPR_Pojazd ) 
    SELECT
       @ustalony_id, 
       OPR_Skrot, 
       OPR_Imie, 
       OPR_Nazwisko, 
       OPR_Telefon, 
       OPR_OPGID, 
       OPR_JEZID, 
       OPR_Login, 
       OPR_Haslo, 
       OPR_Karta, 
       OPR_PIN, 
       OPR_MaxIloscRachunkow, 
       OPR_KolorNaEkranieRachunkow, 
       OPR_SZUID, 
       OPR_CzyCRM, 
       OPR_CzyZablokowany, 
       OPR_CzyUsuniety, 
       OPR_Opis, 
       OPR_KodWSystemieKadrowym, 
       OPR_GRKID, 
       OPR_Email, 
       OPR_UzytkownikWindows, 
       OPR_MENID, 
       OPR_StopkaMaila, 
       OPR_STAIDInternet, 
       OPR_NumerPagera, 
       OPR_CzyMozliwaAutoryzacjaPrzezInternet, 
       OPR_CzyNowyTrybLogowania, 
       OPR_Pojazd 
    FROM #OPR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OPR_Operatorzy'

END
";
            // The INSERT column list and its SELECT list must stay in the same order, and both
            // must name each column to be stored. A column left out of both gets its default or
            // NULL, because the trigger does the insert, not the caller's statement.
            // spTZM_ZapiszZmiane runs once per statement after the loop, including for service
            // sessions and for an insert of zero rows, where the cursor loop breaks on its first
            // fetch.
            return dbObj;
        }
    }
}
