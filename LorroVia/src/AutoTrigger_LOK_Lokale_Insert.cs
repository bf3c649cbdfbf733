/*
 * Builds, in one static method, the definition of an INSTEAD OF INSERT trigger on LOK_Lokale as a
 * DBStoredObject holding a name, a type and the T-SQL text; the C# side only fills these three
 * fields and returns the object. When the trigger fires, the SQL first checks the caller's
 * APP_NAME(), then runs the field and reference checks, then the branch-workstation rule. Only
 * after all of them does it copy INSERTED into a temporary table and walk it with a cursor. Each
 * row is inserted, and logged for non-service callers, before spTZM_ZapiszZmiane is called once
 * for the table. Any refusal ends the trigger before the cursor opens, so no row of the batch is
 * stored.
 */
namespace LorroVia
{
    using TortaDor;
    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger for LOK_Lokale. It validates the batch, gives an ID
    /// to each row, inserts the rows one at a time and logs each one.
    /// </summary>
    public class AutoTrigger_LOK_Lokale_Insert
    {
        /// <summary>
        /// Checks run in order, and the first failure rolls back the whole batch. They are: an ID
        /// that already exists; LOK_Nr null, &lt; 1 or already taken; LOK_Skrot null, empty or
        /// already taken; LOK_Nazwa null or empty; LOK_LGRID null or not in LGR_LokaleGrupy; and a
        /// non-null LOK_CENIDPlanowanie not in CEN_Cenniki. Only existing table rows are compared,
        /// so two new rows with the same number are not caught. The service app names skip all
        /// checks but still get ID assignment.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The branch-only rule in the text runs after every field check, so a bad row is
            // reported with its field message even on a branch workstation. That rule looks up the
            // workstation by HOST_NAME() in STA_Stanowiska and takes the one with the latest
            // last-activity date; if none matches, @runCzyCentrala stays 1 and the rule cannot
            // refuse. A null last-activity date is replaced with getdate(), which is before now +
            // 11 months, so a missing date does not by itself lift the refusal.
            var ret = new DBStoredObject();
            // In the insert loop, a LOK_ID of 0, negative or null gets a new ID, while a positive
            // one is kept. Example: a batch with LOK_ID values null, 0 and 7 calls
            // spPodajIDDlaTabeli twice and inserts the third row as 7; a 7 already in the table
            // would have been refused by the first check unless the caller is a service name. Rows
            // are numbered with ORDER BY (SELECT NULL), so which of the first two rows receives
            // which generated ID is not fixed.
            ret._Name = @"AutoTrigger_LOK_Lokale_Insert";
            // Each log entry passes the ID actually used (the generated one when the row had
            // none), LOG_LOTID 2 and LOG_LOPID 1, with text built from LOK_Nazwa. @runOPRID and
            // @runSTAID come from the workstation lookup and stay null if no workstation matched.
            // Service callers get the insert but no log entry.
            ret._Typ = DBStoredObjectTypes.TR;
            // A row with LOK_ID null or <= 0 gets its ID from spPodajIDDlaTabeli. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_LOK_Lokale_Insert
ON LOK_Lokale
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LOK_Lokale'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LOK_Lokale'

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
    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x WHERE i.LOK_ID = x.LOK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x 
    WHERE  i.LOK_Nr = x.LOK_Nr )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x WHERE i.LOK_Nr = x.LOK_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID from inserted i where len(i.LOK_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i, LOK_Lokale x WHERE i.LOK_Skrot = x.LOK_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE LEN(i.LOK_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LOK_ID FROM INSERTED i WHERE i.LOK_LGRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa lokali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LOK_LGRID FROM INSERTED i 
        WHERE LOK_LGRID IS NOT NULL AND LOK_LGRID NOT IN (SELECT LGR_ID FROM LGR_LokaleGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LGR_LokaleGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LOK_CENIDPlanowanie FROM INSERTED i 
        WHERE LOK_CENIDPlanowanie IS NOT NULL AND LOK_CENIDPlanowanie NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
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
    WHERE TAM_TabelaNazwa = 'LOK_Lokale' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #LOK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, LOK_ID FROM #LOK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'LOK_Lokale', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO LOK_Lokale with (ROWLOCK) (
       LOK_ID, 
       LOK_Nr, 
       LOK_Skrot, 
       LOK_Nazwa, 
       LOK_LGRID, 
       LOK_CzyZablokowany, 
       LOK_Opis, 
       LOK_CzyCentrala, 
       LOK_CENIDPlanowanie, 
       LOK_CzyGospodarkaMagazynowaWCentrali, 
       LOK_Serwer, 
       LOK_Uzytkownik, 
       LOK_Haslo, 
       LOK_BazaDanych, 
       LOK_MaksymalnyProcentZwrotow ) 
    SELECT
       @ustalony_id, 
       LOK_Nr, 
       LOK_Skrot, 
       LOK_Nazwa, 
       LOK_LGRID, 
       LOK_CzyZablokowany, 
       LOK_Opis, 
       LOK_CzyCentrala, 
       LOK_CENIDPlanowanie, 
       LOK_CzyGospodarkaMagazynowaWCentrali, 
       LOK_Serwer, 
       LOK_Uzytkownik, 
       LOK_Haslo, 
       LOK_BazaDanych, 
       LOK_MaksymalnyProcentZwrotow 
    FROM #LOK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = LOK_Nazwa
        FROM #LOK_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'LOK_Lokale',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'LOK_Lokale'

END
";
            // This method does not execute the text; it only returns it. The trigger's own INSERT
            // names fifteen columns explicitly, so a column added to LOK_Lokale but not to that
            // list would receive its default or NULL, because this INSERT is what actually stores
            // the row.
            return ret;
        }
    }
}
