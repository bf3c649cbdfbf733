/*
 * Describes, as a stored-object descriptor, an INSTEAD OF INSERT trigger on BON_Bony that checks
 * new rows and then writes them itself. The trigger skips its checks for three listed APP_NAME()
 * values and otherwise stops at the first failed check with an error and a rollback. Rows that
 * pass are inserted one at a time with an ID that is either supplied or obtained from
 * spPodajIDDlaTabeli. dbo.spTZM_ZapiszZmiane is called once with the table name at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The checks run in this order: an inserted BON_ID already in the table, then a null BON_Kod,
    /// then a null BON_BTBID. After that come references that must exist when not null: BTBID in
    /// BTB_BonyTypyBonow, KONID in KON_Kontrahenci, FRBID in FRB_FormyRabatowania, FPLID in
    /// FPL_FormyPlatnosci, OPRID in OPR_Operatorzy and STAID in STA_Stanowiska. BON_DSRID is stored
    /// but not checked against any table.
    /// </summary>
    public class AutoTrigger_BON_Bony_Insert
    {
        /// <summary>
        /// Builds a fresh descriptor on each call. It is typed as Trigger, and its text is the
        /// complete CREATE TRIGGER statement.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The central-only rule comes last. It uses the most recently active STA_Stanowiska
            // row for HOST_NAME() and the TAM_TabeleMetadane row for BON_Bony. It blocks only when
            // the station is not central, two-way sending and non-deletable are 0, sending is 1,
            // and the activity date (GETDATE() if null) is earlier than 11 months from now. A
            // missing station row keeps the central flag at 1, and a missing TAM row keeps two-way
            // at 1; either one lets the insert through.
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            // Must equal the name in the CREATE TRIGGER text so the stored object and the
            // installed trigger refer to the same thing.
            result._Name = "AutoTrigger_BON_Bony_Insert";
            // The two null-field error messages in the text name the fields Kod and Typ, while the
            // columns they test are BON_Kod and BON_BTBID.
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // INSTEAD OF INSERT means this trigger writes the rows itself. Any BON_ column left
            // out of its INSERT ... SELECT list is never stored, so new columns must be added
            // there as well.
            result._Text = @"
CREATE TRIGGER AutoTrigger_BON_Bony_Insert
ON BON_Bony
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BON_Bony'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BON_Bony'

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
    IF EXISTS (SELECT i.BON_ID FROM INSERTED i, BON_Bony x WHERE i.BON_ID = x.BON_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BON_ID FROM INSERTED i WHERE i.BON_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kod.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BON_ID FROM INSERTED i WHERE i.BON_BTBID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BON_BTBID FROM INSERTED i 
        WHERE BON_BTBID IS NOT NULL AND BON_BTBID NOT IN (SELECT BTB_ID FROM BTB_BonyTypyBonow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BTB_BonyTypyBonow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BON_KONID FROM INSERTED i 
        WHERE BON_KONID IS NOT NULL AND BON_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BON_FRBID FROM INSERTED i 
        WHERE BON_FRBID IS NOT NULL AND BON_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BON_FPLID FROM INSERTED i 
        WHERE BON_FPLID IS NOT NULL AND BON_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BON_OPRID FROM INSERTED i 
        WHERE BON_OPRID IS NOT NULL AND BON_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BON_STAID FROM INSERTED i 
        WHERE BON_STAID IS NOT NULL AND BON_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'BON_Bony' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #BON_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, BON_ID FROM #BON_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'BON_Bony', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO BON_Bony with (ROWLOCK) (
       BON_ID, 
       BON_Kod, 
       BON_BTBID, 
       BON_KONID, 
       BON_FRBID, 
       BON_FPLID, 
       BON_Wartosc, 
       BON_DataWaznosci, 
       BON_Opis, 
       BON_CzasStworzenia, 
       BON_OPRID, 
       BON_STAID, 
       BON_CzasWykorzystania, 
       BON_DSRID ) 
    SELECT
       @ustalony_id, 
       BON_Kod, 
       BON_BTBID, 
       BON_KONID, 
       BON_FRBID, 
       BON_FPLID, 
       BON_Wartosc, 
       BON_DataWaznosci, 
       BON_Opis, 
       BON_CzasStworzenia, 
       BON_OPRID, 
       BON_STAID, 
       BON_CzasWykorzystania, 
       BON_DSRID 
    FROM #BON_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'BON_Bony'

END
";

            // The insert phase of the returned text runs for every caller. INSERTED is copied into
            // a temp table with arbitrary row numbers, and a cursor inserts each row alone by its
            // number, so rows with equal or null IDs stay separate. A BON_ID that is null, 0 or
            // negative takes the output of spPodajIDDlaTabeli, and a positive one is kept. For
            // example, IDs (0, 57) become (returned ID, 57). Each row writes the fourteen listed
            // columns.
            return result;
        }
    }
}
