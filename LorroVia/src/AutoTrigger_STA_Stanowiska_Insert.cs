/*
 * Builds a DBStoredObject holding the T-SQL of an INSTEAD OF INSERT trigger on STA_Stanowiska, so
 * the trigger, not the statement, performs each insert into that table. Unless APP_NAME() is one
 * of three service names, the trigger first validates INSERTED and applies a rule based on the
 * caller's workstation and the table metadata. It then walks a numbered copy of INSERTED with a
 * cursor, assigning IDs, inserting and, for non-service callers, logging each row. Finally it
 * records a change for the table through spTZM_ZapiszZmiane.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_STA_Stanowiska_Insert
    {
        /// <summary>
        /// Returns a new object on each call; only name, type and SQL text are set, and the name
        /// equals the one in the CREATE TRIGGER statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            
// The checks require, in order: an ID not already stored, STA_Nr of at least 1, non-null STA_Skrot
// and STA_Nazwa with LEN of at least 1 (LEN ignores trailing spaces, so all-space values fail), a
// STA_Skrot not already stored, a STA_SSPID present in SSP_StanowiskaSprzedazy, and any
// STA_STAIDNadrzedne present in STA_Stanowiska. As an INSTEAD OF trigger, the table does not yet
// hold the new rows, so the duplicate and parent checks compare only with rows stored earlier, not
// with other rows of the same statement.
o._Name = "AutoTrigger_STA_Stanowiska_Insert";
// The last rule takes the workstation whose STA_NazwaKomputera equals HOST_NAME() with the latest
// activity date, and the TAM_TabeleMetadane flags for the table. If either lookup finds no row,
// its variables keep their defaults (central 1, two-way 1) and the rule passes. It rejects only a
// non-central station on a table that is not two-way, not non-deletable and sends data, with an
// activity date, or now when null, before now plus eleven months. The rule ignores INSERTED, so it
// can reject even an insert of zero rows.
o._Typ = DBStoredObjectTypes.TR;
// Each check raises severity 16, rolls back the whole batch and returns, so one bad row rejects
// every row in the statement. Rows with STA_ID of zero, negative or null get an ID from
// spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of INSERTED, so
// it is inserted once, under its own ID.
o._Text = @"
CREATE TRIGGER AutoTrigger_STA_Stanowiska_Insert
ON STA_Stanowiska
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STA_Stanowiska'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STA_Stanowiska'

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
    IF EXISTS (SELECT i.STA_ID FROM INSERTED i, STA_Stanowiska x WHERE i.STA_ID = x.STA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID from inserted i where len(i.STA_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i, STA_Stanowiska x WHERE i.STA_Skrot = x.STA_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE LEN(i.STA_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STA_ID FROM INSERTED i WHERE i.STA_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.STA_SSPID FROM INSERTED i 
        WHERE STA_SSPID IS NOT NULL AND STA_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.STA_STAIDNadrzedne FROM INSERTED i 
        WHERE STA_STAIDNadrzedne IS NOT NULL AND STA_STAIDNadrzedne NOT IN (SELECT STA_ID FROM STA_Stanowiska))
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
    WHERE TAM_TabelaNazwa = 'STA_Stanowiska' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #STA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, STA_ID FROM #STA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'STA_Stanowiska', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO STA_Stanowiska with (ROWLOCK) (
       STA_ID, 
       STA_Nr, 
       STA_Skrot, 
       STA_Nazwa, 
       STA_SSPID, 
       STA_NazwaKomputera, 
       STA_DataOstatniejAktywnosci, 
       STA_Opis, 
       STA_CzyAutomatycznePobieranieDanych, 
       STA_CzyPobieracDane, 
       STA_OPRIDOstatnioZalogowany, 
       STA_STAIDNadrzedne, 
       STA_CzyStanowiskoPowiadomienCRM, 
       STA_NumerSeryjnyTerminala ) 
    SELECT
       @ustalony_id, 
       STA_Nr, 
       STA_Skrot, 
       STA_Nazwa, 
       STA_SSPID, 
       STA_NazwaKomputera, 
       STA_DataOstatniejAktywnosci, 
       STA_Opis, 
       STA_CzyAutomatycznePobieranieDanych, 
       STA_CzyPobieracDane, 
       STA_OPRIDOstatnioZalogowany, 
       STA_STAIDNadrzedne, 
       STA_CzyStanowiskoPowiadomienCRM, 
       STA_NumerSeryjnyTerminala 
    FROM #STA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = STA_Nazwa
        FROM #STA_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'STA_Stanowiska',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'STA_Stanowiska'

END
";

            // For example, rows with STA_ID 0, NULL and 57 get the first two IDs from
            // spPodajIDDlaTabeli and keep 57. Each log entry uses the new ID as key, STA_Nazwa as
            // text and the operator and station from the workstation lookup, which stay NULL when
            // no workstation matched; the Nazwa checks keep the log text from being NULL.
            // spTZM_ZapiszZmiane runs once after the cursor ends, also for service callers.
            return o;
        }

    }
}
