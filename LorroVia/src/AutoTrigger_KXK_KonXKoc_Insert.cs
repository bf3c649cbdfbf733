// AutoTrigger_KXK_KonXKoc_Insert
namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory, with no fields, for the INSTEAD OF INSERT trigger on
    /// KXK_KonXKoc. Unlike the update triggers, its checks and the head-office rule run once for
    /// the whole statement, before any row is written.
    /// </summary>
    public class AutoTrigger_KXK_KonXKoc_Insert
    {
        /// <summary>
        /// Returns a new descriptor carrying the trigger's name, type and text. For a session whose
        /// APP_NAME() is not one of the three listed names, the trigger refuses the statement in
        /// three cases: any INSERTED KXK_ID already exists in the table, KXK_KONID or KXK_KOCID is
        /// null, or either of them points outside KON_Kontrahenci or KOC_KontrahenciCechy. A null
        /// KXK_ID never matches in the duplicate check, because equality with NULL is not true. The
        /// reference checks run for every row, with no IF UPDATE test. The three listed sessions
        /// skip all of this and go straight to the cursor.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The default is overwritten on the next line, so the method never returns null.
            TortaDor.DBStoredObject DBStoredObjectRet = default(TortaDor.DBStoredObject);
            DBStoredObjectRet = new TortaDor.DBStoredObject();
            // This is the same string as the name in CREATE TRIGGER, so both must change together.
            DBStoredObjectRet._Name = "AutoTrigger_KXK_KonXKoc_Insert";
            // In the text, ROW_NUMBER ordered by (SELECT NULL) gives no defined order, so which
            // row receives which new ID is not fixed. The numbers only pair each cursor row with
            // its own row in #KXK_Dodane.
            DBStoredObjectRet._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, rows reach the table only through the cursor's
            // own INSERT. A batch rejected by any check is rolled back as a whole.
            // @runCzyBylaZmianaIstotnychPol starts at 1 here, since every insert counts as a
            // change. The cursor gives each row whose KXK_ID is null or not above 0 a new ID from
            // spPodajIDDlaTabeli and keeps positive IDs unchanged. Each row is matched back by
            // its number in a numbered copy of INSERTED, so it is inserted once, under its own
            // ID. spTZM_ZapiszZmiane runs once per statement, after the cursor is closed.
            DBStoredObjectRet._Text = @"
CREATE TRIGGER AutoTrigger_KXK_KonXKoc_Insert
ON KXK_KonXKoc
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXK_KonXKoc'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXK_KonXKoc'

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
    IF EXISTS (SELECT i.KXK_ID FROM INSERTED i, KXK_KonXKoc x WHERE i.KXK_ID = x.KXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXK_ID FROM INSERTED i WHERE i.KXK_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KXK_KONID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXK_ID FROM INSERTED i WHERE i.KXK_KOCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KXK_KOCID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXK_KONID FROM INSERTED i 
        WHERE KXK_KONID IS NOT NULL AND KXK_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXK_KOCID FROM INSERTED i 
        WHERE KXK_KOCID IS NOT NULL AND KXK_KOCID NOT IN (SELECT KOC_ID FROM KOC_KontrahenciCechy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOC_KontrahenciCechy.'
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
    WHERE TAM_TabelaNazwa = 'KXK_KonXKoc' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KXK_ID FROM #KXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KXK_KonXKoc', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KXK_KonXKoc with (ROWLOCK) (
       KXK_ID, 
       KXK_KONID, 
       KXK_KOCID, 
       KXK_WartoscData, 
       KXK_WartoscString, 
       KXK_WartoscLiczbowa, 
       KXK_CzyWysylac ) 
    SELECT
       @ustalony_id, 
       KXK_KONID, 
       KXK_KOCID, 
       KXK_WartoscData, 
       KXK_WartoscString, 
       KXK_WartoscLiczbowa, 
       KXK_CzyWysylac 
    FROM #KXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KXK_KonXKoc'

END
";
            // Because @runCzyBylaZmianaIstotnychPol starts at 1, the head-office rule depends only
            // on the station and metadata flags. A station with VSSP_CzyCentrala 0, metadata flags
            // 0, 0 and 1 and a last activity before now plus 11 months cannot insert at all. With
            // no matching station row, the flag stays 1 and inserts pass. Example: INSERTED rows
            // with KXK_ID null, 0, -3 and 15 lead to three spPodajIDDlaTabeli calls, and 15 is
            // kept. Each INSERT copies KONID, KOCID, the three Wartosc columns and KXK_CzyWysylac,
            // and leaves the other columns to the table.
            return DBStoredObjectRet;
        }
    }
}
