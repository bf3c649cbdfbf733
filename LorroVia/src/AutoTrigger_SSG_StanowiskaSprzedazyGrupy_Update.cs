using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for SSG_StanowiskaSprzedazyGrupy. Checks and logging
    /// are skipped when APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, so those
    /// sessions write rows unchecked. Rows from other sessions are rejected with a rollback if they
    /// change SSG_ID, leave Nr, Skrot, Nazwa, LOKID or either flag NULL, give Nr below 1, an empty
    /// Skrot or Nazwa, a duplicate Nr or Skrot, or a LOKID missing from LOK_Lokale.
    /// </summary>
    public class AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Update 
    {

        /// <summary>
        /// Returns a new object on each call holding only the name, type and trigger text. Nothing
        /// runs against the database here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            StoredTrigger._Name = "AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Update";
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // The text is kept as T-SQL, so its own comment markers would end up inside the
            // trigger. The defaults treat the session as head office with two-way sending, so the
            // branch rule cannot fire unless a matching STA_Stanowiska row says otherwise. When no
            // row is found, the TOP 1 selects leave the defaults in place. The old row is read
            // before the cursor's own UPDATE, so the comparison sees the stored values. A change
            // to or from NULL also counts as a change. Once one row sets the change flag it stays
            // set for the rest of the batch. The branch rule applies only when the row came from a
            // branch, the table is one-way, deletable and sent, and something changed. The
            // activity-date test against eleven months ahead holds for any past date, so it rarely
            // excludes a row. Rows are written one at a time, each followed by a log entry.
            // spTZM_ZapiszZmiane runs once per statement after the loop, even for internal
            // sessions.
            StoredTrigger._Text = @"
CREATE TRIGGER AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Update
ON SSG_StanowiskaSprzedazyGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSG_StanowiskaSprzedazyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSG_StanowiskaSprzedazyGrupy'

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
    IF UPDATE (SSG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSG_Nr)
    BEGIN
        IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSG_ID FROM INSERTED i, SSG_StanowiskaSprzedazyGrupy x WHERE i.SSG_Nr = x.SSG_Nr and i.SSG_ID <> x.SSG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SSG_ID from inserted i where len(i.SSG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSG_ID FROM INSERTED i, SSG_StanowiskaSprzedazyGrupy x WHERE i.SSG_Skrot = x.SSG_Skrot and i.SSG_ID <> x.SSG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE LEN(i.SSG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowana do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSG_ID FROM INSERTED i WHERE i.SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operacje automatyczne w hotelu przy otwarciu zmiany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSG_LOKID)
    BEGIN
        IF EXISTS(SELECT i.SSG_LOKID FROM INSERTED i 
            WHERE SSG_LOKID IS NOT NULL AND SSG_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'SSG_StanowiskaSprzedazyGrupy' 

END 

DECLARE 
    @SSG_ID smallint, 
    @SSG_Nr int, 
    @SSG_Skrot nchar(10), 
    @SSG_Nazwa nvarchar(50), 
    @SSG_LOKID int, 
    @SSG_CzyZablokowana bit, 
    @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany bit, 
    @SSG_Opis nvarchar(1000) 

DECLARE 
    @SSG_ID_old smallint, 
    @SSG_Nr_old int, 
    @SSG_Skrot_old nchar(10), 
    @SSG_Nazwa_old nvarchar(50), 
    @SSG_LOKID_old int, 
    @SSG_CzyZablokowana_old bit, 
    @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany_old bit, 
    @SSG_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SSG_ID, 
    SSG_Nr, 
    SSG_Skrot, 
    SSG_Nazwa, 
    SSG_LOKID, 
    SSG_CzyZablokowana, 
    SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany, 
    SSG_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SSG_ID, 
       @SSG_Nr, 
       @SSG_Skrot, 
       @SSG_Nazwa, 
       @SSG_LOKID, 
       @SSG_CzyZablokowana, 
       @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany, 
       @SSG_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SSG_ID_old = SSG_ID , 
            @SSG_Nr_old = SSG_Nr , 
            @SSG_Skrot_old = SSG_Skrot , 
            @SSG_Nazwa_old = SSG_Nazwa , 
            @SSG_LOKID_old = SSG_LOKID , 
            @SSG_CzyZablokowana_old = SSG_CzyZablokowana , 
            @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany_old = SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany , 
            @SSG_Opis_old = SSG_Opis  
        FROM SSG_StanowiskaSprzedazyGrupy
        WHERE SSG_ID = @SSG_ID

        if (
            @SSG_ID <> @SSG_ID_old or 
            @SSG_Nr <> @SSG_Nr_old or 
            @SSG_Skrot <> @SSG_Skrot_old or 
            @SSG_Nazwa <> @SSG_Nazwa_old or 
            @SSG_LOKID <> @SSG_LOKID_old or 
            @SSG_CzyZablokowana <> @SSG_CzyZablokowana_old or 
            @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany <> @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany_old or 
            (@SSG_Opis <> @SSG_Opis_old or (@SSG_Opis is null and @SSG_Opis_old is not null) or (@SSG_Opis is not null and @SSG_Opis_old is null)) 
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
    UPDATE SSG_StanowiskaSprzedazyGrupy with (ROWLOCK) SET 
       SSG_ID = @SSG_ID, 
       SSG_Nr = @SSG_Nr, 
       SSG_Skrot = @SSG_Skrot, 
       SSG_Nazwa = @SSG_Nazwa, 
       SSG_LOKID = @SSG_LOKID, 
       SSG_CzyZablokowana = @SSG_CzyZablokowana, 
       SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany = @SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany, 
       SSG_Opis = @SSG_Opis 
    WHERE SSG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SSG_ID FROM DELETED) ELSE @SSG_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SSG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SSG_ID,
            @LOG_Tabela = 'SSG_StanowiskaSprzedazyGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SSG_StanowiskaSprzedazyGrupy'

END
";
            #endregion -------------------------------------------   ------------------------------------------

            // The caller must run _Text to create the trigger. CREATE fails if a trigger with this
            // name already exists.
            return StoredTrigger;
        }
    }
}
