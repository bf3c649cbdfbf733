/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZXO_ZabXOpr as a stored object with
 * name, type and SQL text. For connections outside the three listed service names, the trigger
 * checks in order: ID clashes with stored rows, five required fields, three links to other tables
 * and the head-office rule. It stops at the first failure. Rows are then written one at a time
 * through a cursor under their resolved IDs, and spTZM_ZapiszZmiane is called once with the table
 * name after the loop.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory and keeps no state.
    /// </summary>
    public class AutoTrigger_ZXO_ZabXOpr_Insert
    {
        /// <summary>
        /// Generuje obiekt ze skryptem
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The required fields are ZXO_ZABID, ZXO_OPRID, ZXO_MaksymalnaIloscDziennie,
            // ZXO_CzasOdpoczynkuMinut and ZXO_CzySprzatanie. ZXO_PKWID may be null, but when given
            // it must exist as PKW_ID in PKW_PoziomKwalifikacji, just as ZXO_ZABID must exist in
            // ZAB_Zabiegi and ZXO_OPRID in OPR_Operatorzy. Because the null checks come first, a
            // row with a null ZXO_ZABID gets the missing-field message, not the missing-link one.
            // Service connections skip all of these and reach the insert loop directly.
            TortaDor.DBStoredObject newStoredObject = new TortaDor.DBStoredObject();

            // Matches the name in the script's CREATE TRIGGER line. The row numbering in the
            // script is ordered by (SELECT NULL), so the order in which new IDs are handed out is
            // not tied to any column.
            newStoredObject._Name = "AutoTrigger_ZXO_ZabXOpr_Insert";
            // The change flag is preset to 1 for an insert, so the head-office rule depends only
            // on the workstation found by HOST_NAME() and the TAM_TabeleMetadane row.
            // VSSP_CzyCentrala 0 with metadata 0/0/1 refuses every insert, while a missing
            // workstation or metadata row leaves the preset values, which allow it. Example:
            // inserting rows with ZXO_ID 0 and 15, when 15 is unused, stores the first under a new
            // ID from spPodajIDDlaTabeli and the second as 15. If 15 were already stored, a
            // non-service connection inserts nothing.
            newStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Checks run before any row is written, and any failure rolls back the whole
            // statement, so a batch insert is all or nothing. Rows with ZXO_ID of null, zero or
            // below get a new ID from spPodajIDDlaTabeli, one row at a time. Each row is matched
            // back by its number in a numbered copy of INSERTED, so it is inserted once, under its
            // own ID. The head-office block depends on the last-activity time being earlier than
            // eleven months ahead, which an ordinary past date always meets.
            newStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXO_ZabXOpr_Insert
ON ZXO_ZabXOpr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXO_ZabXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXO_ZabXOpr'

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
    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i, ZXO_ZabXOpr x WHERE i.ZXO_ID = x.ZXO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_ZABID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zabieg.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_MaksymalnaIloscDziennie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Maksymalna ilość dziennie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_CzasOdpoczynkuMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Czas odpoczynku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_CzySprzatanie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Czy sprzątanie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXO_ZABID FROM INSERTED i 
        WHERE ZXO_ZABID IS NOT NULL AND ZXO_ZABID NOT IN (SELECT ZAB_ID FROM ZAB_Zabiegi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAB_Zabiegi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXO_OPRID FROM INSERTED i 
        WHERE ZXO_OPRID IS NOT NULL AND ZXO_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZXO_PKWID FROM INSERTED i 
        WHERE ZXO_PKWID IS NOT NULL AND ZXO_PKWID NOT IN (SELECT PKW_ID FROM PKW_PoziomKwalifikacji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PKW_PoziomKwalifikacji.'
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
    WHERE TAM_TabelaNazwa = 'ZXO_ZabXOpr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXO_ID FROM #ZXO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZXO_ZabXOpr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZXO_ZabXOpr with (ROWLOCK) (
       ZXO_ID, 
       ZXO_ZABID, 
       ZXO_OPRID, 
       ZXO_MaksymalnaIloscDziennie, 
       ZXO_PKWID, 
       ZXO_CzasOdpoczynkuMinut, 
       ZXO_CzySprzatanie ) 
    SELECT
       @ustalony_id, 
       ZXO_ZABID, 
       ZXO_OPRID, 
       ZXO_MaksymalnaIloscDziennie, 
       ZXO_PKWID, 
       ZXO_CzasOdpoczynkuMinut, 
       ZXO_CzySprzatanie 
    FROM #ZXO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZXO_ZabXOpr'

END
";

            // Returns the filled object; the script text is only stored here, not run.
            return newStoredObject;
        }
    }
}
