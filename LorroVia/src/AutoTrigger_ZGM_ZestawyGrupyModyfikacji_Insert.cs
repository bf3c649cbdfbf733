/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZGM_ZestawyGrupyModyfikacji as a name,
 * a type and T-SQL creation text. When the caller's application name is none of the three listed
 * ones, the trigger checks the whole batch in a fixed order: ID clash, skrot null, empty and
 * taken, name null and empty, Min and Max null, then a category that must exist. It then applies
 * the head-office rule, inserts rows one at a time, writes one log entry per row, and records a
 * single table change at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory and has no instance state.
    /// </summary>
    public class AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The fields are filled in place on this instance, and the trigger text begins with a
            // line break before CREATE TRIGGER.
            DBStoredObject dbStoredObject = new DBStoredObject();

			// The name is the same as the one after CREATE TRIGGER in the text.
			dbStoredObject._Name = "AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Insert";
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
			// Checks apply to the whole batch: one failing row raises severity 16, rolls back the
			// transaction and leaves no row inserted. LEN ignores trailing spaces, so a skrot of '
			// ' gives 0 and is rejected as empty, and a new 'AB ' equals an existing 'AB' in the
			// uniqueness test. ZGM_KATID may be null, but a non-null value must exist in
			// KAT_Kategorie. Min and Max are only checked for null and are not compared. A missing
			// TAM_TabeleMetadane row keeps two-way sync at 1, so the head-office rule cannot fire.
			dbStoredObject._Text="\r\n"; 
			// The head-office rule is enforced only when the workstation is not the centre, the
			// table metadata does not allow two-way sync, the table is deletable and data is sent
			// out. A workstation with no matching STA row keeps the defaults, where the centre
			// flag is 1, so the insert is allowed. Rows are inserted one at a time through a
			// cursor so that IDs of zero or less, or null, get a new value from
			// spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
			// INSERTED, so it is inserted once, under its own ID. The skrot uniqueness check
			// compares only against rows already in the table, not between rows of the same
			// batch.
			dbStoredObject._Text+=@"CREATE TRIGGER AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Insert
ON ZGM_ZestawyGrupyModyfikacji
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGM_ZestawyGrupyModyfikacji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGM_ZestawyGrupyModyfikacji'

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
    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i, ZGM_ZestawyGrupyModyfikacji x WHERE i.ZGM_ID = x.ZGM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID from inserted i where len(i.ZGM_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i, ZGM_ZestawyGrupyModyfikacji x WHERE i.ZGM_Skrot = x.ZGM_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE LEN(i.ZGM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_MinIloscDoWybrania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Min.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_MaxIloscDoWybrania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Max.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZGM_KATID FROM INSERTED i 
        WHERE ZGM_KATID IS NOT NULL AND ZGM_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZGM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZGM_ID FROM #ZGM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZGM_ZestawyGrupyModyfikacji', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZGM_ZestawyGrupyModyfikacji with (ROWLOCK) (
       ZGM_ID, 
       ZGM_Skrot, 
       ZGM_Nazwa, 
       ZGM_KATID, 
       ZGM_MinIloscDoWybrania, 
       ZGM_MaxIloscDoWybrania, 
       ZGM_MinZawartoscDoWybrania, 
       ZGM_MaxZawartoscDoWybrania, 
       ZGM_TolerancjaZawartosci, 
       ZGM_CzyBonyDlaZawartosci, 
       ZGM_Opis ) 
    SELECT
       @ustalony_id, 
       ZGM_Skrot, 
       ZGM_Nazwa, 
       ZGM_KATID, 
       ZGM_MinIloscDoWybrania, 
       ZGM_MaxIloscDoWybrania, 
       ZGM_MinZawartoscDoWybrania, 
       ZGM_MaxZawartoscDoWybrania, 
       ZGM_TolerancjaZawartosci, 
       ZGM_CzyBonyDlaZawartosci, 
       ZGM_Opis 
    FROM #ZGM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ZGM_Nazwa
        FROM #ZGM_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ZGM_ZestawyGrupyModyfikacji',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZGM_ZestawyGrupyModyfikacji'

END
";

            // The returned text calls spTZM_ZapiszZmiane once after the loop, for every caller
            // including the listed applications, and also when the batch is empty.
            return dbStoredObject;
        }
    }
}
