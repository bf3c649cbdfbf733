/*
 * Produces the definition of a trigger that takes over every insert into
 * WAR_WartosciRaportuManagerskiego. The single method fills a fresh descriptor with a name, a type
 * value and the T-SQL text, and returns it. Inside the text, connections other than the three
 * service applications first pass field, uniqueness and link checks. They then pass a head-office
 * test driven by the workstation and table metadata rows. Rows that get through are copied into
 * the table one at a time through a cursor over a numbered temporary copy of INSERTED, each
 * getting its final ID. Non-service inserts are logged per row before the change is recorded once
 * for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for WAR_WartosciRaportuManagerskiego. It follows the
    /// same pattern as the ZAB trigger, with more link checks and WAR_TWKID required.
    /// </summary>
    public class AutoTrigger_WAR_WartosciRaportuManagerskiego_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // A new descriptor is created on each call, and only _Name, _Typ and _Text are set
            // here, so any other members keep whatever the DBStoredObject constructor gives them.
            DBStoredObject dbStoredObject = new DBStoredObject();

            // This name repeats the one after CREATE TRIGGER in the text, so renaming the trigger
            // means changing both strings together.
            dbStoredObject._Name = "AutoTrigger_WAR_WartosciRaportuManagerskiego_Insert";
            // The same _Typ value is set on each descriptor in these files, and all of their texts
            // create triggers.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // WAR_TWKID is checked for NULL before the link checks, so its later IS NOT NULL test
            // never filters anything. Each link check accepts NULL and rejects only IDs missing
            // from the target table. The first failing check stops processing and rolls back the
            // whole batch. Uniqueness of Skrot and Nazwa is checked only against stored rows, not
            // within the batch. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. Workstation, metadata and head-
            // office rules are the same as in the ZAB trigger, and the service connections bypass
            // them and logging. spTZM_ZapiszZmiane runs once for the whole statement, after the
            // loop.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_WAR_WartosciRaportuManagerskiego_Insert
ON WAR_WartosciRaportuManagerskiego
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WAR_WartosciRaportuManagerskiego'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WAR_WartosciRaportuManagerskiego'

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
    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i, WAR_WartosciRaportuManagerskiego x WHERE i.WAR_ID = x.WAR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID from inserted i where len(i.WAR_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i, WAR_WartosciRaportuManagerskiego x WHERE i.WAR_Skrot = x.WAR_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE LEN(i.WAR_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i, WAR_WartosciRaportuManagerskiego x WHERE i.WAR_Nazwa = x.WAR_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_TWKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ wartości.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_DORID FROM INSERTED i 
        WHERE WAR_DORID IS NOT NULL AND WAR_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_KONID FROM INSERTED i 
        WHERE WAR_KONID IS NOT NULL AND WAR_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_TWKID FROM INSERTED i 
        WHERE WAR_TWKID IS NOT NULL AND WAR_TWKID NOT IN (SELECT TWK_ID FROM TWK_TypyWartosciKsiegowych))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TWK_TypyWartosciKsiegowych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_LOKID FROM INSERTED i 
        WHERE WAR_LOKID IS NOT NULL AND WAR_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_MAGID FROM INSERTED i 
        WHERE WAR_MAGID IS NOT NULL AND WAR_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_SSPID FROM INSERTED i 
        WHERE WAR_SSPID IS NOT NULL AND WAR_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_KATID FROM INSERTED i 
        WHERE WAR_KATID IS NOT NULL AND WAR_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_ARTID FROM INSERTED i 
        WHERE WAR_ARTID IS NOT NULL AND WAR_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_ZGZID FROM INSERTED i 
        WHERE WAR_ZGZID IS NOT NULL AND WAR_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAR_POSID FROM INSERTED i 
        WHERE WAR_POSID IS NOT NULL AND WAR_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'WAR_WartosciRaportuManagerskiego' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #WAR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, WAR_ID FROM #WAR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'WAR_WartosciRaportuManagerskiego', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO WAR_WartosciRaportuManagerskiego with (ROWLOCK) (
       WAR_ID, 
       WAR_Skrot, 
       WAR_Nazwa, 
       WAR_DORID, 
       WAR_KONID, 
       WAR_TWKID, 
       WAR_LOKID, 
       WAR_MAGID, 
       WAR_SSPID, 
       WAR_KATID, 
       WAR_ARTID, 
       WAR_ZGZID, 
       WAR_POSID, 
       WAR_CzySzczegoly, 
       WAR_StalyMnoznik, 
       WAR_StalyWspolczynnikDodawany ) 
    SELECT
       @ustalony_id, 
       WAR_Skrot, 
       WAR_Nazwa, 
       WAR_DORID, 
       WAR_KONID, 
       WAR_TWKID, 
       WAR_LOKID, 
       WAR_MAGID, 
       WAR_SSPID, 
       WAR_KATID, 
       WAR_ARTID, 
       WAR_ZGZID, 
       WAR_POSID, 
       WAR_CzySzczegoly, 
       WAR_StalyMnoznik, 
       WAR_StalyWspolczynnikDodawany 
    FROM #WAR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = WAR_Nazwa
        FROM #WAR_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'WAR_WartosciRaportuManagerskiego',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'WAR_WartosciRaportuManagerskiego'

END
";

            // Returns the descriptor, leaving creation and deployment to the caller.
            return dbStoredObject;
        }
    }
}
