/*
 * Produces a DBStoredObject that describes a SQL Server INSTEAD OF UPDATE trigger on
 * AKK_ArtykulyKodyKreskowe. The method only fills in the name, type and T-SQL text and runs none
 * of it. The trigger first checks the whole INSERTED set at once: the key, the required fields and
 * the two lookups. It then reads the till and table-metadata settings and walks INSERTED with a
 * local cursor, comparing each row with its stored version before writing it. Every check ends in
 * ROLLBACK TRAN and RETURN, so the set-wide checks stop the batch before any row is written. The
 * per-row branch check can fire after earlier rows of the same batch were already updated, and the
 * rollback undoes those writes too.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Has no fields or instance state; its only member is the static factory, so nothing carries
	/// over between calls.
	/// </summary>
	public class AutoTrigger_AKK_ArtykulyKodyKreskowe_Update
	{
		/// <summary>
		/// Builds the INSTEAD OF UPDATE trigger for AKK_ArtykulyKodyKreskowe. The row is only
		/// written by the cursor loop's own UPDATE, so any check that returns early leaves the
		/// table unchanged and the transaction rolled back.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// A fresh object is built on every call, so a caller that edits the returned object
			// does not affect what later calls return.
			DBStoredObject storedObject = new DBStoredObject();
			// This must be the same name that follows CREATE TRIGGER in _Text, because the text
			// alone decides what the trigger is called in the database. If the two differ, this
			// object and the created trigger carry different names.
			storedObject._Name = "AutoTrigger_AKK_ArtykulyKodyKreskowe_Update";
			// TR marks the object as a trigger, as the other trigger builders do.
			storedObject._Typ = DBStoredObjectTypes.TR;
			// Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every
			// check. For the rest, the key may not change, and the article, split type, content,
			// code and tare must all be set. A changed article or type must exist in its lookup
			// table. The branch-till rule works as in the ARN trigger: it blocks only when the
			// host matches a branch row in STA_Stanowiska and the TAM_TabeleMetadane row marks the
			// table as one-way, deletable and sent. A change to or from NULL also counts as a
			// change. Once any row is found changed, the flag stays set for the rest of the loop.
			// spTZM_ZapiszZmiane runs once after all rows are written.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AKK_ArtykulyKodyKreskowe_Update
ON AKK_ArtykulyKodyKreskowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AKK_ArtykulyKodyKreskowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AKK_ArtykulyKodyKreskowe'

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
    IF UPDATE (AKK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_AKTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj podziału do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zawartość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kod do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_WagaOpakowania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Tara do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (AKK_ARTID)
    BEGIN
        IF EXISTS(SELECT i.AKK_ARTID FROM INSERTED i 
            WHERE AKK_ARTID IS NOT NULL AND AKK_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (AKK_AKTID)
    BEGIN
        IF EXISTS(SELECT i.AKK_AKTID FROM INSERTED i 
            WHERE AKK_AKTID IS NOT NULL AND AKK_AKTID NOT IN (SELECT AKT_ID FROM AKT_ArtykulyKodyKreskoweTypy))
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
    WHERE TAM_TabelaNazwa = 'AKK_ArtykulyKodyKreskowe' 

END 

DECLARE 
    @AKK_ID int, 
    @AKK_ARTID int, 
    @AKK_AKTID tinyint, 
    @AKK_Zawartosc decimal(9, 3), 
    @AKK_Kod nvarchar(50), 
    @AKK_WagaOpakowania decimal(9, 3), 
    @AKK_CechaR nvarchar(25), 
    @AKK_CechaK nvarchar(25), 
    @AKK_Opis nvarchar(50) 

DECLARE 
    @AKK_ID_old int, 
    @AKK_ARTID_old int, 
    @AKK_AKTID_old tinyint, 
    @AKK_Zawartosc_old decimal(9, 3), 
    @AKK_Kod_old nvarchar(50), 
    @AKK_WagaOpakowania_old decimal(9, 3), 
    @AKK_CechaR_old nvarchar(25), 
    @AKK_CechaK_old nvarchar(25), 
    @AKK_Opis_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AKK_ID, 
    AKK_ARTID, 
    AKK_AKTID, 
    AKK_Zawartosc, 
    AKK_Kod, 
    AKK_WagaOpakowania, 
    AKK_CechaR, 
    AKK_CechaK, 
    AKK_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AKK_ID, 
       @AKK_ARTID, 
       @AKK_AKTID, 
       @AKK_Zawartosc, 
       @AKK_Kod, 
       @AKK_WagaOpakowania, 
       @AKK_CechaR, 
       @AKK_CechaK, 
       @AKK_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AKK_ID_old = AKK_ID , 
            @AKK_ARTID_old = AKK_ARTID , 
            @AKK_AKTID_old = AKK_AKTID , 
            @AKK_Zawartosc_old = AKK_Zawartosc , 
            @AKK_Kod_old = AKK_Kod , 
            @AKK_WagaOpakowania_old = AKK_WagaOpakowania , 
            @AKK_CechaR_old = AKK_CechaR , 
            @AKK_CechaK_old = AKK_CechaK , 
            @AKK_Opis_old = AKK_Opis  
        FROM AKK_ArtykulyKodyKreskowe
        WHERE AKK_ID = @AKK_ID

        if (
            @AKK_ID <> @AKK_ID_old or 
            @AKK_ARTID <> @AKK_ARTID_old or 
            @AKK_AKTID <> @AKK_AKTID_old or 
            @AKK_Zawartosc <> @AKK_Zawartosc_old or 
            @AKK_Kod <> @AKK_Kod_old or 
            @AKK_WagaOpakowania <> @AKK_WagaOpakowania_old or 
            (@AKK_CechaR <> @AKK_CechaR_old or (@AKK_CechaR is null and @AKK_CechaR_old is not null) or (@AKK_CechaR is not null and @AKK_CechaR_old is null)) or 
            (@AKK_CechaK <> @AKK_CechaK_old or (@AKK_CechaK is null and @AKK_CechaK_old is not null) or (@AKK_CechaK is not null and @AKK_CechaK_old is null)) or 
            (@AKK_Opis <> @AKK_Opis_old or (@AKK_Opis is null and @AKK_Opis_old is not null) or (@AKK_Opis is not null and @AKK_Opis_old is null)) 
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
    UPDATE AKK_ArtykulyKodyKreskowe with (ROWLOCK) SET 
       AKK_ID = @AKK_ID, 
       AKK_ARTID = @AKK_ARTID, 
       AKK_AKTID = @AKK_AKTID, 
       AKK_Zawartosc = @AKK_Zawartosc, 
       AKK_Kod = @AKK_Kod, 
       AKK_WagaOpakowania = @AKK_WagaOpakowania, 
       AKK_CechaR = @AKK_CechaR, 
       AKK_CechaK = @AKK_CechaK, 
       AKK_Opis = @AKK_Opis 
    WHERE AKK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AKK_ID FROM DELETED) ELSE @AKK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AKK_ArtykulyKodyKreskowe'

END
";
			// In the returned text, the final UPDATE targets DELETED's AKK_ID when exactly one row
			// was updated, and the cursor's AKK_ID when several were. Non-service sessions cannot
			// change the key, so for them both choices give the same row. The branch block also
			// needs the till's last activity date, or GETDATE() when that date is NULL, to be
			// earlier than eleven months from now. For example, an activity date of today is still
			// earlier, so that test passes and the block can fire. If TAM_TabeleMetadane has no
			// row for the table, the two-way default of 1 stays and the block cannot fire.
			return storedObject;
		}
	}
}
