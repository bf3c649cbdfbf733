/*
 * Builds the descriptor for an SQL Server INSTEAD OF INSERT trigger on
 * ZMN_ZestawyModyfikacjeNazwy, with the trigger's name, type and full CREATE TRIGGER text. For
 * connections whose APP_NAME() is none of the three service names, the trigger rejects the whole
 * batch with RAISERROR and a rollback if it finds a clashing ID, an existing language and
 * modification-group pair, a missing or empty field, or a link to an absent ZGM or JEZ row. It
 * then reads the workstation and table metadata to decide whether a branch may add rows. Every
 * connection then inserts the rows one at a time through a cursor and calls spTZM_ZapiszZmiane
 * once for the table.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for ZMN_ZestawyModyfikacjeNazwy, which checks rows and
    /// assigns ids before inserting.
    /// </summary>
    public class AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Insert
    {
        /// <summary>
        /// Static and stateless, so each call returns a separate descriptor. The method only fills
        /// fields and runs nothing against the database. Whatever receives the object decides when
        /// the SQL in _Text is executed.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are set here; any other fields of the descriptor keep the
            // values its constructor gives them.
            var obj = new TortaDor.DBStoredObject();
            // The same name appears in the CREATE TRIGGER statement inside _Text. Renaming one
            // without the other leaves the descriptor naming a trigger that its text does not
            // create.
            obj._Name = @"AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Insert";
            // TR marks the object as a trigger, which matches the CREATE TRIGGER statement in
            // _Text. In that SQL, the language and group pair check runs before the NULL checks,
            // so a row with a NULL JEZID or ZGMID never matches an existing pair and is caught by
            // the later NULL check instead. LEN ignores trailing spaces, so a name made only of
            // spaces has length 0 and is rejected as empty. If no workstation row matches
            // HOST_NAME(), the branch flag keeps its default of 1 and inserts go through. Service
            // connections skip all the checks but still get the inserts and the final
            // spTZM_ZapiszZmiane call.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The (JEZID, ZGMID) duplicate check compares incoming rows only with rows already in
            // the table, not with each other, so two new rows in one batch with the same pair both
            // pass. Here the headquarters block fires whenever a branch has the flags set, because
            // the changed-fields flag starts at 1. An id that is NULL or at most 0 gets a new
            // value from spPodajIDDlaTabeli. Each row is matched back by its number in a numbered
            // copy of INSERTED, so it is inserted once, under its own ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Insert
ON ZMN_ZestawyModyfikacjeNazwy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZMN_ZestawyModyfikacjeNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZMN_ZestawyModyfikacjeNazwy'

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
    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i, ZMN_ZestawyModyfikacjeNazwy x WHERE i.ZMN_ID = x.ZMN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i, ZMN_ZestawyModyfikacjeNazwy x 
    WHERE  i.ZMN_JEZID = x.ZMN_JEZID  and  i.ZMN_ZGMID = x.ZMN_ZGMID )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Jezyk i Grupa modyfikacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE i.ZMN_ZGMID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa modyfikacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE i.ZMN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Jezyk.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE i.ZMN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE LEN(i.ZMN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZMN_ZGMID FROM INSERTED i 
        WHERE ZMN_ZGMID IS NOT NULL AND ZMN_ZGMID NOT IN (SELECT ZGM_ID FROM ZGM_ZestawyGrupyModyfikacji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGM_ZestawyGrupyModyfikacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZMN_JEZID FROM INSERTED i 
        WHERE ZMN_JEZID IS NOT NULL AND ZMN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'ZMN_ZestawyModyfikacjeNazwy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZMN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZMN_ID FROM #ZMN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZMN_ZestawyModyfikacjeNazwy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZMN_ZestawyModyfikacjeNazwy with (ROWLOCK) (
       ZMN_ID, 
       ZMN_ZGMID, 
       ZMN_JEZID, 
       ZMN_Nazwa, 
       ZMN_Opis ) 
    SELECT
       @ustalony_id, 
       ZMN_ZGMID, 
       ZMN_JEZID, 
       ZMN_Nazwa, 
       ZMN_Opis 
    FROM #ZMN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZMN_ZestawyModyfikacjeNazwy'

END
";

            // The text is returned exactly as written, with no placeholders filled in, so any
            // change to the trigger has to be made in the string literal above.
            return obj;

        }
    }
}
