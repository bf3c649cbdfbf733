/*
 * Produces the SQL text of a trigger that takes over every insert into TOR_TypyOtwarciaRachunku
 * and performs the insert itself. For client connections, the trigger first checks the whole
 * INSERTED set. It then looks up the calling workstation by HOST_NAME() and the table's sending
 * flags in TAM_TabeleMetadane, and refuses the batch when those flags say so. Next it copies
 * INSERTED into a numbered temporary table, walks it with a cursor, inserts one row per step and
 * logs each one. The three service application names skip the checks, lookups and logging, but not
 * the insert loop or the final spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia {

    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for TOR_TypyOtwarciaRachunku. It rejects duplicates,
    /// empty values and links to rows that do not exist, then inserts each row with an ID it has
    /// settled on.
    /// </summary>
    public class AutoTrigger_TOR_TypyOtwarciaRachunku_Insert {

        /// <summary>
        /// Returns the trigger definition; nothing is written until every check in the batch has
        /// passed.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            // The object carries only a name, a type and the SQL text, and CreateStoredObject only
            // builds it; nothing here runs the SQL. Inside the trigger, each failed check raises
            // an error of severity 16, then rolls back the transaction, including any earlier work
            // the caller did in it. It then returns before a single row is written, so a batch is
            // accepted whole or not at all.
            DBStoredObject obj = new DBStoredObject();
            // _Name is the same string as the trigger name in the CREATE TRIGGER text, so the
            // stored object and the database trigger share one name.
            obj._Name = "AutoTrigger_TOR_TypyOtwarciaRachunku_Insert";
            // TR marks the object as a trigger, matching the CREATE TRIGGER statement in _Text. In
            // that SQL, LEN ignores trailing spaces, so a Skrot or Nazwa made only of spaces
            // counts as empty and is refused. TOR_Kolor is checked only for NULL, and TOR_Nazwa
            // has no uniqueness check. @runCzyBylaZmianaIstotnychPol starts at 1 and never
            // changes, so the head-office block depends only on the workstation and metadata
            // flags. If no STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala keeps its
            // default of 1 and the block cannot fire. For example, a non-head-office workstation
            // on a one-way, deletable, sent table with activity today is refused, because today is
            // before GETDATE() plus eleven months.
            obj._Typ = DBStoredObjectTypes.TR;
            // For each row, an ID of NULL or 0 or less is replaced by one taken from
            // spPodajIDDlaTabeli, while a positive ID is kept. Each row is matched back by its
            // number in a numbered copy of INSERTED, so it is inserted once, under its own ID. The
            // duplicate-abbreviation check compares new rows only with rows already in the table,
            // not with each other. The foreign-key checks let NULL through, so each link is
            // optional. The audit entry uses LOTID 2, while the update trigger uses 1.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_TOR_TypyOtwarciaRachunku_Insert
ON TOR_TypyOtwarciaRachunku
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TOR_TypyOtwarciaRachunku'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TOR_TypyOtwarciaRachunku'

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
    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i, TOR_TypyOtwarciaRachunku x WHERE i.TOR_ID = x.TOR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID from inserted i where len(i.TOR_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i, TOR_TypyOtwarciaRachunku x WHERE i.TOR_Skrot = x.TOR_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE LEN(i.TOR_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TOR_ID FROM INSERTED i WHERE i.TOR_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kolor.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TOR_FPLID FROM INSERTED i 
        WHERE TOR_FPLID IS NOT NULL AND TOR_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TOR_FRBID FROM INSERTED i 
        WHERE TOR_FRBID IS NOT NULL AND TOR_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TOR_CENID FROM INSERTED i 
        WHERE TOR_CENID IS NOT NULL AND TOR_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TOR_EKRID FROM INSERTED i 
        WHERE TOR_EKRID IS NOT NULL AND TOR_EKRID NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TOR_SAUIDPrzedOtwarciem FROM INSERTED i 
        WHERE TOR_SAUIDPrzedOtwarciem IS NOT NULL AND TOR_SAUIDPrzedOtwarciem NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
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
    WHERE TAM_TabelaNazwa = 'TOR_TypyOtwarciaRachunku' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TOR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TOR_ID FROM #TOR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TOR_TypyOtwarciaRachunku', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO TOR_TypyOtwarciaRachunku with (ROWLOCK) (
       TOR_ID, 
       TOR_Skrot, 
       TOR_Nazwa, 
       TOR_FPLID, 
       TOR_FRBID, 
       TOR_CENID, 
       TOR_Kolor, 
       TOR_CzyWymagaWskazaniaStolika, 
       TOR_CzyGrupowy, 
       TOR_CzyNaWynos, 
       TOR_CzyNaKarte, 
       TOR_CzyWidocznyNaEkranie, 
       TOR_CzyZDostawa, 
       TOR_CzyWymagaWskazaniaKontrahenta, 
       TOR_CzyPozwalaNaOpis, 
       TOR_CzyZRezerwacji, 
       TOR_VATNr, 
       TOR_CzyZastrzezony, 
       TOR_CzyZwiekszaLicznikDzienny, 
       TOR_CzyZwiekszaLicznikNaWynos, 
       TOR_CzyWymagaOpisu, 
       TOR_CzyWstrzymywacZamowienia, 
       TOR_IloscEgzemplarzyWydrukuRachunku, 
       TOR_EKRID, 
       TOR_SAUIDPrzedOtwarciem ) 
    SELECT
       @ustalony_id, 
       TOR_Skrot, 
       TOR_Nazwa, 
       TOR_FPLID, 
       TOR_FRBID, 
       TOR_CENID, 
       TOR_Kolor, 
       TOR_CzyWymagaWskazaniaStolika, 
       TOR_CzyGrupowy, 
       TOR_CzyNaWynos, 
       TOR_CzyNaKarte, 
       TOR_CzyWidocznyNaEkranie, 
       TOR_CzyZDostawa, 
       TOR_CzyWymagaWskazaniaKontrahenta, 
       TOR_CzyPozwalaNaOpis, 
       TOR_CzyZRezerwacji, 
       TOR_VATNr, 
       TOR_CzyZastrzezony, 
       TOR_CzyZwiekszaLicznikDzienny, 
       TOR_CzyZwiekszaLicznikNaWynos, 
       TOR_CzyWymagaOpisu, 
       TOR_CzyWstrzymywacZamowienia, 
       TOR_IloscEgzemplarzyWydrukuRachunku, 
       TOR_EKRID, 
       TOR_SAUIDPrzedOtwarciem 
    FROM #TOR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = TOR_Nazwa
        FROM #TOR_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'TOR_TypyOtwarciaRachunku',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TOR_TypyOtwarciaRachunku'

END
";
            // Worked example for the trigger body: inserting three rows with TOR_ID 0, NULL and 57
            // into a table that has no row 57 passes the ID check, since NULL matches no existing
            // ID in that join. Rows 1 and 2 then get IDs from spPodajIDDlaTabeli, and row 3 keeps
            // 57. If 57 already existed, the first check would roll back all three rows. The log
            // text joins TOR_Nazwa into a string, which the earlier NULL check keeps non-null for
            // the same client connections that write the log. spTZM_ZapiszZmiane runs once after
            // the loop for the whole statement, whichever application made the call.
            return obj;
        }
    }
}
