/*
 * Builds the definition of a SQL Server trigger that takes the place of every UPDATE on
 * PRP_PromocjePunktowe, packaged as a DBStoredObject with a name, type TR and script text. The
 * trigger first checks the whole INSERTED set and reads workstation and table metadata. It then
 * walks INSERTED one row at a time with a cursor: it compares each new row with the stored one,
 * enforces the head-office rule, writes the row and logs it. After the loop it calls
 * spTZM_ZapiszZmiane once for the table. Any failed check raises a severity 16 error and rolls
 * back the transaction.
 */
using System.Data.SqlClient;

namespace LorroVia
{
    /// <summary>
    /// Holds the INSTEAD OF UPDATE trigger for PRP_PromocjePunktowe. The trigger writes each
    /// changed row itself, so an update reaches the table only through the UPDATE inside the cursor
    /// loop.
    /// </summary>
    public class AutoTrigger_PRP_PromocjePunktowe_Update
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call with only the name, type and CREATE TRIGGER
        /// script set; nothing is run against the database here.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Set-wide checks run before any row is written, so one bad row in a multi-row UPDATE
            // rolls back the whole statement. The NULL checks on Skrot, Nazwa, DataOd and DataDo
            // run whether or not those columns are in the SET list. The empty-length and
            // uniqueness checks run only when UPDATE(column) is true. Uniqueness compares INSERTED
            // with the stored rows, which still hold their pre-update values at that point because
            // this is an INSTEAD OF trigger. A NULL PRP_ARTID or PRP_KATID is allowed; only a
            // non-NULL value missing from ART_Artykuly or KAT_Kategorie is rejected.
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            // The name must match the name in the CREATE TRIGGER text below.
            o._Name = "AutoTrigger_PRP_PromocjePunktowe_Update";
            // The workstation row is the most recently active STA_Stanowiska entry for
            // HOST_NAME(). If none matches, @runCzyCentrala keeps its default 1. If
            // TAM_TabeleMetadane has no row for the table, @runCzyWysylkaDwukierunkowa keeps its
            // default 1. Either default alone keeps the head-office rule from firing. That rule
            // rejects a row only when all of these hold: not head office, one-way sending, a
            // deletable table, WysylacDane = 1, a significant field changed, and an activity date
            // earlier than GETDATE() plus 11 months. For nullable columns the comparison adds
            // explicit NULL tests because <> with NULL yields unknown. For example, ARTID changing
            // from 5 to NULL fails 5 <> NULL, but matches (@new is null and @old is not null), so
            // it counts as a change.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Connections whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip
            // all checks, the head-office rule and logging. Only the row writes and
            // spTZM_ZapiszZmiane run for them.
            o._Text = @"
CREATE TRIGGER AutoTrigger_PRP_PromocjePunktowe_Update
ON PRP_PromocjePunktowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRP_PromocjePunktowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRP_PromocjePunktowe'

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
    IF UPDATE (PRP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRP_ID FROM INSERTED i WHERE i.PRP_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRP_Skrot)
    BEGIN
        IF EXISTS (SELECT i.PRP_ID from inserted i where len(i.PRP_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PRP_ID FROM INSERTED i, PRP_PromocjePunktowe x WHERE i.PRP_Skrot = x.PRP_Skrot and i.PRP_ID <> x.PRP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PRP_ID FROM INSERTED i WHERE i.PRP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PRP_ID FROM INSERTED i WHERE LEN(i.PRP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PRP_ID FROM INSERTED i, PRP_PromocjePunktowe x WHERE i.PRP_Nazwa = x.PRP_Nazwa and i.PRP_ID <> x.PRP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PRP_ID FROM INSERTED i WHERE i.PRP_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obowiązuje od dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRP_ID FROM INSERTED i WHERE i.PRP_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obowiązuje do dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRP_ARTID)
    BEGIN
        IF EXISTS(SELECT i.PRP_ARTID FROM INSERTED i 
            WHERE PRP_ARTID IS NOT NULL AND PRP_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRP_KATID)
    BEGIN
        IF EXISTS(SELECT i.PRP_KATID FROM INSERTED i 
            WHERE PRP_KATID IS NOT NULL AND PRP_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'PRP_PromocjePunktowe' 

END 

DECLARE 
    @PRP_ID int, 
    @PRP_Skrot nvarchar(20), 
    @PRP_Nazwa nvarchar(50), 
    @PRP_DataOd smalldatetime, 
    @PRP_DataDo smalldatetime, 
    @PRP_ARTID int, 
    @PRP_KATID int, 
    @PRP_Kwota decimal(9, 2), 
    @PRP_PrzelicznikWartosci decimal(9, 4), 
    @PRP_StalaIloscPunktow decimal(9, 3) 

DECLARE 
    @PRP_ID_old int, 
    @PRP_Skrot_old nvarchar(20), 
    @PRP_Nazwa_old nvarchar(50), 
    @PRP_DataOd_old smalldatetime, 
    @PRP_DataDo_old smalldatetime, 
    @PRP_ARTID_old int, 
    @PRP_KATID_old int, 
    @PRP_Kwota_old decimal(9, 2), 
    @PRP_PrzelicznikWartosci_old decimal(9, 4), 
    @PRP_StalaIloscPunktow_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRP_ID, 
    PRP_Skrot, 
    PRP_Nazwa, 
    PRP_DataOd, 
    PRP_DataDo, 
    PRP_ARTID, 
    PRP_KATID, 
    PRP_Kwota, 
    PRP_PrzelicznikWartosci, 
    PRP_StalaIloscPunktow FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRP_ID, 
       @PRP_Skrot, 
       @PRP_Nazwa, 
       @PRP_DataOd, 
       @PRP_DataDo, 
       @PRP_ARTID, 
       @PRP_KATID, 
       @PRP_Kwota, 
       @PRP_PrzelicznikWartosci, 
       @PRP_StalaIloscPunktow 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRP_ID_old = PRP_ID , 
            @PRP_Skrot_old = PRP_Skrot , 
            @PRP_Nazwa_old = PRP_Nazwa , 
            @PRP_DataOd_old = PRP_DataOd , 
            @PRP_DataDo_old = PRP_DataDo , 
            @PRP_ARTID_old = PRP_ARTID , 
            @PRP_KATID_old = PRP_KATID , 
            @PRP_Kwota_old = PRP_Kwota , 
            @PRP_PrzelicznikWartosci_old = PRP_PrzelicznikWartosci , 
            @PRP_StalaIloscPunktow_old = PRP_StalaIloscPunktow  
        FROM PRP_PromocjePunktowe
        WHERE PRP_ID = @PRP_ID

        if (
            @PRP_ID <> @PRP_ID_old or 
            @PRP_Skrot <> @PRP_Skrot_old or 
            @PRP_Nazwa <> @PRP_Nazwa_old or 
            @PRP_DataOd <> @PRP_DataOd_old or 
            @PRP_DataDo <> @PRP_DataDo_old or 
            (@PRP_ARTID <> @PRP_ARTID_old or (@PRP_ARTID is null and @PRP_ARTID_old is not null) or (@PRP_ARTID is not null and @PRP_ARTID_old is null)) or 
            (@PRP_KATID <> @PRP_KATID_old or (@PRP_KATID is null and @PRP_KATID_old is not null) or (@PRP_KATID is not null and @PRP_KATID_old is null)) or 
            (@PRP_Kwota <> @PRP_Kwota_old or (@PRP_Kwota is null and @PRP_Kwota_old is not null) or (@PRP_Kwota is not null and @PRP_Kwota_old is null)) or 
            (@PRP_PrzelicznikWartosci <> @PRP_PrzelicznikWartosci_old or (@PRP_PrzelicznikWartosci is null and @PRP_PrzelicznikWartosci_old is not null) or (@PRP_PrzelicznikWartosci is not null and @PRP_PrzelicznikWartosci_old is null)) or 
            (@PRP_StalaIloscPunktow <> @PRP_StalaIloscPunktow_old or (@PRP_StalaIloscPunktow is null and @PRP_StalaIloscPunktow_old is not null) or (@PRP_StalaIloscPunktow is not null and @PRP_StalaIloscPunktow_old is null)) 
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
    UPDATE PRP_PromocjePunktowe with (ROWLOCK) SET 
       PRP_ID = @PRP_ID, 
       PRP_Skrot = @PRP_Skrot, 
       PRP_Nazwa = @PRP_Nazwa, 
       PRP_DataOd = @PRP_DataOd, 
       PRP_DataDo = @PRP_DataDo, 
       PRP_ARTID = @PRP_ARTID, 
       PRP_KATID = @PRP_KATID, 
       PRP_Kwota = @PRP_Kwota, 
       PRP_PrzelicznikWartosci = @PRP_PrzelicznikWartosci, 
       PRP_StalaIloscPunktow = @PRP_StalaIloscPunktow 
    WHERE PRP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRP_ID FROM DELETED) ELSE @PRP_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PRP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PRP_ID,
            @LOG_Tabela = 'PRP_PromocjePunktowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRP_PromocjePunktowe'

END
";
            // In the per-row UPDATE, when DELETED holds exactly one row the WHERE targets that
            // row's PRP_ID. This lets a single-row key change, which only the three service
            // applications can make because they skip the key check, rewrite the old row under its
            // new key. With several rows the write matches on the new PRP_ID. Logging through
            // spLOG_ZapiszAuto uses the operator and workstation found earlier, with LOTID and
            // LOPID fixed at 1. If INSERTED is empty, the first FETCH fails and the loop ends at
            // once, yet spTZM_ZapiszZmiane still runs, and it runs for every caller, including the
            // service applications.
            return o;
        }
    }
}
