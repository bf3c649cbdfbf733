/*
 * Produces the definition of an INSTEAD OF INSERT trigger for ZDI_ZywienieDiety as a
 * DBStoredObject holding a name, a type tag and T-SQL text made of a leading line break plus one
 * verbatim block. The trigger checks rows and the head-office rule only for connections whose
 * APP_NAME() is not one of three service names. For every connection it then copies the rows one
 * at a time through a cursor and calls spTZM_ZapiszZmiane once per statement. Nothing reaches the
 * server until a caller executes the text.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger on ZDI_ZywienieDiety. It follows the same sequence as
    /// the other insert triggers: validation, the head-office check, ID assignment per row, a log
    /// entry, and a change record through spTZM_ZapiszZmiane.
    /// </summary>
    public class AutoTrigger_ZDI_ZywienieDiety_Insert
    {
        /// <summary>
        /// Static and stateless: each call builds a new object from constant strings, so repeated
        /// calls give definitions with identical name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object starts empty and is filled only by the three assignments below.
            DBStoredObject dbStoredObject = new DBStoredObject();

			// The name must match the name in the CREATE TRIGGER text.
			dbStoredObject._Name = "AutoTrigger_ZDI_ZywienieDiety_Insert";
			// Each of these trigger builders sets the same type tag; only the name and the text
			// differ from table to table.
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
			// CREATE TRIGGER must open its batch, and the leading line break is only whitespace
			// before it. In the text, ID assignment works like this: a row sent with ZDI_ID NULL
			// or 0 gives ISNULL 0, 0 <= 0, so spPodajIDDlaTabeli supplies the ID, while a row sent
			// with 57 keeps 57. A null last-activity date becomes GETDATE(), which is always
			// earlier than eleven months ahead, so that date test passes. Any failed check calls
			// ROLLBACK TRAN, which undoes the caller's whole transaction, not just this insert.
			dbStoredObject._Text="\r\n"; 
			// Only Skrot and Nazwa are validated here; Opis, Stawka and CzyIndywidualna are copied
			// through unchecked. A null or empty Skrot is rejected before the duplicate test,
			// because a null never matches in an equality join. Each row is matched back by its
			// number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
			dbStoredObject._Text+=@"CREATE TRIGGER AutoTrigger_ZDI_ZywienieDiety_Insert
ON ZDI_ZywienieDiety
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZDI_ZywienieDiety'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZDI_ZywienieDiety'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i, ZDI_ZywienieDiety x WHERE i.ZDI_ID = x.ZDI_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE i.ZDI_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID from inserted i where len(i.ZDI_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i, ZDI_ZywienieDiety x WHERE i.ZDI_Skrot = x.ZDI_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE i.ZDI_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZDI_ID FROM INSERTED i WHERE LEN(i.ZDI_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'ZDI_ZywienieDiety' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZDI_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZDI_ID FROM #ZDI_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZDI_ZywienieDiety', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZDI_ZywienieDiety with (ROWLOCK) (
       ZDI_ID, 
       ZDI_Skrot, 
       ZDI_Nazwa, 
       ZDI_Opis, 
       ZDI_Stawka, 
       ZDI_CzyIndywidualna ) 
    SELECT
       @ustalony_id, 
       ZDI_Skrot, 
       ZDI_Nazwa, 
       ZDI_Opis, 
       ZDI_Stawka, 
       ZDI_CzyIndywidualna 
    FROM #ZDI_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ZDI_Nazwa
        FROM #ZDI_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ZDI_ZywienieDiety',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZDI_ZywienieDiety'

END
";

            // The log text copies ZDI_Nazwa into an NVARCHAR(100) variable, so a longer name is
            // cut to 100 characters in the entry. The returned object is only the definition;
            // running it is up to the caller.
            return dbStoredObject;
        }
    }
}
