/*
 * Builds and returns a descriptor holding a name, a type tag and the T-SQL text of an INSTEAD OF
 * UPDATE trigger on KRM_KierunkiRozchodowMagazynowych. Ordinary sessions go through batch-wide
 * checks on the key, the symbol and the name, then through the workstation and metadata lookups.
 * Each row is then compared with its stored version, updated and logged. Sessions named S4HSerwis,
 * S4HSerwisApp or SQLRemoting get only the row updates. The table's change record is written once,
 * after the cursor is closed.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KRM_KierunkiRozchodowMagazynowych_Update
    {
        /// <summary>
        /// Each call returns a new object filled from constant strings; nothing is cached between
        /// calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
        	DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_KRM_KierunkiRozchodowMagazynowych_Update";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The checks run in a fixed order: key, symbol NULL, symbol empty and duplicate, name
            // NULL, name empty. The first failing check supplies the message. LEN ignores trailing
            // spaces, so a symbol made only of spaces has length 0 and is refused when KRM_Skrot
            // is in the SET list. The duplicate test matches stored rows with another ID, and
            // equality ignores trailing spaces, so 'AB' and 'AB   ' count as the same symbol.
            // Names must be non-NULL and, when set, non-empty, but there is no uniqueness test for
            // them.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KRM_KierunkiRozchodowMagazynowych_Update
ON KRM_KierunkiRozchodowMagazynowych
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KRM_KierunkiRozchodowMagazynowych'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KRM_KierunkiRozchodowMagazynowych'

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
    IF UPDATE (KRM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i WHERE i.KRM_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KRM_Skrot)
    BEGIN
        IF EXISTS (SELECT i.KRM_ID from inserted i where len(i.KRM_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KRM_ID FROM INSERTED i, KRM_KierunkiRozchodowMagazynowych x WHERE i.KRM_Skrot = x.KRM_Skrot and i.KRM_ID <> x.KRM_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i WHERE i.KRM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KRM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KRM_ID FROM INSERTED i WHERE LEN(i.KRM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'KRM_KierunkiRozchodowMagazynowych' 

END 

DECLARE 
    @KRM_ID int, 
    @KRM_Skrot nchar(10), 
    @KRM_Nazwa nvarchar(50), 
    @KRM_Opis nvarchar(1000) 

DECLARE 
    @KRM_ID_old int, 
    @KRM_Skrot_old nchar(10), 
    @KRM_Nazwa_old nvarchar(50), 
    @KRM_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KRM_ID, 
    KRM_Skrot, 
    KRM_Nazwa, 
    KRM_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KRM_ID, 
       @KRM_Skrot, 
       @KRM_Nazwa, 
       @KRM_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KRM_ID_old = KRM_ID , 
            @KRM_Skrot_old = KRM_Skrot , 
            @KRM_Nazwa_old = KRM_Nazwa , 
            @KRM_Opis_old = KRM_Opis  
        FROM KRM_KierunkiRozchodowMagazynowych
        WHERE KRM_ID = @KRM_ID

        if (
            @KRM_ID <> @KRM_ID_old or 
            @KRM_Skrot <> @KRM_Skrot_old or 
            @KRM_Nazwa <> @KRM_Nazwa_old or 
            (@KRM_Opis <> @KRM_Opis_old or (@KRM_Opis is null and @KRM_Opis_old is not null) or (@KRM_Opis is not null and @KRM_Opis_old is null)) 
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
    UPDATE KRM_KierunkiRozchodowMagazynowych with (ROWLOCK) SET 
       KRM_ID = @KRM_ID, 
       KRM_Skrot = @KRM_Skrot, 
       KRM_Nazwa = @KRM_Nazwa, 
       KRM_Opis = @KRM_Opis 
    WHERE KRM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KRM_ID FROM DELETED) ELSE @KRM_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KRM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KRM_ID,
            @LOG_Tabela = 'KRM_KierunkiRozchodowMagazynowych',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KRM_KierunkiRozchodowMagazynowych'

END
";
			// KRM_Opis may be NULL, and <> against NULL is unknown, so two extra tests make a
			// change between NULL and text count. For example, an old NULL with a new 'x' sets the
			// flag. The symbol and name are compared with <> alone, since NULLs there are refused
			// for ordinary sessions. The flag is not reset per row, so after one changed row every
			// later row counts as changed. The UPDATE targets the single DELETED key when one row
			// is updated, otherwise the row's own key. The log entry quotes the new name.
			return dbStoredObject;
		}
    }
}
