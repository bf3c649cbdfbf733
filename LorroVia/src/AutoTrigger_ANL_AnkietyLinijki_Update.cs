/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on ANL_AnkietyLinijki as a
 * DBStoredObject whose text is the full CREATE TRIGGER script. The script first validates the
 * whole updated set: the key is untouched, required columns are non-null, and the header ID exists
 * in ANN_AnkietyNaglowki. It then reads the caller's workstation row and the table's metadata row.
 * Finally it walks INSERTED with a cursor, comparing each row with its stored values and writing
 * it back. Sessions whose APP_NAME() is one of the three listed names skip the validation and the
 * per-row check and go straight to the writes, and each rejection raises a severity-16 error and
 * rolls back the transaction.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static factory below is its only member.
    /// </summary>
    public class AutoTrigger_ANL_AnkietyLinijki_Update
    {
        /// <summary>
        /// Creates a new object on every call and fills it from literals only, so the result never
        /// depends on input or on earlier calls.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            // Equals the trigger name in the CREATE TRIGGER statement inside _Text.
            obj._Name = "AutoTrigger_ANL_AnkietyLinijki_Update";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // UPDATE(ANL_ID) is true whenever ANL_ID appears in the SET list, so even assigning a
            // row its own ID is refused. If no STA_Stanowiska row matches HOST_NAME(), the TOP 1
            // assignment leaves @runCzyCentrala at 1 and @runDataAktywnosci NULL, so the per-row
            // block cannot fire. With no TAM_TabeleMetadane row, @runCzyWysylkaDwukierunkowa stays
            // 1, with the same effect. Otherwise the block also needs the date test: a NULL
            // STA_DataOstatniejAktywnosci becomes the current time, which is earlier than eleven
            // months ahead and so passes.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ANL_AnkietyLinijki_Update
ON ANL_AnkietyLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ANL_AnkietyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ANL_AnkietyLinijki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (ANL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_ANNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>ID nagłówka do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_Pytanie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Treść pytania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_ZakresOdpowiedziOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zakres odpowiedzi od do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_ZakresOdpowiedziDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zakres odpowiedzi do do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_CzyOdpowiedzOpisowa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy możliwe pole opisowe ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ANL_ANNID)
    BEGIN
        IF EXISTS(SELECT i.ANL_ANNID FROM INSERTED i 
            WHERE ANL_ANNID IS NOT NULL AND ANL_ANNID NOT IN (SELECT ANN_ID FROM ANN_AnkietyNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ANN_AnkietyNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'ANL_AnkietyLinijki' 

END 

DECLARE 
    @ANL_ID int, 
    @ANL_ANNID int, 
    @ANL_Pytanie nvarchar(200), 
    @ANL_ZakresOdpowiedziOd tinyint, 
    @ANL_ZakresOdpowiedziDo tinyint, 
    @ANL_CzyOdpowiedzOpisowa bit 

DECLARE 
    @ANL_ID_old int, 
    @ANL_ANNID_old int, 
    @ANL_Pytanie_old nvarchar(200), 
    @ANL_ZakresOdpowiedziOd_old tinyint, 
    @ANL_ZakresOdpowiedziDo_old tinyint, 
    @ANL_CzyOdpowiedzOpisowa_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ANL_ID, 
    ANL_ANNID, 
    ANL_Pytanie, 
    ANL_ZakresOdpowiedziOd, 
    ANL_ZakresOdpowiedziDo, 
    ANL_CzyOdpowiedzOpisowa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ANL_ID, 
       @ANL_ANNID, 
       @ANL_Pytanie, 
       @ANL_ZakresOdpowiedziOd, 
       @ANL_ZakresOdpowiedziDo, 
       @ANL_CzyOdpowiedzOpisowa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ANL_ID_old = ANL_ID , 
            @ANL_ANNID_old = ANL_ANNID , 
            @ANL_Pytanie_old = ANL_Pytanie , 
            @ANL_ZakresOdpowiedziOd_old = ANL_ZakresOdpowiedziOd , 
            @ANL_ZakresOdpowiedziDo_old = ANL_ZakresOdpowiedziDo , 
            @ANL_CzyOdpowiedzOpisowa_old = ANL_CzyOdpowiedzOpisowa  
        FROM ANL_AnkietyLinijki
        WHERE ANL_ID = @ANL_ID

        if (
            @ANL_ID <> @ANL_ID_old or 
            @ANL_ANNID <> @ANL_ANNID_old or 
            @ANL_Pytanie <> @ANL_Pytanie_old or 
            @ANL_ZakresOdpowiedziOd <> @ANL_ZakresOdpowiedziOd_old or 
            @ANL_ZakresOdpowiedziDo <> @ANL_ZakresOdpowiedziDo_old or 
            @ANL_CzyOdpowiedzOpisowa <> @ANL_CzyOdpowiedzOpisowa_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE ANL_AnkietyLinijki with (ROWLOCK) SET 
       ANL_ID = @ANL_ID, 
       ANL_ANNID = @ANL_ANNID, 
       ANL_Pytanie = @ANL_Pytanie, 
       ANL_ZakresOdpowiedziOd = @ANL_ZakresOdpowiedziOd, 
       ANL_ZakresOdpowiedziDo = @ANL_ZakresOdpowiedziDo, 
       ANL_CzyOdpowiedzOpisowa = @ANL_CzyOdpowiedzOpisowa 
    WHERE ANL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ANL_ID FROM DELETED) ELSE @ANL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ANL_AnkietyLinijki'

END
";
            // Inside the loop, each INSERTED row is compared with the stored row of the same
            // ANL_ID, and any differing column sets the change flag before that row is written. A
            // rejection in a later iteration therefore also rolls back rows already rewritten. The
            // final UPDATE finds the row by DELETED's ANL_ID when exactly one row was updated, so
            // a listed service session can change a single row's key; with several rows it matches
            // the new ANL_ID. dbo.spTZM_ZapiszZmiane runs once, after the loop. The returned
            // object holds the script only as text.
            return obj;
        }
    }
}
