/*
 * Produces a DBStoredObject carrying the CREATE TRIGGER statement for an INSTEAD OF INSERT trigger
 * on KXD_KonXKonDoFV. Unless APP_NAME() is one of three service names, the trigger rejects the
 * whole insert on the first failed check, raising a severity 16 error and rolling back. The rows
 * are then copied into #KXD_Dodane with row numbers and inserted one at a time from a cursor.
 * spTZM_ZapiszZmiane is called once per statement, after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; it exposes only the static factory below.
    /// </summary>
    public class AutoTrigger_KXD_KonXKonDoFV_Insert
    {
        /// <summary>
        /// Example: with inserted KXD_ID values 5, NULL and -1, row 1 is written with ID 5,
        /// provided no existing row already has ID 5 when the caller is not a service. Rows 2 and 3
        /// each take the value returned by their own spPodajIDDlaTabeli call.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Rows with a NULL or non-positive KXD_ID get a new ID from spPodajIDDlaTabeli, and
            // positive IDs are kept. Each row is matched back by its number in a numbered copy
            // of INSERTED, so it is inserted once, under its own ID.
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KXD_KonXKonDoFV_Insert";
            obj._Typ = DBStoredObjectTypes.TR;
            // An explicit KXD_ID already in the table is refused first. KXD_KONID and
            // KXD_KONIDDoFV must both be non-NULL and present in KON_Kontrahenci, and both
            // foreign-key checks give the same message. The final refusal needs VSSP_CzyCentrala 0
            // on the most recently active station row for HOST_NAME(), and metadata for this table
            // with two-way sending 0, non-deletable 0 and sending enabled 1. If either lookup
            // finds no row, its defaults stay in place and allow the insert.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KXD_KonXKonDoFV_Insert
ON KXD_KonXKonDoFV
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXD_KonXKonDoFV'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXD_KonXKonDoFV'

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
    IF EXISTS (SELECT i.KXD_ID FROM INSERTED i, KXD_KonXKonDoFV x WHERE i.KXD_ID = x.KXD_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXD_ID FROM INSERTED i WHERE i.KXD_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KXD_KONID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXD_ID FROM INSERTED i WHERE i.KXD_KONIDDoFV IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KXD_KONIDDoFV.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXD_KONID FROM INSERTED i 
        WHERE KXD_KONID IS NOT NULL AND KXD_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXD_KONIDDoFV FROM INSERTED i 
        WHERE KXD_KONIDDoFV IS NOT NULL AND KXD_KONIDDoFV NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'KXD_KonXKonDoFV' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KXD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KXD_ID FROM #KXD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KXD_KonXKonDoFV', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KXD_KonXKonDoFV with (ROWLOCK) (
       KXD_ID, 
       KXD_KONID, 
       KXD_KONIDDoFV ) 
    SELECT
       @ustalony_id, 
       KXD_KONID, 
       KXD_KONIDDoFV 
    FROM #KXD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KXD_KonXKonDoFV'

END
";
            // Only the object's fields are set; nothing is run against the database here.
            return obj;
        }
    }
}
