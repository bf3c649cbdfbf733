/*
 * Builds a fresh description of a SQL Server trigger that takes over inserts into LXK_LokXKog,
 * holding its name, its type value and the full T-SQL text. In that text, sessions other than the
 * listed service applications are checked first, and any failure rolls back before a row is
 * written. Every session then goes through the same cursor loop, which inserts each row under a
 * chosen key. At the end, spTZM_ZapiszZmiane records one change for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for LXK_LokXKog. It rejects rows whose ID already
    /// exists, a null or unknown Lokal, and a null or unknown contractor group, then applies the
    /// head-office check and assigns missing keys.
    /// </summary>
    public class AutoTrigger_LXK_LokXKog_Insert
    {

        /// <summary>
        /// The change flag starts at 1 here, so every insert from a non-head-office station on a
        /// one-way table is blocked, unless it runs under one of the service applications.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call sets every field on a new object, so calls share no state. The order of
            // the checks in the text matters: the null checks run before the lookup checks. The
            // duplicate-ID check compares INSERTED only with rows already stored, not with other
            // rows of the same batch. The station lookup takes the most recently active
            // STA_Stanowiska row for HOST_NAME(). If there is no such row, or no
            // TAM_TabeleMetadane row, the defaults set at the top stay. A two-way default of 1
            // then lets the insert through.
            DBStoredObject result = new DBStoredObject();

            // Kept equal to the name after CREATE TRIGGER in the text below, so renaming one
            // without the other leaves the two out of step.
            result._Name = "AutoTrigger_LXK_LokXKog_Insert";
            // The three assignments do not depend on each other, so their order has no effect.
            result._Typ = DBStoredObjectTypes.TR;

            // Rows with a null or non-positive LXK_ID get a new key from spPodajIDDlaTabeli. Each
            // row is matched back by its number in a numbered copy of INSERTED, so it is inserted
            // once, under its own ID. A positive ID is kept as given.
            result._Text = @"
CREATE TRIGGER AutoTrigger_LXK_LokXKog_Insert
ON LXK_LokXKog
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXK_LokXKog'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXK_LokXKog'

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
    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i, LXK_LokXKog x WHERE i.LXK_ID = x.LXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXK_ID FROM INSERTED i WHERE i.LXK_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa kontrahentów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXK_LOKID FROM INSERTED i 
        WHERE LXK_LOKID IS NOT NULL AND LXK_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXK_KOGID FROM INSERTED i 
        WHERE LXK_KOGID IS NOT NULL AND LXK_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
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
    WHERE TAM_TabelaNazwa = 'LXK_LokXKog' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #LXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, LXK_ID FROM #LXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'LXK_LokXKog', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO LXK_LokXKog with (ROWLOCK) (
       LXK_ID, 
       LXK_LOKID, 
       LXK_KOGID, 
       LXK_OplataKlimatycznaDorosli, 
       LXK_OplataKlimatycznaDzieci, 
       LXK_DzienOdJakiegoNaliczamyOplate, 
       LXK_CzyOplataWedlugDobHotelowych, 
       LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt ) 
    SELECT
       @ustalony_id, 
       LXK_LOKID, 
       LXK_KOGID, 
       LXK_OplataKlimatycznaDorosli, 
       LXK_OplataKlimatycznaDzieci, 
       LXK_DzienOdJakiegoNaliczamyOplate, 
       LXK_CzyOplataWedlugDobHotelowych, 
       LXK_CzyPoPrzekroczeniuLimituLiczycCalyPObyt 
    FROM #LXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'LXK_LokXKog'

END
";
            // The returned object only holds the definition, and nothing here runs the SQL. In the
            // loop, @ustalony_id is reset for each row, so a key from one row never carries into
            // the next. For a batch with LXK_ID values NULL, 0 and 57, the first two each get a
            // key from spPodajIDDlaTabeli and the third is inserted as 57. ROW_NUMBER orders by
            // nothing, so the order of the rows, and so which row gets which new key, is not
            // fixed.
            return result;
        }
    }
}
