/*
 * Produces the stored definition of an INSTEAD OF UPDATE trigger on STP_StanowiskaProdukcji as a
 * DBStoredObject that carries its name, trigger type and T-SQL text. For connections whose
 * APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger first validates the new
 * rows and reads the current workstation and the table's metadata flags. Inside its cursor over
 * INSERTED, it may then refuse a row based on those flags, and it writes one spLOG_ZapiszAuto
 * entry per row. Connections with those three names skip all of that, but each of their rows is
 * still written. A statement that passes every check ends with one spTZM_ZapiszZmiane call for the
 * table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the stored definition of the update trigger on STP_StanowiskaProdukcji.
    /// </summary>
    public class AutoTrigger_STP_StanowiskaProdukcji_Update
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call. Its text is the full CREATE TRIGGER batch.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call yields a separate object. In its text, the checks for non-service
            // connections stop at the first failure, in this order. First comes any change to
            // STP_ID, then a null STP_Nr. When the statement sets STP_Nr, a value below 1 or a
            // value held by another row fails. Next comes a null STP_Nazwa; when set, an empty
            // name or one held by another row fails. Then the three required warehouse ids are
            // checked, and finally any set warehouse id missing from MAG_Magazyny. Only
            // STP_MAGIDSPrawdzaniaStanuProduktu may stay null. Duplicates are sought in the table
            // as stored before the update. LEN ignores trailing spaces, so a name of two spaces
            // counts as empty.
            var obj = new DBStoredObject();
            // This name matches the name in the CREATE TRIGGER text.
            obj._Name = "AutoTrigger_STP_StanowiskaProdukcji_Update";
            // TR marks the object as a trigger. Its text takes the workstation from the
            // STA_Stanowiska row whose STA_NazwaKomputera equals HOST_NAME(), choosing the most
            // recently active row if there are several, and it turns a null activity date into
            // GETDATE(). The flags come from the TAM_TabeleMetadane row for this table. When a
            // lookup finds no row, the initial values stay: @runCzyCentrala 1, @runOPRID and
            // @runSTAID null, @runCzyWysylkaDwukierunkowa 1, @runCzyTabelaNieusuwalna 0,
            // @runCzyWysylacDane 1. If either lookup finds nothing, the refusal in the row loop
            // cannot fire, because it needs @runCzyCentrala and @runCzyWysylkaDwukierunkowa both
            // 0.
            obj._Typ = DBStoredObjectTypes.TR;
            // The trigger is INSTEAD OF UPDATE, so the caller's UPDATE never reaches the table on
            // its own. The cursor's per-row UPDATE is the only thing that writes the new values,
            // and removing it would silently drop every change. RAISERROR followed by ROLLBACK
            // TRAN undoes the whole calling transaction, not just the current row.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_STP_StanowiskaProdukcji_Update
ON STP_StanowiskaProdukcji
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STP_StanowiskaProdukcji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STP_StanowiskaProdukcji'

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
    IF UPDATE (STP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STP_Nr)
    BEGIN
        IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.STP_ID FROM INSERTED i, STP_StanowiskaProdukcji x WHERE i.STP_Nr = x.STP_Nr and i.STP_ID <> x.STP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE LEN(i.STP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.STP_ID FROM INSERTED i, STP_StanowiskaProdukcji x WHERE i.STP_Nazwa = x.STP_Nazwa and i.STP_ID <> x.STP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_MAGIDPobraniaSurowcow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn pobrania surowców do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_MAGIDDostarczeniaPolproduktow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn dostarczenia połproduktów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_MAGIDProduktowGotowych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn wyrobów gotowych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STP_MAGIDPobraniaSurowcow)
    BEGIN
        IF EXISTS(SELECT i.STP_MAGIDPobraniaSurowcow FROM INSERTED i 
            WHERE STP_MAGIDPobraniaSurowcow IS NOT NULL AND STP_MAGIDPobraniaSurowcow NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (STP_MAGIDDostarczeniaPolproduktow)
    BEGIN
        IF EXISTS(SELECT i.STP_MAGIDDostarczeniaPolproduktow FROM INSERTED i 
            WHERE STP_MAGIDDostarczeniaPolproduktow IS NOT NULL AND STP_MAGIDDostarczeniaPolproduktow NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (STP_MAGIDProduktowGotowych)
    BEGIN
        IF EXISTS(SELECT i.STP_MAGIDProduktowGotowych FROM INSERTED i 
            WHERE STP_MAGIDProduktowGotowych IS NOT NULL AND STP_MAGIDProduktowGotowych NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (STP_MAGIDSPrawdzaniaStanuProduktu)
    BEGIN
        IF EXISTS(SELECT i.STP_MAGIDSPrawdzaniaStanuProduktu FROM INSERTED i 
            WHERE STP_MAGIDSPrawdzaniaStanuProduktu IS NOT NULL AND STP_MAGIDSPrawdzaniaStanuProduktu NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'STP_StanowiskaProdukcji' 

END 

DECLARE 
    @STP_ID int, 
    @STP_Nr int, 
    @STP_Nazwa nvarchar(50), 
    @STP_MAGIDPobraniaSurowcow int, 
    @STP_MAGIDDostarczeniaPolproduktow int, 
    @STP_MAGIDProduktowGotowych int, 
    @STP_MAGIDSPrawdzaniaStanuProduktu int 

DECLARE 
    @STP_ID_old int, 
    @STP_Nr_old int, 
    @STP_Nazwa_old nvarchar(50), 
    @STP_MAGIDPobraniaSurowcow_old int, 
    @STP_MAGIDDostarczeniaPolproduktow_old int, 
    @STP_MAGIDProduktowGotowych_old int, 
    @STP_MAGIDSPrawdzaniaStanuProduktu_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    STP_ID, 
    STP_Nr, 
    STP_Nazwa, 
    STP_MAGIDPobraniaSurowcow, 
    STP_MAGIDDostarczeniaPolproduktow, 
    STP_MAGIDProduktowGotowych, 
    STP_MAGIDSPrawdzaniaStanuProduktu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @STP_ID, 
       @STP_Nr, 
       @STP_Nazwa, 
       @STP_MAGIDPobraniaSurowcow, 
       @STP_MAGIDDostarczeniaPolproduktow, 
       @STP_MAGIDProduktowGotowych, 
       @STP_MAGIDSPrawdzaniaStanuProduktu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @STP_ID_old = STP_ID , 
            @STP_Nr_old = STP_Nr , 
            @STP_Nazwa_old = STP_Nazwa , 
            @STP_MAGIDPobraniaSurowcow_old = STP_MAGIDPobraniaSurowcow , 
            @STP_MAGIDDostarczeniaPolproduktow_old = STP_MAGIDDostarczeniaPolproduktow , 
            @STP_MAGIDProduktowGotowych_old = STP_MAGIDProduktowGotowych , 
            @STP_MAGIDSPrawdzaniaStanuProduktu_old = STP_MAGIDSPrawdzaniaStanuProduktu  
        FROM STP_StanowiskaProdukcji
        WHERE STP_ID = @STP_ID

        if (
            @STP_ID <> @STP_ID_old or 
            @STP_Nr <> @STP_Nr_old or 
            @STP_Nazwa <> @STP_Nazwa_old or 
            @STP_MAGIDPobraniaSurowcow <> @STP_MAGIDPobraniaSurowcow_old or 
            @STP_MAGIDDostarczeniaPolproduktow <> @STP_MAGIDDostarczeniaPolproduktow_old or 
            @STP_MAGIDProduktowGotowych <> @STP_MAGIDProduktowGotowych_old or 
            (@STP_MAGIDSPrawdzaniaStanuProduktu <> @STP_MAGIDSPrawdzaniaStanuProduktu_old or (@STP_MAGIDSPrawdzaniaStanuProduktu is null and @STP_MAGIDSPrawdzaniaStanuProduktu_old is not null) or (@STP_MAGIDSPrawdzaniaStanuProduktu is not null and @STP_MAGIDSPrawdzaniaStanuProduktu_old is null)) 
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
    UPDATE STP_StanowiskaProdukcji with (ROWLOCK) SET 
       STP_ID = @STP_ID, 
       STP_Nr = @STP_Nr, 
       STP_Nazwa = @STP_Nazwa, 
       STP_MAGIDPobraniaSurowcow = @STP_MAGIDPobraniaSurowcow, 
       STP_MAGIDDostarczeniaPolproduktow = @STP_MAGIDDostarczeniaPolproduktow, 
       STP_MAGIDProduktowGotowych = @STP_MAGIDProduktowGotowych, 
       STP_MAGIDSPrawdzaniaStanuProduktu = @STP_MAGIDSPrawdzaniaStanuProduktu 
    WHERE STP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT STP_ID FROM DELETED) ELSE @STP_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @STP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @STP_ID,
            @LOG_Tabela = 'STP_StanowiskaProdukcji',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'STP_StanowiskaProdukcji'

END
";
            // For each INSERTED row, non-service connections reload the stored values by STP_ID
            // and flag a change when any column differs. Only STP_MAGIDSPrawdzaniaStanuProduktu is
            // compared with null handling, and the flag is never reset, so once set it holds for
            // later rows. A row is refused when the central, two-way and non-deletable flags are
            // 0, the send flag is 1, a change was flagged, and the activity date is before now
            // plus eleven months, which yesterday satisfies. The UPDATE matches the DELETED key
            // when exactly one row changed, and the INSERTED key otherwise. spTZM_ZapiszZmiane
            // runs once per statement, even when there are no rows.
            return obj;
        }
    }
}
