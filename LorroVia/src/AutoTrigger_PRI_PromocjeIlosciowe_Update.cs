/*
 * Supplies the SQL text of an INSTEAD OF UPDATE trigger on PRI_PromocjeIlosciowe, packed into a
 * DBStoredObject of type TR. The trigger replaces the update, so its cursor over INSERTED has to
 * write each row back itself or the change is lost. For sessions whose APP_NAME() is not one of
 * the three listed service names, the script first validates the batch and reads the station and
 * table metadata. It then compares each row with its stored values and writes a log entry. The
 * service sessions skip all of that but still get the write-back, and spTZM_ZapiszZmiane runs once
 * after the cursor is closed.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Wraps the SQL text of the INSTEAD OF UPDATE trigger on PRI_PromocjeIlosciowe; the class
    /// holds no state and only hands the script out through CreateStoredObject.
    /// </summary>
    public class AutoTrigger_PRI_PromocjeIlosciowe_Update
    {

    /// <summary>
    /// Returns a new DBStoredObject on every call, so callers can change it without affecting later
    /// calls.
    /// </summary>
    public static DBStoredObject CreateStoredObject() {
            DBStoredObject _Obj = new DBStoredObject();
            // _Name repeats the trigger name used in the CREATE TRIGGER statement below, so the
            // two have to be changed together.
            _Obj._Name = "AutoTrigger_PRI_PromocjeIlosciowe_Update";
            // The type is StoredProcedure although the text is a CREATE TRIGGER; whatever runs
            // _Text gets the full statement, so the trigger kind is set by the script itself.
            _Obj._Typ = DBStoredObjectTypes.TR;
            // Checks run in a fixed order, and any failure raises a severity-16 error, rolls back
            // and returns. The order is: a changed PRI_ID; a NULL in a required column, checked on
            // every update; a value below 1 or empty text, checked only when that column is in the
            // SET list; then a link to a missing parent row, where NULL links pass. The station
            // flags start as central, so without an STA_Stanowiska row for HOST_NAME() the "only
            // in central" refusal never fires. Nullable columns get explicit NULL tests because <>
            // with NULL never counts as a change.
            _Obj._Text = @"
CREATE TRIGGER AutoTrigger_PRI_PromocjeIlosciowe_Update
ON PRI_PromocjeIlosciowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRI_PromocjeIlosciowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRI_PromocjeIlosciowe'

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
    IF UPDATE (PRI_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nr do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRI_Nr)
    BEGIN
        IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRI_Skrot)
    BEGIN
        IF EXISTS (SELECT i.PRI_ID from inserted i where len(i.PRI_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRI_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE LEN(i.PRI_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_Cena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRI_ID FROM INSERTED i WHERE i.PRI_WybierajNajtansze IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Najtańsze do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRI_PRNID)
    BEGIN
        IF EXISTS(SELECT i.PRI_PRNID FROM INSERTED i 
            WHERE PRI_PRNID IS NOT NULL AND PRI_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_PRTID)
    BEGIN
        IF EXISTS(SELECT i.PRI_PRTID FROM INSERTED i 
            WHERE PRI_PRTID IS NOT NULL AND PRI_PRTID NOT IN (SELECT PRT_ID FROM PRT_PromocjeTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRT_PromocjeTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_ARTID)
    BEGIN
        IF EXISTS(SELECT i.PRI_ARTID FROM INSERTED i 
            WHERE PRI_ARTID IS NOT NULL AND PRI_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_KATID)
    BEGIN
        IF EXISTS(SELECT i.PRI_KATID FROM INSERTED i 
            WHERE PRI_KATID IS NOT NULL AND PRI_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_CTLID)
    BEGIN
        IF EXISTS(SELECT i.PRI_CTLID FROM INSERTED i 
            WHERE PRI_CTLID IS NOT NULL AND PRI_CTLID NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_ARTIDNagrody)
    BEGIN
        IF EXISTS(SELECT i.PRI_ARTIDNagrody FROM INSERTED i 
            WHERE PRI_ARTIDNagrody IS NOT NULL AND PRI_ARTIDNagrody NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_KATIDNagrody)
    BEGIN
        IF EXISTS(SELECT i.PRI_KATIDNagrody FROM INSERTED i 
            WHERE PRI_KATIDNagrody IS NOT NULL AND PRI_KATIDNagrody NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PRI_CTLIDNagrody)
    BEGIN
        IF EXISTS(SELECT i.PRI_CTLIDNagrody FROM INSERTED i 
            WHERE PRI_CTLIDNagrody IS NOT NULL AND PRI_CTLIDNagrody NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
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
    WHERE TAM_TabelaNazwa = 'PRI_PromocjeIlosciowe' 

END 

DECLARE 
    @PRI_ID int, 
    @PRI_Nr int, 
    @PRI_Skrot nchar(10), 
    @PRI_Nazwa nvarchar(50), 
    @PRI_PRNID int, 
    @PRI_PRTID tinyint, 
    @PRI_Ilosc decimal(9, 0), 
    @PRI_ARTID int, 
    @PRI_KATID int, 
    @PRI_Zawartosc decimal(9, 3), 
    @PRI_CTLID int, 
    @PRI_ARTIDNagrody int, 
    @PRI_KATIDNagrody int, 
    @PRI_ZawartoscNagrody decimal(9, 3), 
    @PRI_CTLIDNagrody int, 
    @PRI_Cena decimal(9, 2), 
    @PRI_WybierajNajtansze bit, 
    @PRI_PRGID int, 
    @PRI_DataOd smalldatetime, 
    @PRI_DataDo smalldatetime 

DECLARE 
    @PRI_ID_old int, 
    @PRI_Nr_old int, 
    @PRI_Skrot_old nchar(10), 
    @PRI_Nazwa_old nvarchar(50), 
    @PRI_PRNID_old int, 
    @PRI_PRTID_old tinyint, 
    @PRI_Ilosc_old decimal(9, 0), 
    @PRI_ARTID_old int, 
    @PRI_KATID_old int, 
    @PRI_Zawartosc_old decimal(9, 3), 
    @PRI_CTLID_old int, 
    @PRI_ARTIDNagrody_old int, 
    @PRI_KATIDNagrody_old int, 
    @PRI_ZawartoscNagrody_old decimal(9, 3), 
    @PRI_CTLIDNagrody_old int, 
    @PRI_Cena_old decimal(9, 2), 
    @PRI_WybierajNajtansze_old bit, 
    @PRI_PRGID_old int, 
    @PRI_DataOd_old smalldatetime, 
    @PRI_DataDo_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRI_ID, 
    PRI_Nr, 
    PRI_Skrot, 
    PRI_Nazwa, 
    PRI_PRNID, 
    PRI_PRTID, 
    PRI_Ilosc, 
    PRI_ARTID, 
    PRI_KATID, 
    PRI_Zawartosc, 
    PRI_CTLID, 
    PRI_ARTIDNagrody, 
    PRI_KATIDNagrody, 
    PRI_ZawartoscNagrody, 
    PRI_CTLIDNagrody, 
    PRI_Cena, 
    PRI_WybierajNajtansze, 
    PRI_PRGID, 
    PRI_DataOd, 
    PRI_DataDo FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRI_ID, 
       @PRI_Nr, 
       @PRI_Skrot, 
       @PRI_Nazwa, 
       @PRI_PRNID, 
       @PRI_PRTID, 
       @PRI_Ilosc, 
       @PRI_ARTID, 
       @PRI_KATID, 
       @PRI_Zawartosc, 
       @PRI_CTLID, 
       @PRI_ARTIDNagrody, 
       @PRI_KATIDNagrody, 
       @PRI_ZawartoscNagrody, 
       @PRI_CTLIDNagrody, 
       @PRI_Cena, 
       @PRI_WybierajNajtansze, 
       @PRI_PRGID, 
       @PRI_DataOd, 
       @PRI_DataDo 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRI_ID_old = PRI_ID , 
            @PRI_Nr_old = PRI_Nr , 
            @PRI_Skrot_old = PRI_Skrot , 
            @PRI_Nazwa_old = PRI_Nazwa , 
            @PRI_PRNID_old = PRI_PRNID , 
            @PRI_PRTID_old = PRI_PRTID , 
            @PRI_Ilosc_old = PRI_Ilosc , 
            @PRI_ARTID_old = PRI_ARTID , 
            @PRI_KATID_old = PRI_KATID , 
            @PRI_Zawartosc_old = PRI_Zawartosc , 
            @PRI_CTLID_old = PRI_CTLID , 
            @PRI_ARTIDNagrody_old = PRI_ARTIDNagrody , 
            @PRI_KATIDNagrody_old = PRI_KATIDNagrody , 
            @PRI_ZawartoscNagrody_old = PRI_ZawartoscNagrody , 
            @PRI_CTLIDNagrody_old = PRI_CTLIDNagrody , 
            @PRI_Cena_old = PRI_Cena , 
            @PRI_WybierajNajtansze_old = PRI_WybierajNajtansze , 
            @PRI_PRGID_old = PRI_PRGID , 
            @PRI_DataOd_old = PRI_DataOd , 
            @PRI_DataDo_old = PRI_DataDo  
        FROM PRI_PromocjeIlosciowe
        WHERE PRI_ID = @PRI_ID

        if (
            @PRI_ID <> @PRI_ID_old or 
            @PRI_Nr <> @PRI_Nr_old or 
            @PRI_Skrot <> @PRI_Skrot_old or 
            @PRI_Nazwa <> @PRI_Nazwa_old or 
            (@PRI_PRNID <> @PRI_PRNID_old or (@PRI_PRNID is null and @PRI_PRNID_old is not null) or (@PRI_PRNID is not null and @PRI_PRNID_old is null)) or 
            (@PRI_PRTID <> @PRI_PRTID_old or (@PRI_PRTID is null and @PRI_PRTID_old is not null) or (@PRI_PRTID is not null and @PRI_PRTID_old is null)) or 
            @PRI_Ilosc <> @PRI_Ilosc_old or 
            (@PRI_ARTID <> @PRI_ARTID_old or (@PRI_ARTID is null and @PRI_ARTID_old is not null) or (@PRI_ARTID is not null and @PRI_ARTID_old is null)) or 
            (@PRI_KATID <> @PRI_KATID_old or (@PRI_KATID is null and @PRI_KATID_old is not null) or (@PRI_KATID is not null and @PRI_KATID_old is null)) or 
            (@PRI_Zawartosc <> @PRI_Zawartosc_old or (@PRI_Zawartosc is null and @PRI_Zawartosc_old is not null) or (@PRI_Zawartosc is not null and @PRI_Zawartosc_old is null)) or 
            (@PRI_CTLID <> @PRI_CTLID_old or (@PRI_CTLID is null and @PRI_CTLID_old is not null) or (@PRI_CTLID is not null and @PRI_CTLID_old is null)) or 
            (@PRI_ARTIDNagrody <> @PRI_ARTIDNagrody_old or (@PRI_ARTIDNagrody is null and @PRI_ARTIDNagrody_old is not null) or (@PRI_ARTIDNagrody is not null and @PRI_ARTIDNagrody_old is null)) or 
            (@PRI_KATIDNagrody <> @PRI_KATIDNagrody_old or (@PRI_KATIDNagrody is null and @PRI_KATIDNagrody_old is not null) or (@PRI_KATIDNagrody is not null and @PRI_KATIDNagrody_old is null)) or 
            (@PRI_ZawartoscNagrody <> @PRI_ZawartoscNagrody_old or (@PRI_ZawartoscNagrody is null and @PRI_ZawartoscNagrody_old is not null) or (@PRI_ZawartoscNagrody is not null and @PRI_ZawartoscNagrody_old is null)) or 
            (@PRI_CTLIDNagrody <> @PRI_CTLIDNagrody_old or (@PRI_CTLIDNagrody is null and @PRI_CTLIDNagrody_old is not null) or (@PRI_CTLIDNagrody is not null and @PRI_CTLIDNagrody_old is null)) or 
            @PRI_Cena <> @PRI_Cena_old or 
            @PRI_WybierajNajtansze <> @PRI_WybierajNajtansze_old or 
            (@PRI_PRGID <> @PRI_PRGID_old or (@PRI_PRGID is null and @PRI_PRGID_old is not null) or (@PRI_PRGID is not null and @PRI_PRGID_old is null)) or 
            (@PRI_DataOd <> @PRI_DataOd_old or (@PRI_DataOd is null and @PRI_DataOd_old is not null) or (@PRI_DataOd is not null and @PRI_DataOd_old is null)) or 
            (@PRI_DataDo <> @PRI_DataDo_old or (@PRI_DataDo is null and @PRI_DataDo_old is not null) or (@PRI_DataDo is not null and @PRI_DataDo_old is null)) 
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
    UPDATE PRI_PromocjeIlosciowe with (ROWLOCK) SET 
       PRI_ID = @PRI_ID, 
       PRI_Nr = @PRI_Nr, 
       PRI_Skrot = @PRI_Skrot, 
       PRI_Nazwa = @PRI_Nazwa, 
       PRI_PRNID = @PRI_PRNID, 
       PRI_PRTID = @PRI_PRTID, 
       PRI_Ilosc = @PRI_Ilosc, 
       PRI_ARTID = @PRI_ARTID, 
       PRI_KATID = @PRI_KATID, 
       PRI_Zawartosc = @PRI_Zawartosc, 
       PRI_CTLID = @PRI_CTLID, 
       PRI_ARTIDNagrody = @PRI_ARTIDNagrody, 
       PRI_KATIDNagrody = @PRI_KATIDNagrody, 
       PRI_ZawartoscNagrody = @PRI_ZawartoscNagrody, 
       PRI_CTLIDNagrody = @PRI_CTLIDNagrody, 
       PRI_Cena = @PRI_Cena, 
       PRI_WybierajNajtansze = @PRI_WybierajNajtansze, 
       PRI_PRGID = @PRI_PRGID, 
       PRI_DataOd = @PRI_DataOd, 
       PRI_DataDo = @PRI_DataDo 
    WHERE PRI_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRI_ID FROM DELETED) ELSE @PRI_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PRI_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PRI_ID,
            @LOG_Tabela = 'PRI_PromocjeIlosciowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRI_PromocjeIlosciowe'

END
";
            // Only builds the object; nothing in this method creates the trigger in the database.
            return _Obj;
        }

    }
}
