/*
 * Produces the SQL text of a trigger that takes over every update on
 * KPW_KontrahenciPrzedzialyWiekowe, and returns it in a DBStoredObject named after the trigger and
 * typed TR. Inside the text, connections other than the three service app names first pass column
 * checks over the whole INSERTED set. The workstation is then looked up by HOST_NAME(), and the
 * table's sending flags by its metadata row. A cursor walks INSERTED, compares each row with the
 * stored one, may refuse the statement for a station that is not head office, writes the row and
 * logs it. After the loop, spTZM_ZapiszZmiane records one change for the table, for service
 * connections as well and even when no rows were updated.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Klasa do obslugi obiektu DBStoredObject
    /// </summary>
    public class AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for KPW_KontrahenciPrzedzialyWiekowe. The trigger
        /// applies each changed row itself, one at a time, matching rows by KPW_ID. For that reason
        /// any change to KPW_ID is refused outright; otherwise the lookup by key would miss the
        /// row.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The object starts empty, and the three assignments below fill every field this
            // method sets; nothing runs against the database here. Every refusal in the trigger
            // text ends with ROLLBACK TRAN, so the whole transaction is undone. For example, a
            // refusal on the third fetched row also undoes the first two rows the loop has already
            // written, and the caller's transaction ends with it.
            var dbObj = new TortaDor.DBStoredObject();
            // The name repeats the one after CREATE TRIGGER in the text, so the two must change
            // together. In the text, each row's UPDATE targets DELETED's key when the statement
            // touched exactly one row, and the fetched key otherwise. Example: a service
            // connection skips the key check and updates row 3 alone to KPW_ID 5. The CASE takes 3
            // from DELETED, so row 3 becomes 5. If the same change is made inside a two-row
            // statement, the UPDATE looks for a row with KPW_ID 5 instead.
            dbObj._Name = "AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Update";
            // TR marks the definition as a trigger. The defaults at the top of the text decide
            // what happens when a lookup finds nothing. With no STA_Stanowiska row for
            // HOST_NAME(), @runCzyCentrala stays 1, so the head-office check never fires and the
            // audit log gets NULL operator and station IDs. With no metadata row, two-way sending
            // stays 1, with the same effect on the check. Example: take a station with
            // VSSP_CzyCentrala 0, metadata with two-way 0, non-deletable 0 and send 1, and an
            // activity date (now when NULL) earlier than eleven months from now. An update that
            // changes Nazwa is refused there. An update where every field equals the stored row,
            // and no earlier row changed, is written.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The uniqueness checks on Nr and Nazwa exclude the row's own ID, so saving a row
            // unchanged still passes. They run only when UPDATE() reports that the column was in
            // the SET list. The head-office check sits inside the loop because it depends on
            // whether a compared field really changed. A change to or from NULL also counts as a
            // change. Once one row counts as changed, the flag stays at 1 for every later row in
            // the same statement. Service connections skip both the checks and the audit log, but
            // still have their rows written. If Nazwa is NULL the log text becomes NULL.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Update
ON KPW_KontrahenciPrzedzialyWiekowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KPW_KontrahenciPrzedzialyWiekowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KPW_KontrahenciPrzedzialyWiekowe'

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
    IF UPDATE (KPW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer przedziału (kolejność) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KPW_Nr)
    BEGIN
        IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KPW_ID FROM INSERTED i, KPW_KontrahenciPrzedzialyWiekowe x WHERE i.KPW_Nr = x.KPW_Nr and i.KPW_ID <> x.KPW_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa przedziału wiekowego do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KPW_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE LEN(i.KPW_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KPW_ID FROM INSERTED i, KPW_KontrahenciPrzedzialyWiekowe x WHERE i.KPW_Nazwa = x.KPW_Nazwa and i.KPW_ID <> x.KPW_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy domyślny? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_OdLat IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Od lat do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_DoLat IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Do lat do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_CzyDorosly IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy przedział wiekowy dorosłych? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_CzyEmeryt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy przedział wiekowy emerytów? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany? do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'KPW_KontrahenciPrzedzialyWiekowe' 

END 

DECLARE 
    @KPW_ID tinyint, 
    @KPW_Nr tinyint, 
    @KPW_Nazwa nvarchar(50), 
    @KPW_CzyDomyslny bit, 
    @KPW_OdLat tinyint, 
    @KPW_DoLat tinyint, 
    @KPW_CzyDorosly bit, 
    @KPW_CzyEmeryt bit, 
    @KPW_CzyZablokowany bit, 
    @KPW_KONSkrot nvarchar(20) 

DECLARE 
    @KPW_ID_old tinyint, 
    @KPW_Nr_old tinyint, 
    @KPW_Nazwa_old nvarchar(50), 
    @KPW_CzyDomyslny_old bit, 
    @KPW_OdLat_old tinyint, 
    @KPW_DoLat_old tinyint, 
    @KPW_CzyDorosly_old bit, 
    @KPW_CzyEmeryt_old bit, 
    @KPW_CzyZablokowany_old bit, 
    @KPW_KONSkrot_old nvarchar(20) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KPW_ID, 
    KPW_Nr, 
    KPW_Nazwa, 
    KPW_CzyDomyslny, 
    KPW_OdLat, 
    KPW_DoLat, 
    KPW_CzyDorosly, 
    KPW_CzyEmeryt, 
    KPW_CzyZablokowany, 
    KPW_KONSkrot FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KPW_ID, 
       @KPW_Nr, 
       @KPW_Nazwa, 
       @KPW_CzyDomyslny, 
       @KPW_OdLat, 
       @KPW_DoLat, 
       @KPW_CzyDorosly, 
       @KPW_CzyEmeryt, 
       @KPW_CzyZablokowany, 
       @KPW_KONSkrot 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KPW_ID_old = KPW_ID , 
            @KPW_Nr_old = KPW_Nr , 
            @KPW_Nazwa_old = KPW_Nazwa , 
            @KPW_CzyDomyslny_old = KPW_CzyDomyslny , 
            @KPW_OdLat_old = KPW_OdLat , 
            @KPW_DoLat_old = KPW_DoLat , 
            @KPW_CzyDorosly_old = KPW_CzyDorosly , 
            @KPW_CzyEmeryt_old = KPW_CzyEmeryt , 
            @KPW_CzyZablokowany_old = KPW_CzyZablokowany , 
            @KPW_KONSkrot_old = KPW_KONSkrot  
        FROM KPW_KontrahenciPrzedzialyWiekowe
        WHERE KPW_ID = @KPW_ID

        if (
            @KPW_ID <> @KPW_ID_old or 
            @KPW_Nr <> @KPW_Nr_old or 
            @KPW_Nazwa <> @KPW_Nazwa_old or 
            @KPW_CzyDomyslny <> @KPW_CzyDomyslny_old or 
            @KPW_OdLat <> @KPW_OdLat_old or 
            @KPW_DoLat <> @KPW_DoLat_old or 
            @KPW_CzyDorosly <> @KPW_CzyDorosly_old or 
            @KPW_CzyEmeryt <> @KPW_CzyEmeryt_old or 
            @KPW_CzyZablokowany <> @KPW_CzyZablokowany_old or 
            (@KPW_KONSkrot <> @KPW_KONSkrot_old or (@KPW_KONSkrot is null and @KPW_KONSkrot_old is not null) or (@KPW_KONSkrot is not null and @KPW_KONSkrot_old is null)) 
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
    UPDATE KPW_KontrahenciPrzedzialyWiekowe with (ROWLOCK) SET 
       KPW_ID = @KPW_ID, 
       KPW_Nr = @KPW_Nr, 
       KPW_Nazwa = @KPW_Nazwa, 
       KPW_CzyDomyslny = @KPW_CzyDomyslny, 
       KPW_OdLat = @KPW_OdLat, 
       KPW_DoLat = @KPW_DoLat, 
       KPW_CzyDorosly = @KPW_CzyDorosly, 
       KPW_CzyEmeryt = @KPW_CzyEmeryt, 
       KPW_CzyZablokowany = @KPW_CzyZablokowany, 
       KPW_KONSkrot = @KPW_KONSkrot 
    WHERE KPW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KPW_ID FROM DELETED) ELSE @KPW_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KPW_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KPW_ID,
            @LOG_Tabela = 'KPW_KontrahenciPrzedzialyWiekowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KPW_KontrahenciPrzedzialyWiekowe'

END
";
            // Returns the definition; the caller is responsible for creating it in the database.
            return dbObj;
        }

    }
}
