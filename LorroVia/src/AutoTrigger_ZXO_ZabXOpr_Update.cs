
/*
 * Builds a TortaDor.DBStoredObject whose text is the T-SQL for an INSTEAD OF UPDATE trigger on
 * ZXO_ZabXOpr. Inside the trigger, callers whose APP_NAME() is not one of three listed names go
 * through several checks in order: a key-change ban, NOT NULL checks on five columns, and
 * existence checks on three references. Their station flags and table-metadata flags are then
 * read. A cursor over INSERTED compares each row with the stored row, may refuse the statement for
 * a branch station, and writes the row back with its own UPDATE. Callers with the listed names
 * skip every check, but their rows are still written and the change is still recorded by
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the definition of the INSTEAD OF UPDATE trigger on ZXO_ZabXOpr. The trigger replaces
    /// the UPDATE itself, so each row is written back inside the trigger body.
    /// </summary>
    public class AutoTrigger_ZXO_ZabXOpr_Update
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call. Its name must match the name in the CREATE
        /// TRIGGER text, so change both together.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The returned object holds only the script. The trigger refuses a statement with
            // RAISERROR at severity 16, then ROLLBACK TRAN and RETURN. Because the rollback covers
            // the whole transaction, rows that earlier cursor passes already wrote back are undone
            // too. The three reference checks run only when UPDATE(column) is true, meaning the
            // column is named in the SET list. The NOT NULL checks scan every INSERTED row
            // regardless of the SET list. A NULL ZXO_PKWID passes both kinds of check, because the
            // reference check skips NULL values.
            DBStoredObject obj = new DBStoredObject();
            // In the script below, @runCzyCentrala keeps its default of 1 if no STA_Stanowiska row
            // matches HOST_NAME(). @runCzyWysylkaDwukierunkowa keeps its default of 1 if
            // TAM_TabeleMetadane has no row for ZXO_ZabXOpr. Either way, the branch-station
            // refusal cannot fire. When several stations match, TOP 1 with ORDER BY
            // STA_DataOstatniejAktywnosci DESC picks the most recently active one, and a NULL
            // activity date is replaced by GETDATE(). The last condition, @runDataAktywnosci <
            // DATEADD(month, 11, GETDATE()), holds for any date up to now; for example, yesterday
            // is earlier than today plus eleven months.
            obj._Name = "AutoTrigger_ZXO_ZabXOpr_Update";
            // Marking the object as a Trigger decides how it is handled as a stored object. The
            // _Text below must stay a single CREATE TRIGGER batch.
            obj._Typ = DBStoredObjectTypes.TR;
            // For each cursor row, the stored row with the same ZXO_ID is read into the _old
            // variables and compared. Of the compared columns, only ZXO_PKWID escapes the NOT NULL
            // checks. Plain <> gives unknown when either side is NULL, so a change from 4 to NULL
            // would not count; the explicit IS NULL cases cover that. Once
            // @runCzyBylaZmianaIstotnychPol becomes 1 it is never reset, so every later row in the
            // same statement is judged as changed. The write-back matches on the single DELETED ID
            // when exactly one row was updated, otherwise on the row's own ZXO_ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZXO_ZabXOpr_Update
ON ZXO_ZabXOpr
INSTEAD OF UPDATE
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
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (ZXO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_ZABID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zabieg do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_MaksymalnaIloscDziennie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Maksymalna ilość dziennie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_CzasOdpoczynkuMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czas odpoczynku do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXO_ID FROM INSERTED i WHERE i.ZXO_CzySprzatanie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy sprzątanie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXO_ZABID)
    BEGIN
        IF EXISTS(SELECT i.ZXO_ZABID FROM INSERTED i 
            WHERE ZXO_ZABID IS NOT NULL AND ZXO_ZABID NOT IN (SELECT ZAB_ID FROM ZAB_Zabiegi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAB_Zabiegi.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXO_OPRID)
    BEGIN
        IF EXISTS(SELECT i.ZXO_OPRID FROM INSERTED i 
            WHERE ZXO_OPRID IS NOT NULL AND ZXO_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXO_PKWID)
    BEGIN
        IF EXISTS(SELECT i.ZXO_PKWID FROM INSERTED i 
            WHERE ZXO_PKWID IS NOT NULL AND ZXO_PKWID NOT IN (SELECT PKW_ID FROM PKW_PoziomKwalifikacji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PKW_PoziomKwalifikacji.'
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
    WHERE TAM_TabelaNazwa = 'ZXO_ZabXOpr' 

END 

DECLARE 
    @ZXO_ID int, 
    @ZXO_ZABID int, 
    @ZXO_OPRID int, 
    @ZXO_MaksymalnaIloscDziennie int, 
    @ZXO_PKWID int, 
    @ZXO_CzasOdpoczynkuMinut smallint, 
    @ZXO_CzySprzatanie bit 

DECLARE 
    @ZXO_ID_old int, 
    @ZXO_ZABID_old int, 
    @ZXO_OPRID_old int, 
    @ZXO_MaksymalnaIloscDziennie_old int, 
    @ZXO_PKWID_old int, 
    @ZXO_CzasOdpoczynkuMinut_old smallint, 
    @ZXO_CzySprzatanie_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXO_ID, 
    ZXO_ZABID, 
    ZXO_OPRID, 
    ZXO_MaksymalnaIloscDziennie, 
    ZXO_PKWID, 
    ZXO_CzasOdpoczynkuMinut, 
    ZXO_CzySprzatanie FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXO_ID, 
       @ZXO_ZABID, 
       @ZXO_OPRID, 
       @ZXO_MaksymalnaIloscDziennie, 
       @ZXO_PKWID, 
       @ZXO_CzasOdpoczynkuMinut, 
       @ZXO_CzySprzatanie 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXO_ID_old = ZXO_ID , 
            @ZXO_ZABID_old = ZXO_ZABID , 
            @ZXO_OPRID_old = ZXO_OPRID , 
            @ZXO_MaksymalnaIloscDziennie_old = ZXO_MaksymalnaIloscDziennie , 
            @ZXO_PKWID_old = ZXO_PKWID , 
            @ZXO_CzasOdpoczynkuMinut_old = ZXO_CzasOdpoczynkuMinut , 
            @ZXO_CzySprzatanie_old = ZXO_CzySprzatanie  
        FROM ZXO_ZabXOpr
        WHERE ZXO_ID = @ZXO_ID

        if (
            @ZXO_ID <> @ZXO_ID_old or 
            @ZXO_ZABID <> @ZXO_ZABID_old or 
            @ZXO_OPRID <> @ZXO_OPRID_old or 
            @ZXO_MaksymalnaIloscDziennie <> @ZXO_MaksymalnaIloscDziennie_old or 
            (@ZXO_PKWID <> @ZXO_PKWID_old or (@ZXO_PKWID is null and @ZXO_PKWID_old is not null) or (@ZXO_PKWID is not null and @ZXO_PKWID_old is null)) or 
            @ZXO_CzasOdpoczynkuMinut <> @ZXO_CzasOdpoczynkuMinut_old or 
            @ZXO_CzySprzatanie <> @ZXO_CzySprzatanie_old 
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
    UPDATE ZXO_ZabXOpr with (ROWLOCK) SET 
       ZXO_ID = @ZXO_ID, 
       ZXO_ZABID = @ZXO_ZABID, 
       ZXO_OPRID = @ZXO_OPRID, 
       ZXO_MaksymalnaIloscDziennie = @ZXO_MaksymalnaIloscDziennie, 
       ZXO_PKWID = @ZXO_PKWID, 
       ZXO_CzasOdpoczynkuMinut = @ZXO_CzasOdpoczynkuMinut, 
       ZXO_CzySprzatanie = @ZXO_CzySprzatanie 
    WHERE ZXO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXO_ID FROM DELETED) ELSE @ZXO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXO_ZabXOpr'

END
";
            // The caller receives the object unexecuted; creating the trigger in the database is
            // left to whoever uses it.
            return obj;
        }

    }
}
