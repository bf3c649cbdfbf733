/*
 * Produces the T-SQL of an INSTEAD OF UPDATE trigger on UPR_UrzadzeniaProgramowalne as a
 * TortaDor.DBStoredObject, without running it. The trigger works in three stages that share its
 * local variables. First come set-wide checks on INSERTED: key change, required columns, empty
 * name, and references to STA_Stanowiska, UPT_UrzadzeniaProgramowalneTypy and
 * AKT_ArtykulyKodyKreskoweTypy. Then it looks up the calling workstation and the table's
 * TAM_TabeleMetadane flags. Last, a cursor loop compares each row, possibly refuses it, then
 * writes and logs it. dbo.spTZM_ZapiszZmiane is called once after the loop. Any refusal raises
 * severity 16, rolls back the whole transaction and returns.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for UPR_UrzadzeniaProgramowalne. Because it replaces
    /// the update, rows change only through the per-row UPDATE inside the script.
    /// </summary>
    public class AutoTrigger_UPR_UrzadzeniaProgramowalne_Update
    {
        /// <summary>
        /// Returns a new stored object on each call. _Name is the same as the name in the CREATE
        /// TRIGGER text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the script's checks, IF UPDATE(col) looks at the SET list, not at values, so any
            // statement naming UPR_ID is refused, even SET UPR_ID = UPR_ID. Numer, Nazwa, STAID,
            // UPTID, Port, PoczatekKodu and DlugoscKodu must be non-null on every checked update,
            // whether or not they were set; Adres and AKTID may stay null. The empty-name and
            // reference checks run only for columns in the SET list, and a null AKTID passes its
            // reference check. LEN ignores trailing spaces, so a Nazwa of only spaces counts as
            // empty.
            var storedObject = new TortaDor.DBStoredObject();
            // The script's workstation lookup takes TOP 1 of the STA_Stanowiska rows whose
            // STA_NazwaKomputera equals HOST_NAME(), newest STA_DataOstatniejAktywnosci first; in
            // a descending sort, NULL dates come last, and a NULL date is replaced by the current
            // time. If no row matches, @runCzyCentrala keeps its default of 1, so the head-office
            // block cannot fire, and the operator and workstation IDs passed to spLOG_ZapiszAuto
            // stay NULL. Likewise, with no TAM_TabeleMetadane row for the table, two-way sending
            // stays 1 and the block is off. Both reads use NOLOCK, so they can see uncommitted
            // data.
            storedObject._Name = "AutoTrigger_UPR_UrzadzeniaProgramowalne_Update";
            // Per row, the script reads the stored version by UPR_ID and sets the change flag if
            // any column differs. Adres and AKTID get explicit null tests because <> yields
            // unknown when either side is NULL, which would hide a change to or from NULL. The row
            // is then refused when VSSP_CzyCentrala, TAM_CzyWysylkaDwukierunkowa and
            // TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, a change was seen, and the
            // activity date is earlier than eleven months from now; an activity date of today
            // meets that last test. The rollback also undoes rows written in earlier passes.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every
            // check, the head-office block and the log entry. Their rows are still written, and
            // spTZM_ZapiszZmiane still runs.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_UPR_UrzadzeniaProgramowalne_Update
ON UPR_UrzadzeniaProgramowalne
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UPR_UrzadzeniaProgramowalne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UPR_UrzadzeniaProgramowalne'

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
    IF UPDATE (UPR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_Numer IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer urządzenia w systemie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UPR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE LEN(i.UPR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko programowania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_UPTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_Port IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Port do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_PoczatekKodu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Początek kodu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UPR_ID FROM INSERTED i WHERE i.UPR_DlugoscKodu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Długość kodu kreskowego do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UPR_STAID)
    BEGIN
        IF EXISTS(SELECT i.UPR_STAID FROM INSERTED i 
            WHERE UPR_STAID IS NOT NULL AND UPR_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UPR_UPTID)
    BEGIN
        IF EXISTS(SELECT i.UPR_UPTID FROM INSERTED i 
            WHERE UPR_UPTID IS NOT NULL AND UPR_UPTID NOT IN (SELECT UPT_ID FROM UPT_UrzadzeniaProgramowalneTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UPT_UrzadzeniaProgramowalneTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UPR_AKTID)
    BEGIN
        IF EXISTS(SELECT i.UPR_AKTID FROM INSERTED i 
            WHERE UPR_AKTID IS NOT NULL AND UPR_AKTID NOT IN (SELECT AKT_ID FROM AKT_ArtykulyKodyKreskoweTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem AKT_ArtykulyKodyKreskoweTypy.'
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
    WHERE TAM_TabelaNazwa = 'UPR_UrzadzeniaProgramowalne' 

END 

DECLARE 
    @UPR_ID int, 
    @UPR_Numer int, 
    @UPR_Nazwa varchar(50), 
    @UPR_STAID int, 
    @UPR_UPTID smallint, 
    @UPR_Port int, 
    @UPR_Adres varchar(200), 
    @UPR_PoczatekKodu tinyint, 
    @UPR_DlugoscKodu tinyint, 
    @UPR_AKTID tinyint 

DECLARE 
    @UPR_ID_old int, 
    @UPR_Numer_old int, 
    @UPR_Nazwa_old varchar(50), 
    @UPR_STAID_old int, 
    @UPR_UPTID_old smallint, 
    @UPR_Port_old int, 
    @UPR_Adres_old varchar(200), 
    @UPR_PoczatekKodu_old tinyint, 
    @UPR_DlugoscKodu_old tinyint, 
    @UPR_AKTID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UPR_ID, 
    UPR_Numer, 
    UPR_Nazwa, 
    UPR_STAID, 
    UPR_UPTID, 
    UPR_Port, 
    UPR_Adres, 
    UPR_PoczatekKodu, 
    UPR_DlugoscKodu, 
    UPR_AKTID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UPR_ID, 
       @UPR_Numer, 
       @UPR_Nazwa, 
       @UPR_STAID, 
       @UPR_UPTID, 
       @UPR_Port, 
       @UPR_Adres, 
       @UPR_PoczatekKodu, 
       @UPR_DlugoscKodu, 
       @UPR_AKTID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UPR_ID_old = UPR_ID , 
            @UPR_Numer_old = UPR_Numer , 
            @UPR_Nazwa_old = UPR_Nazwa , 
            @UPR_STAID_old = UPR_STAID , 
            @UPR_UPTID_old = UPR_UPTID , 
            @UPR_Port_old = UPR_Port , 
            @UPR_Adres_old = UPR_Adres , 
            @UPR_PoczatekKodu_old = UPR_PoczatekKodu , 
            @UPR_DlugoscKodu_old = UPR_DlugoscKodu , 
            @UPR_AKTID_old = UPR_AKTID  
        FROM UPR_UrzadzeniaProgramowalne
        WHERE UPR_ID = @UPR_ID

        if (
            @UPR_ID <> @UPR_ID_old or 
            @UPR_Numer <> @UPR_Numer_old or 
            @UPR_Nazwa <> @UPR_Nazwa_old or 
            @UPR_STAID <> @UPR_STAID_old or 
            @UPR_UPTID <> @UPR_UPTID_old or 
            @UPR_Port <> @UPR_Port_old or 
            (@UPR_Adres <> @UPR_Adres_old or (@UPR_Adres is null and @UPR_Adres_old is not null) or (@UPR_Adres is not null and @UPR_Adres_old is null)) or 
            @UPR_PoczatekKodu <> @UPR_PoczatekKodu_old or 
            @UPR_DlugoscKodu <> @UPR_DlugoscKodu_old or 
            (@UPR_AKTID <> @UPR_AKTID_old or (@UPR_AKTID is null and @UPR_AKTID_old is not null) or (@UPR_AKTID is not null and @UPR_AKTID_old is null)) 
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
    UPDATE UPR_UrzadzeniaProgramowalne with (ROWLOCK) SET 
       UPR_ID = @UPR_ID, 
       UPR_Numer = @UPR_Numer, 
       UPR_Nazwa = @UPR_Nazwa, 
       UPR_STAID = @UPR_STAID, 
       UPR_UPTID = @UPR_UPTID, 
       UPR_Port = @UPR_Port, 
       UPR_Adres = @UPR_Adres, 
       UPR_PoczatekKodu = @UPR_PoczatekKodu, 
       UPR_DlugoscKodu = @UPR_DlugoscKodu, 
       UPR_AKTID = @UPR_AKTID 
    WHERE UPR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UPR_ID FROM DELETED) ELSE @UPR_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @UPR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @UPR_ID,
            @LOG_Tabela = 'UPR_UrzadzeniaProgramowalne',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UPR_UrzadzeniaProgramowalne'

END
";
            // The script's UPDATE finds the row by DELETED's UPR_ID when exactly one row is
            // updated, otherwise by the INSERTED key. For example, if an exempt session changes
            // UPR_ID from 5 to 7 in a one-row update, the WHERE clause targets key 5 while SET
            // assigns 7. Inside its own INSTEAD OF trigger, this UPDATE writes the table without
            // re-entering the trigger. The log text is built from UPR_Nazwa, which the checks keep
            // non-null for logged sessions. An UPDATE matching no rows makes no loop pass but, if
            // not refused, still calls dbo.spTZM_ZapiszZmiane.
            return storedObject;
        }
    }
}
