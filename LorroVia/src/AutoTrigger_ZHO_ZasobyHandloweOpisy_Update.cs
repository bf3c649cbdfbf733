/*
 * Produces a DBStoredObject whose text is an INSTEAD OF UPDATE trigger, which replaces each UPDATE
 * on ZHO_ZasobyHandloweOpisy with checks followed by its own per-row UPDATE. For non-service
 * sessions the script first validates INSERTED as a set, then loads workstation and metadata
 * settings into the @run variables. A cursor over INSERTED then compares each row with the stored
 * one, applies the head-office rule, writes the row and logs it. @runCzyBylaZmianaIstotnychPol is
 * shared across loop iterations, and spTZM_ZapiszZmiane runs once after the cursor is closed.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the INSTEAD OF UPDATE trigger for ZHO_ZasobyHandloweOpisy. Sessions whose APP_NAME is
	/// S4HSerwis, S4HSerwisApp or SQLRemoting skip every check and the change log, but their rows
	/// are still written and the table change is still recorded.
	/// </summary>
	public class AutoTrigger_ZHO_ZasobyHandloweOpisy_Update
	{

        /// <summary>
        /// Returns a trigger description whose text is the full T-SQL body; the C# only carries the
        /// script and never runs it.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the script, IF UPDATE(ZHO_ID) is true whenever the SET list names ZHO_ID, even if
            // the value stays the same, so such statements fail for non-service sessions. The NULL
            // checks on header pointer, language, name and description read whole rows from
            // INSERTED, so they run on every update whichever columns were set.
            var dbStoredObject = new DBStoredObject();
            // The name checks run only when ZHO_Nazwa is in the SET list. LEN ignores trailing
            // spaces, so a name of three spaces has length 0 and is refused. The uniqueness test
            // compares each new name with stored rows that have another ID. Because this is an
            // INSTEAD OF trigger, the table still holds the old values. Renaming row 5 to a name
            // row 7 already has fails, while keeping a row's own current name passes.
            dbStoredObject._Name = "AutoTrigger_ZHO_ZasobyHandloweOpisy_Update";
			// TR marks the object as a trigger. In the script, @runCzyBylaZmianaIstotnychPol
			// starts at 0 and becomes 1 at the first row whose stored values differ from INSERTED.
			// It is never reset, so every later row in the same statement also faces the
			// head-office test. A statement that rewrites rows with identical values keeps it at 0
			// and is not refused by that rule. A refusal rolls back rows already written in
			// earlier iterations.
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The script's own UPDATE finds the row by the old key from DELETED when exactly one
            // row is affected, and by the INSERTED key otherwise. For example, a service session
            // setting ZHO_ID from 10 to 12 on one row updates the row stored as 10, which then
            // holds 12. Non-service sessions are stopped earlier from touching the key, so both
            // branches name the same row.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZHO_ZasobyHandloweOpisy_Update
ON ZHO_ZasobyHandloweOpisy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHO_ZasobyHandloweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHO_ZasobyHandloweOpisy'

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
    IF UPDATE (ZHO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_ZHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Wskaźnik na nagłówek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZHO_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE LEN(i.ZHO_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i, ZHO_ZasobyHandloweOpisy x WHERE i.ZHO_Nazwa = x.ZHO_Nazwa and i.ZHO_ID <> x.ZHO_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZHO_ZHNID)
    BEGIN
        IF EXISTS(SELECT i.ZHO_ZHNID FROM INSERTED i 
            WHERE ZHO_ZHNID IS NOT NULL AND ZHO_ZHNID NOT IN (SELECT ZHN_ID FROM ZHN_ZasobyHandloweNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZHN_ZasobyHandloweNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZHO_JEZID)
    BEGIN
        IF EXISTS(SELECT i.ZHO_JEZID FROM INSERTED i 
            WHERE ZHO_JEZID IS NOT NULL AND ZHO_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'ZHO_ZasobyHandloweOpisy' 

END 

DECLARE 
    @ZHO_ID int, 
    @ZHO_ZHNID int, 
    @ZHO_JEZID tinyint, 
    @ZHO_Nazwa nvarchar(50), 
    @ZHO_Opis nvarchar(1000) 

DECLARE 
    @ZHO_ID_old int, 
    @ZHO_ZHNID_old int, 
    @ZHO_JEZID_old tinyint, 
    @ZHO_Nazwa_old nvarchar(50), 
    @ZHO_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZHO_ID, 
    ZHO_ZHNID, 
    ZHO_JEZID, 
    ZHO_Nazwa, 
    ZHO_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZHO_ID, 
       @ZHO_ZHNID, 
       @ZHO_JEZID, 
       @ZHO_Nazwa, 
       @ZHO_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZHO_ID_old = ZHO_ID , 
            @ZHO_ZHNID_old = ZHO_ZHNID , 
            @ZHO_JEZID_old = ZHO_JEZID , 
            @ZHO_Nazwa_old = ZHO_Nazwa , 
            @ZHO_Opis_old = ZHO_Opis  
        FROM ZHO_ZasobyHandloweOpisy
        WHERE ZHO_ID = @ZHO_ID

        if (
            @ZHO_ID <> @ZHO_ID_old or 
            @ZHO_ZHNID <> @ZHO_ZHNID_old or 
            @ZHO_JEZID <> @ZHO_JEZID_old or 
            @ZHO_Nazwa <> @ZHO_Nazwa_old or 
            @ZHO_Opis <> @ZHO_Opis_old 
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
    UPDATE ZHO_ZasobyHandloweOpisy with (ROWLOCK) SET 
       ZHO_ID = @ZHO_ID, 
       ZHO_ZHNID = @ZHO_ZHNID, 
       ZHO_JEZID = @ZHO_JEZID, 
       ZHO_Nazwa = @ZHO_Nazwa, 
       ZHO_Opis = @ZHO_Opis 
    WHERE ZHO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZHO_ID FROM DELETED) ELSE @ZHO_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZHO_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZHO_ID,
            @LOG_Tabela = 'ZHO_ZasobyHandloweOpisy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZHO_ZasobyHandloweOpisy'

END
";
            // Only the description is returned. In the script, each row written for a non-service
            // session gets one spLOG_ZapiszAuto entry keyed by ZHO_ID and naming the new
            // ZHO_Nazwa, whether or not its values changed. @runOPRID and @runSTAID stay NULL when
            // no workstation matches HOST_NAME.
            return dbStoredObject;
        }
        
	}
}
