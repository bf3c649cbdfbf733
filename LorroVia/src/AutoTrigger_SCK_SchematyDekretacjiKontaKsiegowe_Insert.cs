/*
 * Produces a descriptor holding the name and SQL text of the INSTEAD OF INSERT trigger on
 * SCK_SchematyDekretacjiKontaKsiegowe; nothing here touches the database. Unless APP_NAME() is one
 * of three listed names, the trigger rejects the whole statement for any of these: a duplicate ID,
 * a null SCK_KontoKsiegowe, any of sixteen references pointing at a missing row, or an insert from
 * a non-central station when the table metadata forbids it. Rows then go into a numbered temp
 * table, and a cursor inserts them one by one, resolving each ID. Finally spTZM_ZapiszZmiane
 * records the change once per statement.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for SCK_SchematyDekretacjiKontaKsiegowe. Because the
    /// trigger replaces the insert, rows reach the table only through the cursor loop in the SQL
    /// text, so a column added to the table but not to that column list is silently dropped.
    /// </summary>
    public class AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Insert
    {
        /// <summary>
        /// Returns a new descriptor on each call; only the name, type and SQL text are set here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Reference checks accept NULL and test only non-null values, with NOT IN against the
            // target table's ID column, so a row whose references are all null passes every one of
            // them. The duplicate-ID check compares the incoming SCK_ID with existing rows before
            // any new ID is handed out. SCK_MAGID and SCK_MAGIDPrzyjecia are both checked against
            // MAG_Magazyny with the same message, so the text does not say which column failed.
            // SCK_Miesiac and the two side flags are never checked. The first failing check raises
            // severity 16, rolls back and returns, discarding every row of the statement.
            DBStoredObject storedObject = new DBStoredObject();
            // The name must match the CREATE TRIGGER name inside the text, since both identify the
            // same trigger.
            storedObject._Name = "AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Insert";
            // The site check rejects only when all five conditions hold. Its variables start at
            // defaults (central 1, two-way 1, non-deletable 0, send 1), and a lookup overwrites
            // them only when it returns a row. The first lookup takes the newest station row whose
            // STA_NazwaKomputera equals HOST_NAME(); the second takes the TAM_TabeleMetadane row
            // for this table. Because central and two-way both start at 1, a computer with no
            // station row, or a table with no metadata row, is never blocked.
            // @runCzyBylaZmianaIstotnychPol stays fixed at 1 on insert. Exempt callers skip this
            // check along with the rest of the validation block.
            storedObject._Typ = DBStoredObjectTypes.TR;

            // ROW_NUMBER over (SELECT NULL) gives each inserted row an arbitrary but unique
            // number, and the cursor fetches that number together with the ID. The INSERT reads
            // the row back by its number, since IDs may repeat when they are null or not positive.
            // For an SCK_ID that is NULL, 0 or negative, spPodajIDDlaTabeli supplies a new ID for
            // that row; a positive ID is kept. So an insert with IDs 0, 0 and 9 calls the
            // procedure twice and stores 9. @ustalony_id is reset to NULL first, so a previous
            // row's value cannot carry over. The loop ends when @@FETCH_STATUS is non-zero.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Insert
ON SCK_SchematyDekretacjiKontaKsiegowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCK_SchematyDekretacjiKontaKsiegowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCK_SchematyDekretacjiKontaKsiegowe'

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
    IF EXISTS (SELECT i.SCK_ID FROM INSERTED i, SCK_SchematyDekretacjiKontaKsiegowe x WHERE i.SCK_ID = x.SCK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCK_ID FROM INSERTED i WHERE i.SCK_KontoKsiegowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola SCK_KontoKsiegowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_LOKID FROM INSERTED i 
        WHERE SCK_LOKID IS NOT NULL AND SCK_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_DORID FROM INSERTED i 
        WHERE SCK_DORID IS NOT NULL AND SCK_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_KATID FROM INSERTED i 
        WHERE SCK_KATID IS NOT NULL AND SCK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_MAGID FROM INSERTED i 
        WHERE SCK_MAGID IS NOT NULL AND SCK_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_KONID FROM INSERTED i 
        WHERE SCK_KONID IS NOT NULL AND SCK_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_SSPID FROM INSERTED i 
        WHERE SCK_SSPID IS NOT NULL AND SCK_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_VATID FROM INSERTED i 
        WHERE SCK_VATID IS NOT NULL AND SCK_VATID NOT IN (SELECT VAT_ID FROM VAT_VAT))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem VAT_VAT.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_FPLID FROM INSERTED i 
        WHERE SCK_FPLID IS NOT NULL AND SCK_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_DOGID FROM INSERTED i 
        WHERE SCK_DOGID IS NOT NULL AND SCK_DOGID NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_ZGZID FROM INSERTED i 
        WHERE SCK_ZGZID IS NOT NULL AND SCK_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_ZDIID FROM INSERTED i 
        WHERE SCK_ZDIID IS NOT NULL AND SCK_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_OPRID FROM INSERTED i 
        WHERE SCK_OPRID IS NOT NULL AND SCK_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_MAGIDPrzyjecia FROM INSERTED i 
        WHERE SCK_MAGIDPrzyjecia IS NOT NULL AND SCK_MAGIDPrzyjecia NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_KOGID FROM INSERTED i 
        WHERE SCK_KOGID IS NOT NULL AND SCK_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_TWKID FROM INSERTED i 
        WHERE SCK_TWKID IS NOT NULL AND SCK_TWKID NOT IN (SELECT TWK_ID FROM TWK_TypyWartosciKsiegowych))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TWK_TypyWartosciKsiegowych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCK_WALID FROM INSERTED i 
        WHERE SCK_WALID IS NOT NULL AND SCK_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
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
    WHERE TAM_TabelaNazwa = 'SCK_SchematyDekretacjiKontaKsiegowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SCK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SCK_ID FROM #SCK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SCK_SchematyDekretacjiKontaKsiegowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SCK_SchematyDekretacjiKontaKsiegowe with (ROWLOCK) (
       SCK_ID, 
       SCK_LOKID, 
       SCK_DORID, 
       SCK_KATID, 
       SCK_MAGID, 
       SCK_KONID, 
       SCK_SSPID, 
       SCK_VATID, 
       SCK_FPLID, 
       SCK_DOGID, 
       SCK_ZGZID, 
       SCK_ZDIID, 
       SCK_OPRID, 
       SCK_MAGIDPrzyjecia, 
       SCK_Miesiac, 
       SCK_KontoKsiegowe, 
       SCK_CzyStronaWinien, 
       SCK_CzyStronaMa, 
       SCK_KOGID, 
       SCK_TWKID, 
       SCK_WALID ) 
    SELECT
       @ustalony_id, 
       SCK_LOKID, 
       SCK_DORID, 
       SCK_KATID, 
       SCK_MAGID, 
       SCK_KONID, 
       SCK_SSPID, 
       SCK_VATID, 
       SCK_FPLID, 
       SCK_DOGID, 
       SCK_ZGZID, 
       SCK_ZDIID, 
       SCK_OPRID, 
       SCK_MAGIDPrzyjecia, 
       SCK_Miesiac, 
       SCK_KontoKsiegowe, 
       SCK_CzyStronaWinien, 
       SCK_CzyStronaMa, 
       SCK_KOGID, 
       SCK_TWKID, 
       SCK_WALID 
    FROM #SCK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SCK_SchematyDekretacjiKontaKsiegowe'

END
";
            // The caller receives the descriptor and is responsible for creating the trigger in
            // the database.
            return storedObject;
        }
    }
}
