/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on DOG_DokumentyGrupy as a
 * DBStoredObject with its name, type and SQL text. Unless APP_NAME() is ZALTARENSerwis,
 * ZALTARENSerwisApp or SQLRemoting, the trigger rolls back the statement when it sets DOG_ID, when
 * any new row has a NULL Skrot, Nazwa or DOTID, or, where those columns are set, an empty Skrot or
 * Nazwa, a Skrot held by another row, or a DOTID absent from DOT_DokumentyTypy. It then updates
 * the rows one by one from INSERTED, logging each, and calls spTZM_ZapiszZmiane once; the three
 * excepted applications skip checks and logging.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static factory below is its only member.
    /// </summary>
    public class AutoTrigger_DOG_DokumentyGrupy_Update
    {
        /// <summary>
        /// Builds a new object on each call by filling _Name, _Typ and _Text and returning it; the
        /// SQL is only stored as text, so the trigger exists in a database only once some caller
        /// executes _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A local only; no static field caches it, so two calls never share an instance.
            DBStoredObject TriggerToRebuild = new DBStoredObject();
            // Matches the name in the CREATE TRIGGER line of _Text; changing one without the other
            // leaves them out of step.
            TriggerToRebuild._Name = "AutoTrigger_DOG_DokumentyGrupy_Update";
            // Set from DBStoredObjectTypes.TR, the same value every trigger factory in this
            // document uses.
            TriggerToRebuild._Typ = DBStoredObjectTypes.TR;

            // The empty checks use LEN, which ignores trailing spaces, so an all-space Skrot
            // counts as empty. Workstation flags come from the newest STA_Stanowiska row for
            // HOST_NAME() and table flags from TAM_TabeleMetadane; if none matches, the defaults
            // (central 1, two-way 1) keep the central-only block off. The change flag starts at 0,
            // is set when any column differs from the stored row and is not reset in the loop. The
            // UPDATE finds its row by the DELETED key when DELETED holds one row, else by the new
            // DOG_ID: a single-row change of DOG_ID from 5 to 7 matches DOG_ID = 5.
            TriggerToRebuild._Text =
@"
CREATE TRIGGER AutoTrigger_DOG_DokumentyGrupy_Update
ON DOG_DokumentyGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DOG_DokumentyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DOG_DokumentyGrupy'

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
    IF UPDATE (DOG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DOG_ID FROM INSERTED i WHERE i.DOG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (DOG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.DOG_ID from inserted i where len(i.DOG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.DOG_ID FROM INSERTED i, DOG_DokumentyGrupy x WHERE i.DOG_Skrot = x.DOG_Skrot and i.DOG_ID <> x.DOG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.DOG_ID FROM INSERTED i WHERE i.DOG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (DOG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.DOG_ID FROM INSERTED i WHERE LEN(i.DOG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.DOG_ID FROM INSERTED i WHERE i.DOG_DOTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ dokumentów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (DOG_DOTID)
    BEGIN
        IF EXISTS(SELECT i.DOG_DOTID FROM INSERTED i 
            WHERE DOG_DOTID IS NOT NULL AND DOG_DOTID NOT IN (SELECT DOT_ID FROM DOT_DokumentyTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOT_DokumentyTypy.'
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
    WHERE TAM_TabelaNazwa = 'DOG_DokumentyGrupy' 

END 

DECLARE 
    @DOG_ID smallint, 
    @DOG_Skrot nchar(10), 
    @DOG_Nazwa nvarchar(50), 
    @DOG_DOTID tinyint 

DECLARE 
    @DOG_ID_old smallint, 
    @DOG_Skrot_old nchar(10), 
    @DOG_Nazwa_old nvarchar(50), 
    @DOG_DOTID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    DOG_ID, 
    DOG_Skrot, 
    DOG_Nazwa, 
    DOG_DOTID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @DOG_ID, 
       @DOG_Skrot, 
       @DOG_Nazwa, 
       @DOG_DOTID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @DOG_ID_old = DOG_ID , 
            @DOG_Skrot_old = DOG_Skrot , 
            @DOG_Nazwa_old = DOG_Nazwa , 
            @DOG_DOTID_old = DOG_DOTID  
        FROM DOG_DokumentyGrupy
        WHERE DOG_ID = @DOG_ID

        if (
            @DOG_ID <> @DOG_ID_old or 
            @DOG_Skrot <> @DOG_Skrot_old or 
            @DOG_Nazwa <> @DOG_Nazwa_old or 
            @DOG_DOTID <> @DOG_DOTID_old 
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
    UPDATE DOG_DokumentyGrupy with (ROWLOCK) SET 
       DOG_ID = @DOG_ID, 
       DOG_Skrot = @DOG_Skrot, 
       DOG_Nazwa = @DOG_Nazwa, 
       DOG_DOTID = @DOG_DOTID 
    WHERE DOG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT DOG_ID FROM DELETED) ELSE @DOG_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @DOG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @DOG_ID,
            @LOG_Tabela = 'DOG_DokumentyGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'DOG_DokumentyGrupy'

END
";
            // Returned with all three fields set; no other member of the object is touched here.
            return TriggerToRebuild;
        }
    }
}
