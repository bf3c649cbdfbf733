/*
 * Builds a stored-object description that carries the SQL text of an insert trigger on
 * TEL_Telefony, for whatever code consumes TortaDor.DBStoredObject to create in the database. The
 * single static method fills the name, type and script text, then returns the object, and keeps no
 * state between calls. Inside the script, a failed check raises an error with severity 16 and
 * rolls back the transaction, so one bad row stops the whole statement. Rows that pass get an ID,
 * are inserted one by one, and spTZM_ZapiszZmiane is called once with the table name after the
 * loop ends.
 */
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// Holds the script for an INSTEAD OF INSERT trigger on TEL_Telefony that validates rows and
    /// then inserts them one ID at a time.
    /// </summary>
    public class Trigger_TEL_Telefony_Insert
    {
        /// <summary>
        /// Nothing is cached, so each call yields a new object that the caller owns. In the script,
        /// a TEL_ID that is null, 0 or negative, say -3, gets a fresh value from
        /// spPodajIDDlaTabeli, while 42 is kept as 42. If one statement carries two rows with the
        /// same contractor and number, row 1 is inserted and row 2 then finds that pair in
        /// TEL_Telefony and is skipped, so the pair is stored once.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Only the three fields set below are filled here; any other members of the object
            // keep whatever DBStoredObject gives them by default.
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            // Matches the name in the script's CREATE TRIGGER statement, so a change to one needs
            // the same change to the other to keep them in step.
            obj._Name = "Trigger_TEL_Telefony_Insert";
            // TR marks this as a trigger, the same type the other trigger classes in this
            // namespace set.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // A row whose contractor and number pair already exists in TEL_Telefony is skipped
            // silently rather than rejected, and this happens for every app, service sessions
            // included. Validation (existing ID, null contractor or number, unknown contractor,
            // head office rule) runs only outside the three service app names. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID.
            obj._Text = @"
CREATE TRIGGER [dbo].[Trigger_TEL_Telefony_Insert]
ON [dbo].[TEL_Telefony]
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TEL_Telefony'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TEL_Telefony'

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
    IF EXISTS (SELECT i.TEL_ID FROM INSERTED i, TEL_Telefony x WHERE i.TEL_ID = x.TEL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.TEL_ID FROM INSERTED i WHERE i.TEL_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kontrahent.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.TEL_ID FROM INSERTED i WHERE i.TEL_Numer IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Telefon.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS(SELECT i.TEL_KONID FROM INSERTED i 
        WHERE TEL_KONID IS NOT NULL AND TEL_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'TEL_Telefony' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TEL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TEL_ID FROM #TEL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    if exists(select 1 from TEL_Telefony t join #TEL_Dodane i on t.TEL_KONID = i.TEL_KONID and t.TEL_Numer = i.TEL_Numer and i.NrWiersza_Dodane = @nr_wiersza)
    begin
        continue
    end

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TEL_Telefony', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END



    INSERT INTO TEL_Telefony with (ROWLOCK) (
       TEL_ID, 
       TEL_KONID, 
       TEL_Numer, 
       TEL_CzyWysylac ) 
    SELECT
       @ustalony_id, 
       TEL_KONID, 
       TEL_Numer, 
       TEL_CzyWysylac 
    FROM #TEL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TEL_Telefony'



END
";
            // The script is one verbatim string that holds a single CREATE TRIGGER batch, with no
            // GO separators inside it.
            return obj;
        }
    }
}
