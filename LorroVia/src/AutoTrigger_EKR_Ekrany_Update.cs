/*
 * Builds the descriptor for an INSTEAD OF UPDATE trigger on EKR_Ekrany that checks each update and
 * then writes the rows itself. For sessions outside the three listed application names, the
 * trigger rejects any change to the key, NULL Nazwa, Szerokosc or Wysokosc, an empty Nazwa, and
 * links to missing parent screens or images. It then reads the caller's station and the table's
 * metadata row. A cursor over INSERTED compares each row with its stored version, may refuse
 * branch edits, writes the row and logs it. spTZM_ZapiszZmiane is called once with the table name
 * after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its one static factory is its only member, so it is used without an
    /// instance.
    /// </summary>
    public class AutoTrigger_EKR_Ekrany_Update
    {
        /// <summary>
        /// Returns the descriptor for the screen trigger. The object name and the CREATE TRIGGER
        /// name are kept identical.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // IF UPDATE(EKR_ID) is true whenever the SET list names the key, even when the value
            // does not change, so SET EKR_ID = EKR_ID from a non-service session still fails. The
            // NULL check on Nazwa runs on every update, but the empty-name test (LEN < 1) runs
            // only when Nazwa is in the SET list. LEN ignores trailing spaces, so a name made only
            // of spaces also counts as empty.
            DBStoredObject stor = new DBStoredObject();
            // The station is found by matching STA_NazwaKomputera to HOST_NAME(), and the most
            // recently active match is taken. If no station row or no TAM_TabeleMetadane row
            // matches, the variables keep their defaults (CzyCentrala = 1, WysylkaDwukierunkowa =
            // 1). Either default alone stops the central-only rule from firing.
            stor._Name = "AutoTrigger_EKR_Ekrany_Update";
            // The central-only rule fires only when six conditions all hold: the station is not
            // central, two-way sending is off, the table is not non-deletable, a compared field
            // changed, data sending is on, and the activity date is earlier than eleven months
            // ahead. For example, a branch station with metadata 0, 0, 1 that renames a screen
            // gets the error and a rollback.
            stor._Typ = DBStoredObjectTypes.TR;
// INSTEAD OF UPDATE trigger for screens, following the same pattern: service sessions named by
// APP_NAME() bypass the checks, and any failed check rolls back the whole transaction.
stor._Text = @"
CREATE TRIGGER AutoTrigger_EKR_Ekrany_Update
ON EKR_Ekrany
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'EKR_Ekrany'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'EKR_Ekrany'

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
    IF UPDATE (EKR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE i.EKR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (EKR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE LEN(i.EKR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE i.EKR_Szerokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Szerokość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EKR_ID FROM INSERTED i WHERE i.EKR_Wysokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wysokość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (EKR_EKRIDParent)
    BEGIN
        IF EXISTS(SELECT i.EKR_EKRIDParent FROM INSERTED i 
            WHERE EKR_EKRIDParent IS NOT NULL AND EKR_EKRIDParent NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (EKR_OBRID)
    BEGIN
        IF EXISTS(SELECT i.EKR_OBRID FROM INSERTED i 
            WHERE EKR_OBRID IS NOT NULL AND EKR_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'EKR_Ekrany' 

END 

DECLARE 
    @EKR_ID int, 
    @EKR_Nazwa nvarchar(50), 
    @EKR_EKRIDParent int, 
    @EKR_OBRID int, 
    @EKR_Szerokosc smallint, 
    @EKR_Wysokosc smallint 

DECLARE 
    @EKR_ID_old int, 
    @EKR_Nazwa_old nvarchar(50), 
    @EKR_EKRIDParent_old int, 
    @EKR_OBRID_old int, 
    @EKR_Szerokosc_old smallint, 
    @EKR_Wysokosc_old smallint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    EKR_ID, 
    EKR_Nazwa, 
    EKR_EKRIDParent, 
    EKR_OBRID, 
    EKR_Szerokosc, 
    EKR_Wysokosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @EKR_ID, 
       @EKR_Nazwa, 
       @EKR_EKRIDParent, 
       @EKR_OBRID, 
       @EKR_Szerokosc, 
       @EKR_Wysokosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @EKR_ID_old = EKR_ID , 
            @EKR_Nazwa_old = EKR_Nazwa , 
            @EKR_EKRIDParent_old = EKR_EKRIDParent , 
            @EKR_OBRID_old = EKR_OBRID , 
            @EKR_Szerokosc_old = EKR_Szerokosc , 
            @EKR_Wysokosc_old = EKR_Wysokosc  
        FROM EKR_Ekrany
        WHERE EKR_ID = @EKR_ID

        if (
            @EKR_ID <> @EKR_ID_old or 
            @EKR_Nazwa <> @EKR_Nazwa_old or 
            (@EKR_EKRIDParent <> @EKR_EKRIDParent_old or (@EKR_EKRIDParent is null and @EKR_EKRIDParent_old is not null) or (@EKR_EKRIDParent is not null and @EKR_EKRIDParent_old is null)) or 
            (@EKR_OBRID <> @EKR_OBRID_old or (@EKR_OBRID is null and @EKR_OBRID_old is not null) or (@EKR_OBRID is not null and @EKR_OBRID_old is null)) or 
            @EKR_Szerokosc <> @EKR_Szerokosc_old or 
            @EKR_Wysokosc <> @EKR_Wysokosc_old 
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
    UPDATE EKR_Ekrany with (ROWLOCK) SET 
       EKR_ID = @EKR_ID, 
       EKR_Nazwa = @EKR_Nazwa, 
       EKR_EKRIDParent = @EKR_EKRIDParent, 
       EKR_OBRID = @EKR_OBRID, 
       EKR_Szerokosc = @EKR_Szerokosc, 
       EKR_Wysokosc = @EKR_Wysokosc 
    WHERE EKR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT EKR_ID FROM DELETED) ELSE @EKR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @EKR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @EKR_ID,
            @LOG_Tabela = 'EKR_Ekrany',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'EKR_Ekrany'

END
";
            // Each row is written by its own UPDATE. When DELETED holds exactly one row, the
            // target row is found by DELETED's key. With more rows, the INSERTED key is used, and
            // for non-service sessions this equals the stored key. Nazwa, Szerokosc and Wysokosc
            // are compared with plain <> because the checks keep them non-null. The two nullable
            // links get explicit null tests.
            return stor;
        }
    }
}
