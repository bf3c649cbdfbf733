/*
 * Builds the stored-object description whose text is an INSTEAD OF UPDATE trigger for
 * PRL_PromocjeLinijki. For checked connections the script first tests INSERTED as a whole: key
 * change, then the three required columns, then links to PRN, KAT, ART and CTL rows. It then reads
 * the workstation and table-metadata flags once. A cursor walks INSERTED and writes each row with
 * its own UPDATE. For checked connections it also compares each row with the stored one to apply
 * the headquarters rule. Unlike the PRG_PromocjeGrupy trigger, no per-row log entry is written,
 * and only spTZM_ZapiszZmiane runs at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Defines the INSTEAD OF UPDATE trigger on PRL_PromocjeLinijki. Because it replaces the
    /// update, rows reach the table only through this trigger's own per-row UPDATE, so any rejected
    /// check means no row changes.
    /// </summary>
    public class AutoTrigger_PRL_PromocjeLinijki_Update
    {
        /// <summary>
        /// Returns only the trigger definition as text. Nothing is created in the database here,
        /// and the caller decides when to run the CREATE TRIGGER script.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the script, each link test runs only when UPDATE() names that column, which holds
            // whenever the column is in the SET list, even if its value is unchanged. A NULL link
            // passes, because the test uses NOT IN against the target table only for non-NULL IDs.
            // For example, setting PRL_KATID to an ID with no KAT_Kategorie row rejects the
            // statement, while setting it to NULL is accepted. PRL_PRNID cannot be NULL by the
            // time its link test runs, because its NULL test comes earlier and always runs.
            DBStoredObject obj = new DBStoredObject();
            // In the script, PRL_PRNID, PRL_SposobDzialania and PRL_Wartosc are compared with
            // plain <>, which is enough for checked connections because their NULL tests already
            // ran. The nullable columns KATID, ARTID, Zawartosc and CTLID add explicit IS NULL
            // tests, because <> against NULL is never true. For example, PRL_KATID going from 5 to
            // NULL fails the <> test but matches the second clause, so it counts as a change. The
            // old values come from the stored row with the same PRL_ID, which is stable because
            // key changes were refused.
            obj._Name = "AutoTrigger_PRL_PromocjeLinijki_Update";
            // In the script, the workstation row is the most recently active STA_Stanowiska entry
            // for HOST_NAME(), and the metadata row is looked up by table name. When either row is
            // missing, its defaults stay, so the headquarters rule cannot fire. Each cursor row is
            // written by its own UPDATE: if DELETED holds one row, the target is that row's
            // PRL_ID, otherwise it is the row's own key from INSERTED. For a single-row update of
            // ID 12, the WHERE becomes PRL_ID = 12.
            obj._Typ = DBStoredObjectTypes.TR;
            // Connections whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every
            // check and the headquarters rule, but their rows are still written and the change is
            // still recorded.
            obj._Text =
@"
CREATE TRIGGER AutoTrigger_PRL_PromocjeLinijki_Update
ON PRL_PromocjeLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRL_PromocjeLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRL_PromocjeLinijki'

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
    IF UPDATE (PRL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRL_ID FROM INSERTED i WHERE i.PRL_PRNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRL_ID FROM INSERTED i WHERE i.PRL_SposobDzialania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRL_ID FROM INSERTED i WHERE i.PRL_Wartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRL_PRNID)
    BEGIN
        IF EXISTS(SELECT i.PRL_PRNID FROM INSERTED i 
            WHERE PRL_PRNID IS NOT NULL AND PRL_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRL_KATID)
    BEGIN
        IF EXISTS(SELECT i.PRL_KATID FROM INSERTED i 
            WHERE PRL_KATID IS NOT NULL AND PRL_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRL_ARTID)
    BEGIN
        IF EXISTS(SELECT i.PRL_ARTID FROM INSERTED i 
            WHERE PRL_ARTID IS NOT NULL AND PRL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRL_CTLID)
    BEGIN
        IF EXISTS(SELECT i.PRL_CTLID FROM INSERTED i 
            WHERE PRL_CTLID IS NOT NULL AND PRL_CTLID NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'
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
    WHERE TAM_TabelaNazwa = 'PRL_PromocjeLinijki' 

END 

DECLARE 
    @PRL_ID int, 
    @PRL_PRNID int, 
    @PRL_KATID int, 
    @PRL_ARTID int, 
    @PRL_SposobDzialania tinyint, 
    @PRL_Wartosc decimal(9, 2), 
    @PRL_Zawartosc decimal(9, 3), 
    @PRL_CTLID int 

DECLARE 
    @PRL_ID_old int, 
    @PRL_PRNID_old int, 
    @PRL_KATID_old int, 
    @PRL_ARTID_old int, 
    @PRL_SposobDzialania_old tinyint, 
    @PRL_Wartosc_old decimal(9, 2), 
    @PRL_Zawartosc_old decimal(9, 3), 
    @PRL_CTLID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRL_ID, 
    PRL_PRNID, 
    PRL_KATID, 
    PRL_ARTID, 
    PRL_SposobDzialania, 
    PRL_Wartosc, 
    PRL_Zawartosc, 
    PRL_CTLID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRL_ID, 
       @PRL_PRNID, 
       @PRL_KATID, 
       @PRL_ARTID, 
       @PRL_SposobDzialania, 
       @PRL_Wartosc, 
       @PRL_Zawartosc, 
       @PRL_CTLID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRL_ID_old = PRL_ID , 
            @PRL_PRNID_old = PRL_PRNID , 
            @PRL_KATID_old = PRL_KATID , 
            @PRL_ARTID_old = PRL_ARTID , 
            @PRL_SposobDzialania_old = PRL_SposobDzialania , 
            @PRL_Wartosc_old = PRL_Wartosc , 
            @PRL_Zawartosc_old = PRL_Zawartosc , 
            @PRL_CTLID_old = PRL_CTLID  
        FROM PRL_PromocjeLinijki
        WHERE PRL_ID = @PRL_ID

        if (
            @PRL_ID <> @PRL_ID_old or 
            @PRL_PRNID <> @PRL_PRNID_old or 
            (@PRL_KATID <> @PRL_KATID_old or (@PRL_KATID is null and @PRL_KATID_old is not null) or (@PRL_KATID is not null and @PRL_KATID_old is null)) or 
            (@PRL_ARTID <> @PRL_ARTID_old or (@PRL_ARTID is null and @PRL_ARTID_old is not null) or (@PRL_ARTID is not null and @PRL_ARTID_old is null)) or 
            @PRL_SposobDzialania <> @PRL_SposobDzialania_old or 
            @PRL_Wartosc <> @PRL_Wartosc_old or 
            (@PRL_Zawartosc <> @PRL_Zawartosc_old or (@PRL_Zawartosc is null and @PRL_Zawartosc_old is not null) or (@PRL_Zawartosc is not null and @PRL_Zawartosc_old is null)) or 
            (@PRL_CTLID <> @PRL_CTLID_old or (@PRL_CTLID is null and @PRL_CTLID_old is not null) or (@PRL_CTLID is not null and @PRL_CTLID_old is null)) 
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
    UPDATE PRL_PromocjeLinijki with (ROWLOCK) SET 
       PRL_ID = @PRL_ID, 
       PRL_PRNID = @PRL_PRNID, 
       PRL_KATID = @PRL_KATID, 
       PRL_ARTID = @PRL_ARTID, 
       PRL_SposobDzialania = @PRL_SposobDzialania, 
       PRL_Wartosc = @PRL_Wartosc, 
       PRL_Zawartosc = @PRL_Zawartosc, 
       PRL_CTLID = @PRL_CTLID 
    WHERE PRL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRL_ID FROM DELETED) ELSE @PRL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRL_PromocjeLinijki'

END
";
            // Any failed check raises severity 16 and rolls back the whole statement's
            // transaction, so a single bad row rejects every row in a multi-row update.
            return obj;
        }

    }


}
