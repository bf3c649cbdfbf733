/*
 * Produces the SQL text of an INSTEAD OF UPDATE trigger on RML_RaportyMakraLinijki and packs it in
 * a DBStoredObject with a name and the trigger type. In the trigger, ordinary sessions first pass
 * key, null and link checks against INSERTED. The station and metadata lookups then fill the run
 * flags. A cursor over INSERTED compares each row with its stored version, applies the head-office
 * rule and writes the row back. After the loop, spTZM_ZapiszZmiane is called once for the table
 * for every session that got that far.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for RML_RaportyMakraLinijki. Because it replaces the
    /// update, every accepted row is written back by the trigger itself, one row at a time through
    /// a cursor.
    /// </summary>
    public class AutoTrigger_RML_RaportyMakraLinijki_Update
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new object and keeps no shared state. The name, type and text
            // fields are the only ones set.
            DBStoredObject retVal = new DBStoredObject();

            // The name must match the name in the CREATE TRIGGER text below.
            retVal._Name = "AutoTrigger_RML_RaportyMakraLinijki_Update";
            // In the script the change flag starts at 0, while the REN delete trigger starts it at
            // 1. It becomes 1 when any of the three columns differs from the stored row, and it is
            // never reset inside the loop. So once one row has changed, every later row in the
            // same batch also meets the head-office rule. A comparison with NULL on either side is
            // not true, so RML_RMNID going from 3 to 4 raises the flag, while NULL to 4 does not.
            retVal._Typ = DBStoredObjectTypes.TR;
            // Sessions named S4HSerwis, S4HSerwisApp or SQLRemoting skip the key, null, link and
            // head-office checks but still get their rows written. The key-change ban compares
            // with the stored row, so it must run before the write-back. The head-office rule
            // needs both the station row for HOST_NAME() and the TAM flags. When no station or
            // metadata row matches, the defaults of 1 leave the edit allowed.
            retVal._Text = @"
CREATE TRIGGER AutoTrigger_RML_RaportyMakraLinijki_Update
ON RML_RaportyMakraLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RML_RaportyMakraLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RML_RaportyMakraLinijki'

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
    IF UPDATE (RML_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RML_ID FROM INSERTED i WHERE i.RML_RMNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Nagłówek makra raportu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RML_ID FROM INSERTED i WHERE i.RML_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Raport do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RML_RMNID)
    BEGIN
        IF EXISTS(SELECT i.RML_RMNID FROM INSERTED i 
            WHERE RML_RMNID IS NOT NULL AND RML_RMNID NOT IN (SELECT RMN_ID FROM RMN_RaportyMakraNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RMN_RaportyMakraNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RML_RADID)
    BEGIN
        IF EXISTS(SELECT i.RML_RADID FROM INSERTED i 
            WHERE RML_RADID IS NOT NULL AND RML_RADID NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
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
    WHERE TAM_TabelaNazwa = 'RML_RaportyMakraLinijki' 

END 

DECLARE 
    @RML_ID int, 
    @RML_RMNID int, 
    @RML_RADID int 

DECLARE 
    @RML_ID_old int, 
    @RML_RMNID_old int, 
    @RML_RADID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RML_ID, 
    RML_RMNID, 
    RML_RADID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RML_ID, 
       @RML_RMNID, 
       @RML_RADID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RML_ID_old = RML_ID , 
            @RML_RMNID_old = RML_RMNID , 
            @RML_RADID_old = RML_RADID  
        FROM RML_RaportyMakraLinijki
        WHERE RML_ID = @RML_ID

        if (
            @RML_ID <> @RML_ID_old or 
            @RML_RMNID <> @RML_RMNID_old or 
            @RML_RADID <> @RML_RADID_old 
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
    UPDATE RML_RaportyMakraLinijki with (ROWLOCK) SET 
       RML_ID = @RML_ID, 
       RML_RMNID = @RML_RMNID, 
       RML_RADID = @RML_RADID 
    WHERE RML_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RML_ID FROM DELETED) ELSE @RML_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RML_RaportyMakraLinijki'

END
";
            // The write-back's WHERE picks its target by batch size. When DELETED holds exactly
            // one row, the UPDATE targets the old ID taken from DELETED. That lets a key change by
            // a service session land: with DELETED holding ID 5 and INSERTED ID 7, row 5 is
            // rewritten with ID 7. With two or more rows, each row is matched by its own ID from
            // INSERTED.
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
