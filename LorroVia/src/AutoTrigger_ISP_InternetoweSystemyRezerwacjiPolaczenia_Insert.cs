/*
 * Produces the text of a SQL Server trigger that replaces an INSERT on
 * ISP_InternetoweSystemyRezerwacjiPolaczenia with its own inserts. The trigger first validates the
 * incoming rows as a whole: duplicate keys, required columns and two foreign references. It then
 * looks up the calling station and the table's TAM_TabeleMetadane flags to decide whether the
 * head-office rule blocks the insert. After that it copies INSERTED into a numbered temp table and
 * walks it with a cursor, settling each row's ISP_ID before writing it. Finally it calls
 * spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an INSTEAD OF INSERT trigger for ISP_InternetoweSystemyRezerwacjiPolaczenia. The
    /// checks run once for the whole statement, and then each row is written one at a time.
    /// </summary>
    public class AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Insert
    {
        /// <summary>
        /// The changed-fields flag starts at 1 here because every insert counts as a change. On a
        /// non-head-office station the rule is then decided by the TAM flags and the activity date.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new DBStoredObject, so every caller gets its own instance holding
            // the name, type and SQL text.
            DBStoredObject so = new DBStoredObject();
            // _Name is the same string as the trigger name in the CREATE TRIGGER statement
            // assigned to _Text below.
            so._Name = "AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Insert";
            // The SQL below runs its checks only when APP_NAME is none of the three listed values.
            // It refuses any incoming ISP_ID already in the table, and NULL ISRID, Nazwa, Adres,
            // Port, UserID, Haslo or ParametryPolaczenia. It also refuses an empty Nazwa; LEN
            // ignores trailing spaces, so a name of only spaces also fails. A non-NULL ISRID or
            // OPRID must exist in ISR_InternetoweSystemyRezerwacji or OPR_Operatorzy, and a NULL
            // OPRID passes. The first failing check raises a severity 16 error, rolls back and
            // returns, so no row is written.
            so._Typ = DBStoredObjectTypes.TR;
            // An ISP_ID that is NULL or <= 0 gets a new value from spPodajIDDlaTabeli. For
            // example, ISP_ID 0 yields a generated id, while ISP_ID 57 is kept as 57. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID. The station lookup uses HOST_NAME with TOP 1 by latest activity.
            // If no station matches, @runCzyCentrala stays 1 and the insert is allowed.
            so._Text = @"
CREATE TRIGGER AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Insert
ON ISP_InternetoweSystemyRezerwacjiPolaczenia
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ISP_InternetoweSystemyRezerwacjiPolaczenia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ISP_InternetoweSystemyRezerwacjiPolaczenia'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i, ISP_InternetoweSystemyRezerwacjiPolaczenia x WHERE i.ISP_ID = x.ISP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_ISRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj systemu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE LEN(i.ISP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_Adres IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Adres serwera.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_Port IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Port serwera.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_UserID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa użytkownika.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_Haslo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <P>Hasło użytkownika.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ISP_ID FROM INSERTED i WHERE i.ISP_ParametryPolaczenia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Dodatkowe parametry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ISP_ISRID FROM INSERTED i 
        WHERE ISP_ISRID IS NOT NULL AND ISP_ISRID NOT IN (SELECT ISR_ID FROM ISR_InternetoweSystemyRezerwacji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ISR_InternetoweSystemyRezerwacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ISP_OPRID FROM INSERTED i 
        WHERE ISP_OPRID IS NOT NULL AND ISP_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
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
    WHERE TAM_TabelaNazwa = 'ISP_InternetoweSystemyRezerwacjiPolaczenia' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ISP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ISP_ID FROM #ISP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ISP_InternetoweSystemyRezerwacjiPolaczenia', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ISP_InternetoweSystemyRezerwacjiPolaczenia with (ROWLOCK) (
       ISP_ID, 
       ISP_ISRID, 
       ISP_Nazwa, 
       ISP_Adres, 
       ISP_Port, 
       ISP_UserID, 
       ISP_Haslo, 
       ISP_ParametryPolaczenia, 
       ISP_RodzajSystemuPosredniczacego, 
       ISP_OPRID, 
       ISP_CzyZablokowany, 
       ISP_DataOstatniegoOdczytuDanych ) 
    SELECT
       @ustalony_id, 
       ISP_ISRID, 
       ISP_Nazwa, 
       ISP_Adres, 
       ISP_Port, 
       ISP_UserID, 
       ISP_Haslo, 
       ISP_ParametryPolaczenia, 
       ISP_RodzajSystemuPosredniczacego, 
       ISP_OPRID, 
       ISP_CzyZablokowany, 
       ISP_DataOstatniegoOdczytuDanych 
    FROM #ISP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ISP_InternetoweSystemyRezerwacjiPolaczenia'

END
";
            // When no TAM_TabeleMetadane row matches, @runCzyWysylkaDwukierunkowa stays 1 and the
            // head-office block cannot fire. The activity test compares against now plus 11
            // months. A station last active today, or with NULL activity replaced by getdate(),
            // therefore satisfies it. Sessions with one of the three listed APP_NAME values go
            // straight to the cursor. The cursor reads #ISP_Dodane rather than INSERTED so each
            // INSERT can pick its row by NrWiersza_Dodane. spTZM_ZapiszZmiane runs once per
            // statement, after the loop has inserted every row.
            return so;
        }
    }
}
