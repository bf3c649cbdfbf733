/*
 * Produces the SQL Server definition of an INSTEAD OF INSERT trigger on
 * RPG_RozliczenieProdukcjiGrupy and returns it as a DBStoredObject. The SQL text is joined from
 * several string pieces in a fixed order. For client applications other than the three service
 * names, the trigger validates the new rows. It also looks up the calling workstation and the
 * table's TAM metadata, and may reject the insert. It then stores each row itself, one at a time
 * with its own ID, and finally calls spTZM_ZapiszZmiane for the table.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RPG_RozliczenieProdukcjiGrupy_Insert
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call and only builds text; nothing is sent to a
        /// database here. The SQL comes from four pieces joined in order: the header, the
        /// validation and cursor body, the change-log call, and the closing END.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_RPG_RozliczenieProdukcjiGrupy_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // As an INSTEAD OF INSERT trigger it stores none of the caller's rows by itself; they
            // reach the table only through the INSERT in the cursor loop, which does not fire this
            // trigger again. A failed check raises severity 16, rolls back the caller's whole
            // transaction and returns. LEN ignores trailing spaces, so a name of three spaces
            // gives LEN 0 and is rejected. When no STA row matches HOST_NAME(), @runCzyCentrala
            // stays 1 and the workstation check never blocks. A missing activity date becomes
            // GETDATE(), which is always below GETDATE() plus 11 months.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RPG_RozliczenieProdukcjiGrupy_Insert
ON RPG_RozliczenieProdukcjiGrupy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON
";
            // For callers other than the service applications, rejects the whole statement if any
            // row repeats an existing ID, has a null or non-positive Nr, repeats an existing Nr,
            // or has a null or empty name, or names a parent that is not yet in the table. The
            // parent lookup reads only rows already stored, so a parent inserted in the same
            // statement is rejected. Within the loop, a row with ID 0 or null gets a new ID from
            // spPodajIDDlaTabeli, while a positive ID is kept. Each row is matched back by its
            // number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            dbObj._Text += @"
DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPG_RozliczenieProdukcjiGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPG_RozliczenieProdukcjiGrupy'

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
    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i, RPG_RozliczenieProdukcjiGrupy x WHERE i.RPG_ID = x.RPG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE i.RPG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE i.RPG_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i, RPG_RozliczenieProdukcjiGrupy x WHERE i.RPG_Nr = x.RPG_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE i.RPG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPG_ID FROM INSERTED i WHERE LEN(i.RPG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RPG_RPGIDNadrzednej FROM INSERTED i 
        WHERE RPG_RPGIDNadrzednej IS NOT NULL AND RPG_RPGIDNadrzednej NOT IN (SELECT RPG_ID FROM RPG_RozliczenieProdukcjiGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RPG_RozliczenieProdukcjiGrupy.'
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
    WHERE TAM_TabelaNazwa = 'RPG_RozliczenieProdukcjiGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RPG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RPG_ID FROM #RPG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RPG_RozliczenieProdukcjiGrupy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RPG_RozliczenieProdukcjiGrupy with (ROWLOCK) (
       RPG_ID, 
       RPG_Nr, 
       RPG_Nazwa, 
       RPG_RPGIDNadrzednej ) 
    SELECT
       @ustalony_id, 
       RPG_Nr, 
       RPG_Nazwa, 
       RPG_RPGIDNadrzednej 
    FROM #RPG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane
";
            // Appended after the cursor loop, so spTZM_ZapiszZmiane runs once per INSERT
            // statement, for service callers too, after every row is stored. An ID of -5 is
            // treated like 0 or null, because ISNULL(-5,0) <= 0 sends it to spPodajIDDlaTabeli,
            // while an ID of 12 is stored as 12.
            dbObj._Text = dbObj._Text + @"
exec dbo.spTZM_ZapiszZmiane 'RPG_RozliczenieProdukcjiGrupy'
";
            // Closes the BEGIN opened in the header piece, so it must stay the last text appended.
            dbObj._Text = dbObj._Text + @"
END
";
            return dbObj;
        }
    }
}
