/*
 * Produces the text of an SQL Server INSTEAD OF UPDATE trigger and returns it in a DBStoredObject
 * that the static factory fills with a name, a trigger type and the script. When the trigger runs,
 * rule checks over the whole INSERTED set come first, and the first failure raises an error and
 * rolls back the statement. The workstation row matched by HOST_NAME() and the table's
 * TAM_TabeleMetadane row are then read into local flags. A cursor over INSERTED compares each new
 * row with the row stored under its SAU_ID, applies the branch rule, writes the row back and logs
 * it. Every connection ends with one call to spTZM_ZapiszZmiane.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for SAU_SposobyAutoryzacjiTransakcji. For non-service
    /// connections it validates the new values, blocks changes made at a branch and logs every row.
    /// It then writes each row itself, one at a time.
    /// </summary>
    public class AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Update
    {

        /// <summary>
        /// Null checks on SAU_Nazwa, SAU_SATID and the four bit columns scan every INSERTED row
        /// whatever the SET list holds. The empty-name and SAT_ID reference checks run only when IF
        /// UPDATE shows that column was assigned. For example, SET SAU_Port = 5 on a row whose
        /// stored SAU_Nazwa is NULL still fails the name NULL check, because INSERTED carries every
        /// column of the row. A new SAU_SATID must appear among the SAT_ID values of
        /// SAT_SystemyAutoryzacjiTransakcji, and NULL never reaches that check since it is refused
        /// earlier.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The fields are assigned from outside the type, so they are settable, and building a
            // new instance per call keeps changes one caller makes from reaching the next.
            DBStoredObject storedObject = new DBStoredObject();
            // Must equal the identifier after CREATE TRIGGER in the script; if the two differ,
            // this name no longer refers to the trigger the script creates.
            storedObject._Name = "AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Update";
            // TR marks the object as a trigger, matching CREATE TRIGGER in the script. There the
            // flags start as @runCzyCentrala 1, @runCzyWysylkaDwukierunkowa 1,
            // @runCzyBylaZmianaIstotnychPol 0, @runCzyTabelaNieusuwalna 0 and @runCzyWysylacDane
            // 1. A host with no STA_Stanowiska row leaves @runCzyCentrala at 1, so no row is
            // refused. When several rows share the host name, TOP 1 ordered by
            // STA_DataOstatniejAktywnosci descending keeps the most recent. A row is refused only
            // when the first, second and fourth flags are 0, the third and fifth are 1, and the
            // activity date is before now plus 11 months.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Columns that may hold NULL are compared with three terms, because <> against NULL
            // yields UNKNOWN rather than true. For example, with old SAU_Port NULL and new 8080,
            // the first term is UNKNOWN and the third is true, so the row counts as changed. NULL
            // on both sides makes no term true, so that row does not count as changed. SAU_Nazwa,
            // SAU_SATID and the four bits use plain <> because the checks above keep their new
            // values non-null. The changed flag is never reset inside the loop, so once one row
            // differs it stays 1 for every later row.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Update
ON SAU_SposobyAutoryzacjiTransakcji
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SAU_SposobyAutoryzacjiTransakcji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SAU_SposobyAutoryzacjiTransakcji'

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
    IF UPDATE (SAU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SAU_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE LEN(i.SAU_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_SATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola System do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_CzyBlokowacWydrukZamowien IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Blokowanie zamówień do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_CzyBlokowacRozchod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Blokowanie rozchodu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_CzyBlokowacLimit IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy blokować przekroczenie limitu ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Autoryzacja przy wejściu w zamknięcie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SAU_SATID)
    BEGIN
        IF EXISTS(SELECT i.SAU_SATID FROM INSERTED i 
            WHERE SAU_SATID IS NOT NULL AND SAU_SATID NOT IN (SELECT SAT_ID FROM SAT_SystemyAutoryzacjiTransakcji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAT_SystemyAutoryzacjiTransakcji.'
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
    WHERE TAM_TabelaNazwa = 'SAU_SposobyAutoryzacjiTransakcji' 

END 

DECLARE 
    @SAU_ID tinyint, 
    @SAU_Nazwa nvarchar(50), 
    @SAU_SATID smallint, 
    @SAU_Serwer nvarchar(200), 
    @SAU_KatalogWymiany nvarchar(200), 
    @SAU_Port int, 
    @SAU_Baza nvarchar(50), 
    @SAU_User nvarchar(50), 
    @SAU_Haslo nvarchar(50), 
    @SAU_DodatkoweParametry nvarchar(3000), 
    @SAU_CzyBlokowacWydrukZamowien bit, 
    @SAU_CzyBlokowacRozchod bit, 
    @SAU_CzyBlokowacLimit bit, 
    @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie bit, 
    @SAU_ZmianaFormyPlatnosci nvarchar(3000) 

DECLARE 
    @SAU_ID_old tinyint, 
    @SAU_Nazwa_old nvarchar(50), 
    @SAU_SATID_old smallint, 
    @SAU_Serwer_old nvarchar(200), 
    @SAU_KatalogWymiany_old nvarchar(200), 
    @SAU_Port_old int, 
    @SAU_Baza_old nvarchar(50), 
    @SAU_User_old nvarchar(50), 
    @SAU_Haslo_old nvarchar(50), 
    @SAU_DodatkoweParametry_old nvarchar(3000), 
    @SAU_CzyBlokowacWydrukZamowien_old bit, 
    @SAU_CzyBlokowacRozchod_old bit, 
    @SAU_CzyBlokowacLimit_old bit, 
    @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie_old bit, 
    @SAU_ZmianaFormyPlatnosci_old nvarchar(3000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SAU_ID, 
    SAU_Nazwa, 
    SAU_SATID, 
    SAU_Serwer, 
    SAU_KatalogWymiany, 
    SAU_Port, 
    SAU_Baza, 
    SAU_User, 
    SAU_Haslo, 
    SAU_DodatkoweParametry, 
    SAU_CzyBlokowacWydrukZamowien, 
    SAU_CzyBlokowacRozchod, 
    SAU_CzyBlokowacLimit, 
    SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie, 
    SAU_ZmianaFormyPlatnosci FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SAU_ID, 
       @SAU_Nazwa, 
       @SAU_SATID, 
       @SAU_Serwer, 
       @SAU_KatalogWymiany, 
       @SAU_Port, 
       @SAU_Baza, 
       @SAU_User, 
       @SAU_Haslo, 
       @SAU_DodatkoweParametry, 
       @SAU_CzyBlokowacWydrukZamowien, 
       @SAU_CzyBlokowacRozchod, 
       @SAU_CzyBlokowacLimit, 
       @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie, 
       @SAU_ZmianaFormyPlatnosci 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SAU_ID_old = SAU_ID , 
            @SAU_Nazwa_old = SAU_Nazwa , 
            @SAU_SATID_old = SAU_SATID , 
            @SAU_Serwer_old = SAU_Serwer , 
            @SAU_KatalogWymiany_old = SAU_KatalogWymiany , 
            @SAU_Port_old = SAU_Port , 
            @SAU_Baza_old = SAU_Baza , 
            @SAU_User_old = SAU_User , 
            @SAU_Haslo_old = SAU_Haslo , 
            @SAU_DodatkoweParametry_old = SAU_DodatkoweParametry , 
            @SAU_CzyBlokowacWydrukZamowien_old = SAU_CzyBlokowacWydrukZamowien , 
            @SAU_CzyBlokowacRozchod_old = SAU_CzyBlokowacRozchod , 
            @SAU_CzyBlokowacLimit_old = SAU_CzyBlokowacLimit , 
            @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie_old = SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie , 
            @SAU_ZmianaFormyPlatnosci_old = SAU_ZmianaFormyPlatnosci  
        FROM SAU_SposobyAutoryzacjiTransakcji
        WHERE SAU_ID = @SAU_ID

        if (
            @SAU_ID <> @SAU_ID_old or 
            @SAU_Nazwa <> @SAU_Nazwa_old or 
            @SAU_SATID <> @SAU_SATID_old or 
            (@SAU_Serwer <> @SAU_Serwer_old or (@SAU_Serwer is null and @SAU_Serwer_old is not null) or (@SAU_Serwer is not null and @SAU_Serwer_old is null)) or 
            (@SAU_KatalogWymiany <> @SAU_KatalogWymiany_old or (@SAU_KatalogWymiany is null and @SAU_KatalogWymiany_old is not null) or (@SAU_KatalogWymiany is not null and @SAU_KatalogWymiany_old is null)) or 
            (@SAU_Port <> @SAU_Port_old or (@SAU_Port is null and @SAU_Port_old is not null) or (@SAU_Port is not null and @SAU_Port_old is null)) or 
            (@SAU_Baza <> @SAU_Baza_old or (@SAU_Baza is null and @SAU_Baza_old is not null) or (@SAU_Baza is not null and @SAU_Baza_old is null)) or 
            (@SAU_User <> @SAU_User_old or (@SAU_User is null and @SAU_User_old is not null) or (@SAU_User is not null and @SAU_User_old is null)) or 
            (@SAU_Haslo <> @SAU_Haslo_old or (@SAU_Haslo is null and @SAU_Haslo_old is not null) or (@SAU_Haslo is not null and @SAU_Haslo_old is null)) or 
            (@SAU_DodatkoweParametry <> @SAU_DodatkoweParametry_old or (@SAU_DodatkoweParametry is null and @SAU_DodatkoweParametry_old is not null) or (@SAU_DodatkoweParametry is not null and @SAU_DodatkoweParametry_old is null)) or 
            @SAU_CzyBlokowacWydrukZamowien <> @SAU_CzyBlokowacWydrukZamowien_old or 
            @SAU_CzyBlokowacRozchod <> @SAU_CzyBlokowacRozchod_old or 
            @SAU_CzyBlokowacLimit <> @SAU_CzyBlokowacLimit_old or 
            @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie <> @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie_old or 
            (@SAU_ZmianaFormyPlatnosci <> @SAU_ZmianaFormyPlatnosci_old or (@SAU_ZmianaFormyPlatnosci is null and @SAU_ZmianaFormyPlatnosci_old is not null) or (@SAU_ZmianaFormyPlatnosci is not null and @SAU_ZmianaFormyPlatnosci_old is null)) 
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
    UPDATE SAU_SposobyAutoryzacjiTransakcji with (ROWLOCK) SET 
       SAU_ID = @SAU_ID, 
       SAU_Nazwa = @SAU_Nazwa, 
       SAU_SATID = @SAU_SATID, 
       SAU_Serwer = @SAU_Serwer, 
       SAU_KatalogWymiany = @SAU_KatalogWymiany, 
       SAU_Port = @SAU_Port, 
       SAU_Baza = @SAU_Baza, 
       SAU_User = @SAU_User, 
       SAU_Haslo = @SAU_Haslo, 
       SAU_DodatkoweParametry = @SAU_DodatkoweParametry, 
       SAU_CzyBlokowacWydrukZamowien = @SAU_CzyBlokowacWydrukZamowien, 
       SAU_CzyBlokowacRozchod = @SAU_CzyBlokowacRozchod, 
       SAU_CzyBlokowacLimit = @SAU_CzyBlokowacLimit, 
       SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie = @SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie, 
       SAU_ZmianaFormyPlatnosci = @SAU_ZmianaFormyPlatnosci 
    WHERE SAU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SAU_ID FROM DELETED) ELSE @SAU_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SAU_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SAU_ID,
            @LOG_Tabela = 'SAU_SposobyAutoryzacjiTransakcji',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SAU_SposobyAutoryzacjiTransakcji'

END
";
            // The script is returned unexecuted. When it runs, each row's UPDATE matches DELETED's
            // SAU_ID if the statement touched exactly one row, and the fetched @SAU_ID otherwise.
            // With three rows COUNT(*) is 3, so each pass updates its own key, which stays
            // unchanged because assigning SAU_ID is refused for ordinary connections. The log
            // entry follows each row's UPDATE, passes the tinyint @SAU_ID as @LOG_Klucz and builds
            // its text from the new SAU_Nazwa.
            return storedObject;
        }
    }
}
