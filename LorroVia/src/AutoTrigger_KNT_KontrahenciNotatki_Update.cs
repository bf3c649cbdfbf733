/*
 * Produces the definition of a trigger that takes over every UPDATE on KNT_KontrahenciNotatki and
 * performs the write itself. For ordinary callers, the trigger first validates the whole INSERTED
 * set with set-based checks, then loads station and table settings into local variables. A cursor
 * then walks INSERTED one row at a time: it compares each row with the stored one, applies the
 * headquarters rule and writes the row with its own UPDATE. The loop reads the settings loaded
 * before the cursor opens, so that order must be kept.
 */
using TortaDor;

// ReSharper disable once CheckNamespace
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for KNT_KontrahenciNotatki, using the same pattern as
    /// the KOD trigger: service callers identified by APP_NAME() skip the checks, every other
    /// caller gets key, not-null and KON_Kontrahenci link validation, followed by the
    /// headquarters-only rule. Unlike the KOD trigger, it writes no spLOG_ZapiszAuto entry per row;
    /// it only calls spTZM_ZapiszZmiane once per statement.
    /// </summary>
    public class AutoTrigger_KNT_KontrahenciNotatki_Update
    {
        /// <summary>
        /// Returns the definition only. The column lists in the declarations, cursor, comparison
        /// and UPDATE must stay aligned with one another and with the table, or values will be
        /// shifted or lost.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The SQL's settings start at values that switch the headquarters rule off:
            // @runCzyCentrala and @runCzyWysylkaDwukierunkowa are 1, and @runDataAktywnosci is
            // NULL. A SELECT that matches no row leaves its variables untouched. So if no
            // STA_Stanowiska row has STA_NazwaKomputera equal to HOST_NAME(), or
            // TAM_TabeleMetadane has no KNT_KontrahenciNotatki row, those defaults stand and the
            // rule cannot block. Service callers never run either SELECT and keep the same
            // defaults. When several stations share one host name, ORDER BY
            // STA_DataOstatniejAktywnosci desc picks the most recently active one.
            DBStoredObject dso = new DBStoredObject();

            // _Name repeats the trigger name given after CREATE TRIGGER in the SQL. The
            // headquarters rule blocks an edit only when all six of its conditions hold. Example:
            // the sales point has VSSP_CzyCentrala = 0, the table metadata has two-way sending 0,
            // non-deletable 0 and sending 1, and the last activity was yesterday. Yesterday is
            // earlier than GETDATE() plus 11 months, so a note whose KNT_Tresc differs from the
            // stored text raises the 'tylko w centrali' error. @runCzyBylaZmianaIstotnychPol is
            // never reset inside the loop, so after one changed row every later row of the same
            // statement counts as changed.
            dso._Name = "AutoTrigger_KNT_KontrahenciNotatki_Update";
            // TR marks the object as a trigger. In the SQL, IF UPDATE(column) is true whenever the
            // column is named in the SET list, even when the new value equals the old one, so an
            // ordinary caller's SET KNT_ID = KNT_ID is still rejected. The old values are read
            // from KNT_KontrahenciNotatki itself. Because this is an INSTEAD OF trigger, the table
            // still holds the pre-update row at that point, since the row is written only later in
            // the same iteration.
            dso._Typ = DBStoredObjectTypes.TR;
            // Inside the SQL, KNT_Tresc is nvarchar(1000), and the <> comparison on it decides
            // whether a note edit counts as a change. Every validated column is checked for NULL
            // before the comparison, so only KNT_ID can make a comparison unknown, and
            // UPDATE(KNT_ID) has already been rejected. The KON_Kontrahenci link is verified only
            // when KNT_KONID is in the SET list. Any failure rolls back the entire statement,
            // including rows written earlier in the loop.
            dso._Text = @"
CREATE TRIGGER AutoTrigger_KNT_KontrahenciNotatki_Update
ON KNT_KontrahenciNotatki
INSTEAD OF UPDATE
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
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (KNT_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kontrahent do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_CzyUkryta IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ukryta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_CzyPodczasOtwarcia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pokaż podczas otwarcia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_CzyPodczasZamkniecia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pokaż podczas zamknięcia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_CzyJednorazowo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Jednorazowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_Tresc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Notatka do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_CzyWysylac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wysyłać w synchronizacji w sieci lokali do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KNT_ID FROM INSERTED i WHERE i.KNT_CzyHotelowa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Hotelowa<H>Czy możliwa do wykorzystania w hotelu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KNT_KONID)
    BEGIN
        IF EXISTS(SELECT i.KNT_KONID FROM INSERTED i 
            WHERE KNT_KONID IS NOT NULL AND KNT_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'KNT_KontrahenciNotatki' 

END 

DECLARE 
    @KNT_ID int, 
    @KNT_KONID int, 
    @KNT_CzyUkryta bit, 
    @KNT_CzyPodczasOtwarcia bit, 
    @KNT_CzyPodczasZamkniecia bit, 
    @KNT_CzyJednorazowo bit, 
    @KNT_Tresc nvarchar(1000), 
    @KNT_CzyWysylac bit, 
    @KNT_CzyHotelowa bit 

DECLARE 
    @KNT_ID_old int, 
    @KNT_KONID_old int, 
    @KNT_CzyUkryta_old bit, 
    @KNT_CzyPodczasOtwarcia_old bit, 
    @KNT_CzyPodczasZamkniecia_old bit, 
    @KNT_CzyJednorazowo_old bit, 
    @KNT_Tresc_old nvarchar(1000), 
    @KNT_CzyWysylac_old bit, 
    @KNT_CzyHotelowa_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KNT_ID, 
    KNT_KONID, 
    KNT_CzyUkryta, 
    KNT_CzyPodczasOtwarcia, 
    KNT_CzyPodczasZamkniecia, 
    KNT_CzyJednorazowo, 
    KNT_Tresc, 
    KNT_CzyWysylac, 
    KNT_CzyHotelowa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KNT_ID, 
       @KNT_KONID, 
       @KNT_CzyUkryta, 
       @KNT_CzyPodczasOtwarcia, 
       @KNT_CzyPodczasZamkniecia, 
       @KNT_CzyJednorazowo, 
       @KNT_Tresc, 
       @KNT_CzyWysylac, 
       @KNT_CzyHotelowa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KNT_ID_old = KNT_ID , 
            @KNT_KONID_old = KNT_KONID , 
            @KNT_CzyUkryta_old = KNT_CzyUkryta , 
            @KNT_CzyPodczasOtwarcia_old = KNT_CzyPodczasOtwarcia , 
            @KNT_CzyPodczasZamkniecia_old = KNT_CzyPodczasZamkniecia , 
            @KNT_CzyJednorazowo_old = KNT_CzyJednorazowo , 
            @KNT_Tresc_old = KNT_Tresc , 
            @KNT_CzyWysylac_old = KNT_CzyWysylac , 
            @KNT_CzyHotelowa_old = KNT_CzyHotelowa  
        FROM KNT_KontrahenciNotatki
        WHERE KNT_ID = @KNT_ID

        if (
            @KNT_ID <> @KNT_ID_old or 
            @KNT_KONID <> @KNT_KONID_old or 
            @KNT_CzyUkryta <> @KNT_CzyUkryta_old or 
            @KNT_CzyPodczasOtwarcia <> @KNT_CzyPodczasOtwarcia_old or 
            @KNT_CzyPodczasZamkniecia <> @KNT_CzyPodczasZamkniecia_old or 
            @KNT_CzyJednorazowo <> @KNT_CzyJednorazowo_old or 
            @KNT_Tresc <> @KNT_Tresc_old or 
            @KNT_CzyWysylac <> @KNT_CzyWysylac_old or 
            @KNT_CzyHotelowa <> @KNT_CzyHotelowa_old 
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
    UPDATE KNT_KontrahenciNotatki with (ROWLOCK) SET 
       KNT_ID = @KNT_ID, 
       KNT_KONID = @KNT_KONID, 
       KNT_CzyUkryta = @KNT_CzyUkryta, 
       KNT_CzyPodczasOtwarcia = @KNT_CzyPodczasOtwarcia, 
       KNT_CzyPodczasZamkniecia = @KNT_CzyPodczasZamkniecia, 
       KNT_CzyJednorazowo = @KNT_CzyJednorazowo, 
       KNT_Tresc = @KNT_Tresc, 
       KNT_CzyWysylac = @KNT_CzyWysylac, 
       KNT_CzyHotelowa = @KNT_CzyHotelowa 
    WHERE KNT_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KNT_ID FROM DELETED) ELSE @KNT_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KNT_KontrahenciNotatki'

END
";

            // The cursor stops when @@FETCH_STATUS is non-zero. So an UPDATE that matched no rows
            // and passed the checks still fires the trigger, skips the loop and still calls
            // spTZM_ZapiszZmiane. The final UPDATE's WHERE uses the DELETED key when exactly one
            // row was updated, and the fetched KNT_ID otherwise. Ordinary callers cannot change
            // KNT_ID, so for them both values are the same. A service caller changing the key of a
            // single row still reaches the stored row through DELETED. Service callers skip the
            // comparison and the rule, but their rows are still written.
            return dso;
        }
    }
}
