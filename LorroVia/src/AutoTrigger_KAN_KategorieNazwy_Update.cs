/*
 * Supplies the text of an INSTEAD OF UPDATE trigger for KAN_KategorieNazwy as a DBStoredObject.
 * For callers other than the three service names, the trigger first refuses key changes, pair
 * clashes, missing values and unknown foreign keys. It then reads the workstation and table
 * metadata once. A cursor over INSERTED handles the rows one at a time: it compares each with the
 * stored row, may refuse the change outside head office, applies the update and writes a log
 * entry. spTZM_ZapiszZmiane runs once after the loop.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for KAN_KategorieNazwy, where each pair of language and
    /// category may have only one row.
    /// </summary>
    public class AutoTrigger_KAN_KategorieNazwy_Update
    {
        /// <summary>
        /// Only sets three properties and returns, so the trigger exists only once the returned
        /// object is deployed elsewhere. The metadata read in the text uses NOLOCK. If the table
        /// has no TAM_TabeleMetadane row, the default of 1 for two-way sending stays in place and
        /// lets the update through.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The local variable has the same name as its type, and this file has no using for
            // TortaDor, so the type is always written with its namespace.
            TortaDor.DBStoredObject DBStoredObject;

            // A new object is created on every call.
            DBStoredObject = new TortaDor.DBStoredObject();
            // Must equal the name in the CREATE TRIGGER text, which is set separately.
            DBStoredObject._Name = "AutoTrigger_KAN_KategorieNazwy_Update";
            // In the text, UPDATE(KAN_ID) is true whenever KAN_ID appears in the SET list, even
            // when it is set to its current value, so such statements are refused for non-service
            // callers. The NULL checks on KATID, JEZID and Nazwa always run, while the empty-name
            // check runs only when KAN_Nazwa is in the SET list. ZmianaIstotnychPol starts at 0
            // here, unlike in the insert and delete triggers. So the head-office refusal can fire
            // only after a row whose values differ from the stored ones.
            DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The duplicate check joins INSERTED to the table before the update is applied, so it
            // compares new values with stored rows. Two rows updated in one statement to the same
            // pair are each compared only with the old stored values and are not caught against
            // each other. It also runs before the NULL checks, and NULL keys never match in an
            // equality join. Foreign keys to KAT_Kategorie and JEZ_Jezyki are checked only when
            // those columns appear in the SET list; NOT IN with a NULL in the subquery would match
            // nothing. A change to or from NULL also counts as a change. Once one row differs, the
            // flag stays set for all later rows. The log text is built from KAN_Nazwa, which the
            // earlier check keeps from being NULL.
            DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KAN_KategorieNazwy_Update
ON KAN_KategorieNazwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KAN_KategorieNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KAN_KategorieNazwy'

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
    IF UPDATE (KAN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAN_ID FROM INSERTED i, KAN_KategorieNazwy x 
    WHERE i.KAN_ID <> x.KAN_ID and i.KAN_JEZID = x.KAN_JEZID  and i.KAN_KATID = x.KAN_KATID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Jezyk i Kategoria.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAN_ID FROM INSERTED i WHERE i.KAN_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kategoria do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAN_ID FROM INSERTED i WHERE i.KAN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Jezyk do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAN_ID FROM INSERTED i WHERE i.KAN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KAN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KAN_ID FROM INSERTED i WHERE LEN(i.KAN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (KAN_KATID)
    BEGIN
        IF EXISTS(SELECT i.KAN_KATID FROM INSERTED i 
            WHERE KAN_KATID IS NOT NULL AND KAN_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KAN_JEZID)
    BEGIN
        IF EXISTS(SELECT i.KAN_JEZID FROM INSERTED i 
            WHERE KAN_JEZID IS NOT NULL AND KAN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'KAN_KategorieNazwy' 

END 

DECLARE 
    @KAN_ID int, 
    @KAN_KATID int, 
    @KAN_JEZID tinyint, 
    @KAN_Nazwa nvarchar(50), 
    @KAN_Opis nvarchar(1000) 

DECLARE 
    @KAN_ID_old int, 
    @KAN_KATID_old int, 
    @KAN_JEZID_old tinyint, 
    @KAN_Nazwa_old nvarchar(50), 
    @KAN_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KAN_ID, 
    KAN_KATID, 
    KAN_JEZID, 
    KAN_Nazwa, 
    KAN_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KAN_ID, 
       @KAN_KATID, 
       @KAN_JEZID, 
       @KAN_Nazwa, 
       @KAN_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KAN_ID_old = KAN_ID , 
            @KAN_KATID_old = KAN_KATID , 
            @KAN_JEZID_old = KAN_JEZID , 
            @KAN_Nazwa_old = KAN_Nazwa , 
            @KAN_Opis_old = KAN_Opis  
        FROM KAN_KategorieNazwy
        WHERE KAN_ID = @KAN_ID

        if (
            @KAN_ID <> @KAN_ID_old or 
            @KAN_KATID <> @KAN_KATID_old or 
            @KAN_JEZID <> @KAN_JEZID_old or 
            @KAN_Nazwa <> @KAN_Nazwa_old or 
            (@KAN_Opis <> @KAN_Opis_old or (@KAN_Opis is null and @KAN_Opis_old is not null) or (@KAN_Opis is not null and @KAN_Opis_old is null)) 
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
    UPDATE KAN_KategorieNazwy with (ROWLOCK) SET 
       KAN_ID = @KAN_ID, 
       KAN_KATID = @KAN_KATID, 
       KAN_JEZID = @KAN_JEZID, 
       KAN_Nazwa = @KAN_Nazwa, 
       KAN_Opis = @KAN_Opis 
    WHERE KAN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KAN_ID FROM DELETED) ELSE @KAN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KAN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KAN_ID,
            @LOG_Tabela = 'KAN_KategorieNazwy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KAN_KategorieNazwy'

END
";




            // In the text, each row is written with a WHERE on KAN_ID. When DELETED holds exactly
            // one row, that row's key is used; otherwise the row's own KAN_ID from INSERTED is
            // used. For example, a service caller changing one row's KAN_ID from 5 to 9 matches
            // row 5 and gives it ID 9. The refusal check runs per row, so earlier rows may already
            // be updated, but ROLLBACK TRAN undoes them along with the caller's transaction. A log
            // entry with LOG_LOTID 1 is written for every updated row, whether or not its values
            // changed.
            return DBStoredObject;
        }
    }
}
