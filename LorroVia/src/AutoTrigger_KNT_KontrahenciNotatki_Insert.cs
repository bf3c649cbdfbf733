/*
 * Builds the definition of an INSTEAD OF INSERT trigger on KNT_KontrahenciNotatki as a
 * DBStoredObject that holds its name, the TR type and the full CREATE TRIGGER text. The trigger
 * first validates the inserted notes, then copies them one at a time into the table, giving each
 * row its final ID. After the loop it calls spTZM_ZapiszZmiane for the table. The static
 * CreateStoredObject is the only entry point and returns a new object on every call.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KNT_KontrahenciNotatki_Insert
    {
        /// <summary>
        /// Returns a fresh DBStoredObject each time; nothing is cached or shared between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sto = new DBStoredObject();

            // The name equals the trigger name in the CREATE TRIGGER statement held in _Text.
            sto._Name = @"AutoTrigger_KNT_KontrahenciNotatki_Insert";
            // The checks run in a fixed order, and the first failure supplies the message: an ID
            // already stored, then a null KNT_KONID, then a null KNT_Tresc, then a KNT_KONID
            // missing from KON_Kontrahenci. The duplicate test compares INSERTED against stored
            // rows only, not against other rows in the same batch. The workstation row is the one
            // for HOST_NAME() with the latest STA_DataOstatniejAktywnosci, and a null activity
            // date counts as the current time.
            sto._Typ = DBStoredObjectTypes.TR;
            // Validation and the head-office check are skipped for the three service application
            // names. A failure rolls back the caller's transaction. An empty KNT_Tresc is allowed;
            // only null is rejected. Ids of zero or less, or null, are replaced from
            // spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. The branch block depends on the
            // STA row for HOST_NAME() and the TAM row for this table; if either is missing, the
            // defaults allow the insert.
            sto._Text = @"
CREATE TRIGGER AutoTrigger_KNT_KontrahenciNotatki_Insert
ON KNT_KontrahenciNotatki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KNT_KontrahenciNotatki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KNT_KontrahenciNotatki'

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
    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i, KNT_KontrahenciNotatki x WHERE i.KNT_ID = x.KNT_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kontrahent.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_Tresc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Notatka.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KNT_KONID FROM INSERTED i 
        WHERE KNT_KONID IS NOT NULL AND KNT_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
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
    WHERE TAM_TabelaNazwa = 'KNT_KontrahenciNotatki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KNT_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KNT_ID FROM #KNT_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KNT_KontrahenciNotatki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KNT_KontrahenciNotatki with (ROWLOCK) (
       KNT_ID, 
       KNT_KONID, 
       KNT_CzyUkryta, 
       KNT_CzyPodczasOtwarcia, 
       KNT_CzyPodczasZamkniecia, 
       KNT_CzyJednorazowo, 
       KNT_Tresc, 
       KNT_CzyWysylac, 
       KNT_CzyHotelowa ) 
    SELECT
       @ustalony_id, 
       KNT_KONID, 
       KNT_CzyUkryta, 
       KNT_CzyPodczasOtwarcia, 
       KNT_CzyPodczasZamkniecia, 
       KNT_CzyJednorazowo, 
       KNT_Tresc, 
       KNT_CzyWysylac, 
       KNT_CzyHotelowa 
    FROM #KNT_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KNT_KontrahenciNotatki'

END
";

            // In the stored SQL, the insert writes only the nine listed columns, so other INSERTED
            // columns are not carried over. Row numbers use ORDER BY (SELECT NULL), so IDs from
            // spPodajIDDlaTabeli follow no defined row order. Example: rows with KNT_ID 0, NULL
            // and 57 give two generated IDs and one row stored as 57. The cursor loop ends on a
            // nonzero @@FETCH_STATUS, and spTZM_ZapiszZmiane then runs once for the whole
            // statement, even when INSERTED is empty.
            return sto;
        }
    }
}
