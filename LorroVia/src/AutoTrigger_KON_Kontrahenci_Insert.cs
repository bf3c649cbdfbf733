/*
 * Returns the name, type and full T-SQL of an INSTEAD OF INSERT trigger on KON_Kontrahenci, packed
 * in a DBStoredObject, without touching the database itself. The trigger first validates the
 * INSERTED rows, unless APP_NAME() is one of three service names, in which case only the checks
 * are skipped. It then numbers the rows into #KON_Dodane and walks them with a cursor, so each row
 * gets its own ID before its single-row INSERT. After the loop, spTZM_ZapiszZmiane is called once
 * for the whole batch. Because the trigger replaces the insert, only the columns in its own column
 * list are stored from the caller's rows.
 */
using System.Data.SqlClient; 
using TortaDor;
 
namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger for KON_Kontrahenci as a stored object definition.
    /// The trigger validates incoming rows, assigns their IDs, stores them itself and then records
    /// the change.
    /// </summary>
    public class AutoTrigger_KON_Kontrahenci_Insert
    {

        /// <summary>
        /// Builds a new object on every call. The T-SQL text is fixed, so every instance has the
        /// same content.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object is filled field by field and returned only after _Name, _Typ and _Text
            // are all set. _Text is one verbatim string, so the single quotes in the T-SQL need no
            // escaping, but any double quote added to it must be written twice.
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            // This name must stay the same as the name in the CREATE TRIGGER statement in _Text,
            // so the stored object and the database trigger refer to the same thing.
            storedObject._Name = "AutoTrigger_KON_Kontrahenci_Insert";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Any failed check raises severity 16, rolls back and returns, so one bad row rejects
            // the whole statement. LEN ignores trailing spaces, so a KON_Skrot made only of spaces
            // fails the empty check. Reference checks skip NULL values. The central-site block
            // cannot fire when no STA_Stanowiska row matches HOST_NAME(), since @runCzyCentrala
            // keeps its default of 1. It also cannot fire when TAM_TabeleMetadane has no
            // KON_Kontrahenci row, since @runCzyWysylkaDwukierunkowa stays 1. In the loop, a
            // KON_ID of NULL, 0 or -5 gets a new ID from spPodajIDDlaTabeli, while 42 is inserted
            // as 42.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_KON_Kontrahenci_Insert
ON KON_Kontrahenci
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KON_Kontrahenci'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KON_Kontrahenci'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.KON_ID FROM INSERTED i, KON_Kontrahenci x WHERE i.KON_ID = x.KON_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID from inserted i where len(i.KON_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i, KON_Kontrahenci x WHERE i.KON_Skrot = x.KON_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_KOTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ kontrahenta.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa kontrahentów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KON_ID FROM INSERTED i WHERE i.KON_Nazwa1 IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa/Nazwisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_KOTID FROM INSERTED i 
        WHERE KON_KOTID IS NOT NULL AND KON_KOTID NOT IN (SELECT KOT_ID FROM KOT_KontrahenciTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOT_KontrahenciTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_KOGID FROM INSERTED i 
        WHERE KON_KOGID IS NOT NULL AND KON_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_FPLID FROM INSERTED i 
        WHERE KON_FPLID IS NOT NULL AND KON_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_FRBID FROM INSERTED i 
        WHERE KON_FRBID IS NOT NULL AND KON_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_CENID FROM INSERTED i 
        WHERE KON_CENID IS NOT NULL AND KON_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_OBRID FROM INSERTED i 
        WHERE KON_OBRID IS NOT NULL AND KON_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_PANID FROM INSERTED i 
        WHERE KON_PANID IS NOT NULL AND KON_PANID NOT IN (SELECT PAN_ID FROM PAN_Panstwa))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PAN_Panstwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_SAUID FROM INSERTED i 
        WHERE KON_SAUID IS NOT NULL AND KON_SAUID NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_LOKID FROM INSERTED i 
        WHERE KON_LOKID IS NOT NULL AND KON_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KON_KPWID FROM INSERTED i 
        WHERE KON_KPWID IS NOT NULL AND KON_KPWID NOT IN (SELECT KPW_ID FROM KPW_KontrahenciPrzedzialyWiekowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KPW_KontrahenciPrzedzialyWiekowe.'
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
    WHERE TAM_TabelaNazwa = 'KON_Kontrahenci' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KON_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KON_ID FROM #KON_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KON_Kontrahenci', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KON_Kontrahenci with (ROWLOCK) (
       KON_ID, 
       KON_Skrot, 
       KON_KONIDNadrzednego, 
       KON_KOTID, 
       KON_KOGID, 
       KON_FPLID, 
       KON_FRBID, 
       KON_CENID, 
       KON_OBRID, 
       KON_NIP, 
       KON_EUNIP, 
       KON_Nazwa1, 
       KON_Nazwa2, 
       KON_Adres1, 
       KON_Adres2, 
       KON_Miasto, 
       KON_KodPocztowy, 
       KON_Imie, 
       KON_Nazwisko, 
       KON_Telefon, 
       KON_Email, 
       KON_KontoBankowe, 
       KON_KontoBankowe2, 
       KON_KontoBankowe3, 
       KON_ZapisNaKarcie, 
       KON_DataWaznosciKarty, 
       KON_DataModyfikacji, 
       KON_CzyKoniecznaKarta, 
       KON_CzyZablokowany, 
       KON_CzyUsuniety, 
       KON_Opis, 
       KON_CzyCzarnaLista, 
       KON_CzyRolnikRyczaltowy, 
       KON_DowodOsobisty, 
       KON_Wydany, 
       KON_DataWydania, 
       KON_TerminPlatnosciDni, 
       KON_TSZID, 
       KON_CzyPlatnikVAT, 
       KON_PANID, 
       KON_PESEL, 
       KON_DataUrodzenia, 
       KON_CzyMezczyzna, 
       KON_CzyDziecko, 
       KON_IndeksZewnetrzny, 
       KON_SAUID, 
       KON_LOKID, 
       KON_UstawienieImportuUniwersalnego, 
       KON_CzyBlokowacNaliczanieRabatu, 
       KON_KoniecOkresuKarencji, 
       KON_Haslo, 
       KON_OPRIDWprowadzil, 
       KON_OPRIDEdytowal, 
       KON_Plec, 
       KON_CzyOdmawiaPodaniaDanych, 
       KON_DataWprowadzenia, 
       KON_KPWID, 
       KON_CzyWysylac, 
       KON_CzyAnonim, 
       KON_CzySplitPayment ) 
    SELECT
       @ustalony_id, 
       KON_Skrot, 
       KON_KONIDNadrzednego, 
       KON_KOTID, 
       KON_KOGID, 
       KON_FPLID, 
       KON_FRBID, 
       KON_CENID, 
       KON_OBRID, 
       KON_NIP, 
       KON_EUNIP, 
       KON_Nazwa1, 
       KON_Nazwa2, 
       KON_Adres1, 
       KON_Adres2, 
       KON_Miasto, 
       KON_KodPocztowy, 
       KON_Imie, 
       KON_Nazwisko, 
       KON_Telefon, 
       KON_Email, 
       KON_KontoBankowe, 
       KON_KontoBankowe2, 
       KON_KontoBankowe3, 
       KON_ZapisNaKarcie, 
       KON_DataWaznosciKarty, 
       KON_DataModyfikacji, 
       KON_CzyKoniecznaKarta, 
       KON_CzyZablokowany, 
       KON_CzyUsuniety, 
       KON_Opis, 
       KON_CzyCzarnaLista, 
       KON_CzyRolnikRyczaltowy, 
       KON_DowodOsobisty, 
       KON_Wydany, 
       KON_DataWydania, 
       KON_TerminPlatnosciDni, 
       KON_TSZID, 
       KON_CzyPlatnikVAT, 
       KON_PANID, 
       KON_PESEL, 
       KON_DataUrodzenia, 
       KON_CzyMezczyzna, 
       KON_CzyDziecko, 
       KON_IndeksZewnetrzny, 
       KON_SAUID, 
       KON_LOKID, 
       KON_UstawienieImportuUniwersalnego, 
       KON_CzyBlokowacNaliczanieRabatu, 
       KON_KoniecOkresuKarencji, 
       KON_Haslo, 
       KON_OPRIDWprowadzil, 
       KON_OPRIDEdytowal, 
       KON_Plec, 
       KON_CzyOdmawiaPodaniaDanych, 
       KON_DataWprowadzenia, 
       KON_KPWID, 
       KON_CzyWysylac, 
       KON_CzyAnonim, 
       KON_CzySplitPayment 
    FROM #KON_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KON_Kontrahenci'

END
";
            // The caller receives the name, type and text together. Creating or replacing the
            // trigger in the database is left to whatever consumes this object.
            return storedObject;
        }
    }
}
