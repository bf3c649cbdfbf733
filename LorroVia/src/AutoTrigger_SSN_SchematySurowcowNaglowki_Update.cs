  
/*
 * Fills a TortaDor.DBStoredObject with an INSTEAD OF UPDATE trigger on
 * SSN_SchematySurowcowNaglowki. Unless APP_NAME() is one of the three service names, the trigger
 * validates the new rows. It also reads the calling station from STA_Stanowiska by HOST_NAME() and
 * the table flags from TAM_TabeleMetadane. A cursor over INSERTED then handles one row at a time:
 * it compares the new values with the stored row, applies the head-office guard, writes the row
 * back with its own UPDATE and logs it through spLOG_ZapiszAuto. Service callers skip validation,
 * guard and logging, but their rows still pass through the same UPDATE.
 */
namespace LorroVia  
{  
    public class AutoTrigger_SSN_SchematySurowcowNaglowki_Update  
    {  
        /// <summary>
        /// IF UPDATE(column) only tells whether a column is named in the SET list, not whether its
        /// value changed. So the key ban, the empty-name test and the KON_Kontrahenci test apply
        /// only when those columns are named. The NULL tests for name, both dates and description
        /// read every new row regardless. LEN ignores trailing spaces, so a name of three spaces
        /// has length 0 and is refused. A NULL SSN_KONID passes, since only non-NULL ids are looked
        /// up in KON_Kontrahenci.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()  
        {  
            var storedObject = new TortaDor.DBStoredObject();  
            // _Name has to match the name after CREATE TRIGGER in _Text, so a rename changes both.
            storedObject._Name = "AutoTrigger_SSN_SchematySurowcowNaglowki_Update";  
            // Inside the loop the stored row is read before that row's UPDATE, so the _old values
            // still hold the pre-update data. If that read were moved after the UPDATE, every
            // comparison would find equal values and the guard would never fire. Name, dates and
            // description are compared with plain <>, which works for non-service callers because
            // the checks above already refused NULLs there. When DELETED holds exactly one row,
            // the UPDATE finds its target by the DELETED key. Example: a single-row statement
            // whose new SSN_ID is 7 but whose DELETED key is 5 updates row 5.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;  
            // Checks run in order and the first failure rolls back the whole statement, so one bad
            // row rejects every row in the batch. The head-office guard allows edits at a branch
            // only while all of these hold: the site is not head office, the table is not two-way
            // and not undeletable, data sending is on, and a key field really changed. The final
            // DATEADD test holds for any activity time earlier than eleven months ahead of now. A
            // change to or from NULL also counts as a change. The log text joins the name with +,
            // so a NULL name gives a NULL entry. spTZM_ZapiszZmiane runs once per statement, after
            // the loop.
            storedObject._Text =  
                @"
CREATE TRIGGER AutoTrigger_SSN_SchematySurowcowNaglowki_Update
ON SSN_SchematySurowcowNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSN_SchematySurowcowNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSN_SchematySurowcowNaglowki'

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
    IF UPDATE (SSN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa schematu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE LEN(i.SSN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_WaznyOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obowiązuje od dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_WaznyDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obowiązuje do dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSN_ID FROM INSERTED i WHERE i.SSN_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSN_KONID)
    BEGIN
        IF EXISTS(SELECT i.SSN_KONID FROM INSERTED i 
            WHERE SSN_KONID IS NOT NULL AND SSN_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'SSN_SchematySurowcowNaglowki' 

END 

DECLARE 
    @SSN_ID int, 
    @SSN_Nazwa nvarchar(50), 
    @SSN_WaznyOd smalldatetime, 
    @SSN_WaznyDo smalldatetime, 
    @SSN_Opis nvarchar(1000), 
    @SSN_KONID int 

DECLARE 
    @SSN_ID_old int, 
    @SSN_Nazwa_old nvarchar(50), 
    @SSN_WaznyOd_old smalldatetime, 
    @SSN_WaznyDo_old smalldatetime, 
    @SSN_Opis_old nvarchar(1000), 
    @SSN_KONID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SSN_ID, 
    SSN_Nazwa, 
    SSN_WaznyOd, 
    SSN_WaznyDo, 
    SSN_Opis, 
    SSN_KONID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SSN_ID, 
       @SSN_Nazwa, 
       @SSN_WaznyOd, 
       @SSN_WaznyDo, 
       @SSN_Opis, 
       @SSN_KONID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SSN_ID_old = SSN_ID , 
            @SSN_Nazwa_old = SSN_Nazwa , 
            @SSN_WaznyOd_old = SSN_WaznyOd , 
            @SSN_WaznyDo_old = SSN_WaznyDo , 
            @SSN_Opis_old = SSN_Opis , 
            @SSN_KONID_old = SSN_KONID  
        FROM SSN_SchematySurowcowNaglowki
        WHERE SSN_ID = @SSN_ID

        if (
            @SSN_ID <> @SSN_ID_old or 
            @SSN_Nazwa <> @SSN_Nazwa_old or 
            @SSN_WaznyOd <> @SSN_WaznyOd_old or 
            @SSN_WaznyDo <> @SSN_WaznyDo_old or 
            @SSN_Opis <> @SSN_Opis_old or 
            (@SSN_KONID <> @SSN_KONID_old or (@SSN_KONID is null and @SSN_KONID_old is not null) or (@SSN_KONID is not null and @SSN_KONID_old is null)) 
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
    UPDATE SSN_SchematySurowcowNaglowki with (ROWLOCK) SET 
       SSN_ID = @SSN_ID, 
       SSN_Nazwa = @SSN_Nazwa, 
       SSN_WaznyOd = @SSN_WaznyOd, 
       SSN_WaznyDo = @SSN_WaznyDo, 
       SSN_Opis = @SSN_Opis, 
       SSN_KONID = @SSN_KONID 
    WHERE SSN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SSN_ID FROM DELETED) ELSE @SSN_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SSN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SSN_ID,
            @LOG_Tabela = 'SSN_SchematySurowcowNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SSN_SchematySurowcowNaglowki'

END
";
            // If no station matches HOST_NAME(), @runOPRID and @runSTAID stay NULL and reach
            // spLOG_ZapiszAuto as NULL, while @runCzyCentrala keeps its default 1 so the guard
            // stays off. A missing TAM_TabeleMetadane row likewise leaves the two-way flag at 1,
            // which also turns the guard off.
            return storedObject;  
        }  
    }  
} 
