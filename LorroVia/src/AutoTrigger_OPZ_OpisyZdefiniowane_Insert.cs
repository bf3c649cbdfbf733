/*
 * Builds a DBStoredObject holding an SQL Server INSTEAD OF INSERT trigger for
 * OPZ_OpisyZdefiniowane. For connections whose APP_NAME is not one of three service names, the
 * trigger first checks the new rows. It rejects IDs already in the table, a null SSPID or Tekst,
 * references to missing SSP or KAT rows, and edits made outside head office. It then copies
 * INSERTED into a numbered temp table and walks it with a cursor, giving each row an ID and
 * inserting it. After the loop it calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    // OPZ_OpisyZdefiniowane
    public class AutoTrigger_OPZ_OpisyZdefiniowane_Insert
    {
        /// <summary>
        /// Each call returns a new DBStoredObject with its name, type and full trigger script set.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // _Name matches the trigger name in the CREATE TRIGGER text.
            obj._Name = "AutoTrigger_OPZ_OpisyZdefiniowane_Insert";
            // TR marks a trigger. Because the trigger is INSTEAD OF, rows reach the table only
            // through the INSERT inside the cursor loop, and SQL Server does not route that INSERT
            // back into this same trigger. Connections with the three service APP_NAME values skip
            // every check, but their rows still get IDs and are inserted. If there is no TAM row
            // for the table, two-way sending stays 1, which also skips the head-office block. The
            // activity test passes for any date before now plus 11 months. A null
            // STA_DataOstatniejAktywnosci becomes GETDATE(), so it passes too.
            obj._Typ         = DBStoredObjectTypes.TR;
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID. Any failed check raises severity 16 and rolls back
            // the whole statement. The head-office block applies only when the workstation row for
            // HOST_NAME() says it is not head office and the TAM metadata for the table allows it.
            // If no workstation row exists, @runCzyCentrala stays 1 and the block is skipped.
            obj._Text        = @"
CREATE TRIGGER AutoTrigger_OPZ_OpisyZdefiniowane_Insert
ON OPZ_OpisyZdefiniowane
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPZ_OpisyZdefiniowane'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPZ_OpisyZdefiniowane'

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
    IF EXISTS (SELECT i.OPZ_ID FROM INSERTED i, OPZ_OpisyZdefiniowane x WHERE i.OPZ_ID = x.OPZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPZ_ID FROM INSERTED i WHERE i.OPZ_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPZ_ID FROM INSERTED i WHERE i.OPZ_Tekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Treść opisu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPZ_SSPID FROM INSERTED i 
        WHERE OPZ_SSPID IS NOT NULL AND OPZ_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPZ_KATID FROM INSERTED i 
        WHERE OPZ_KATID IS NOT NULL AND OPZ_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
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
    WHERE TAM_TabelaNazwa = 'OPZ_OpisyZdefiniowane' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OPZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OPZ_ID FROM #OPZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OPZ_OpisyZdefiniowane', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OPZ_OpisyZdefiniowane with (ROWLOCK) (
       OPZ_ID, 
       OPZ_SSPID, 
       OPZ_KATID, 
       OPZ_Tekst ) 
    SELECT
       @ustalony_id, 
       OPZ_SSPID, 
       OPZ_KATID, 
       OPZ_Tekst 
    FROM #OPZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OPZ_OpisyZdefiniowane'

END
";
            // In the loop, an OPZ_ID that is NULL or at most 0 is replaced by the output of
            // spPodajIDDlaTabeli, and a positive ID is kept. For example, rows arriving with IDs 0
            // and 57 are stored under a generated ID and under 57. spTZM_ZapiszZmiane runs once
            // per INSERT statement, after the loop, not once per row.
            return obj;
        }
    }
}
