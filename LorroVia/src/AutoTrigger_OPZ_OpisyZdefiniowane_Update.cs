using System.Data.SqlClient;

using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for OPZ_OpisyZdefiniowane, which rejects key changes,
    /// NULL required fields and references to missing rows, blocks edits to shared data outside
    /// head office, then reapplies each row itself.
    /// </summary>
    public class AutoTrigger_OPZ_OpisyZdefiniowane_Update
    {
        #region Definicja procedury: OPZ_OpisyZdefiniowane_Update_AutoTrigger

        /// <summary>
        /// Returns a new descriptor on every call; _Text is a full CREATE TRIGGER batch, so it has
        /// to run as its own batch, and will fail if a trigger of this name already exists.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_OPZ_OpisyZdefiniowane_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The checks and the head-office lookups run only when APP_NAME() is not one of the
            // three service names, so sync and service connections skip them; the row-by-row
            // UPDATE at the end runs for every caller. Defaults of head office = 1 and send data =
            // 1 leave edits allowed when no STA_Stanowiska row matches HOST_NAME(). A change to or
            // from NULL also counts as a change. That flag is never reset, so once one row changes
            // every later row in the same statement counts as changed. The last condition compares
            // last activity with now plus 11 months, so a date already in the past always
            // satisfies it. Because this is INSTEAD OF, the UPDATE inside the loop does not fire
            // the trigger again; removing it would silently discard every update.
            // spTZM_ZapiszZmiane is called once per statement, after the loop, even when no rows
            // were affected.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OPZ_OpisyZdefiniowane_Update
ON OPZ_OpisyZdefiniowane
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPZ_OpisyZdefiniowane'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPZ_OpisyZdefiniowane'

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
    IF UPDATE (OPZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPZ_ID FROM INSERTED i WHERE i.OPZ_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPZ_ID FROM INSERTED i WHERE i.OPZ_Tekst IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Treść opisu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPZ_SSPID)
    BEGIN
        IF EXISTS(SELECT i.OPZ_SSPID FROM INSERTED i 
            WHERE OPZ_SSPID IS NOT NULL AND OPZ_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPZ_KATID)
    BEGIN
        IF EXISTS(SELECT i.OPZ_KATID FROM INSERTED i 
            WHERE OPZ_KATID IS NOT NULL AND OPZ_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'OPZ_OpisyZdefiniowane' 

END 

DECLARE 
    @OPZ_ID int, 
    @OPZ_SSPID int, 
    @OPZ_KATID int, 
    @OPZ_Tekst nvarchar(50) 

DECLARE 
    @OPZ_ID_old int, 
    @OPZ_SSPID_old int, 
    @OPZ_KATID_old int, 
    @OPZ_Tekst_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OPZ_ID, 
    OPZ_SSPID, 
    OPZ_KATID, 
    OPZ_Tekst FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OPZ_ID, 
       @OPZ_SSPID, 
       @OPZ_KATID, 
       @OPZ_Tekst 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OPZ_ID_old = OPZ_ID , 
            @OPZ_SSPID_old = OPZ_SSPID , 
            @OPZ_KATID_old = OPZ_KATID , 
            @OPZ_Tekst_old = OPZ_Tekst  
        FROM OPZ_OpisyZdefiniowane
        WHERE OPZ_ID = @OPZ_ID

        if (
            @OPZ_ID <> @OPZ_ID_old or 
            @OPZ_SSPID <> @OPZ_SSPID_old or 
            (@OPZ_KATID <> @OPZ_KATID_old or (@OPZ_KATID is null and @OPZ_KATID_old is not null) or (@OPZ_KATID is not null and @OPZ_KATID_old is null)) or 
            @OPZ_Tekst <> @OPZ_Tekst_old 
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
    UPDATE OPZ_OpisyZdefiniowane with (ROWLOCK) SET 
       OPZ_ID = @OPZ_ID, 
       OPZ_SSPID = @OPZ_SSPID, 
       OPZ_KATID = @OPZ_KATID, 
       OPZ_Tekst = @OPZ_Tekst 
    WHERE OPZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OPZ_ID FROM DELETED) ELSE @OPZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OPZ_OpisyZdefiniowane'

END
";

            // The caller owns installing the returned object; nothing is written to the database
            // here.
            return dbObj;
        }


        #endregion

    }
}
