/*
 * Builds a type TR DBStoredObject holding an INSTEAD OF INSERT trigger on FXO_FplXOpg, so the
 * trigger, not the original statement, writes the rows. Control runs through three stages. First
 * come checks on INSERTED and on the host's station. Then a cursor loop settles each row's ID and
 * inserts that row. Last comes one spTZM_ZapiszZmiane call. A failing check raises severity 16,
 * rolls back the whole transaction and returns, so nothing is inserted or logged.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FXO_FplXOpg_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The inner INSERT into FXO_FplXOpg does not fire this trigger again, because SQL
            // Server does not re-enter an INSTEAD OF trigger for a statement the trigger issues on
            // its own table. #FXO_Dodane and the LOCAL cursor exist only for this trigger run. The
            // cursor is closed and deallocated before the change log call. That call runs once per
            // statement, not once per row, and it also runs when INSERTED is empty and the loop
            // inserts nothing.
            DBStoredObject obj = new DBStoredObject();
            // Worked case: inserting three rows whose FXO_ID values are 0, 57 and NULL sends the
            // first and third through spPodajIDDlaTabeli, one call each, while the second keeps
            // 57. Which generated ID goes to which row follows cursor order, and ROW_NUMBER() OVER
            // (ORDER BY (SELECT NULL)) leaves that order unspecified. Only FXO_FPLID, FXO_OPGID,
            // FXO_Kwota and FXO_MinimalnaKwota are copied from the inserted values; no other
            // column is carried over.
            obj._Name = "AutoTrigger_FXO_FplXOpg_Insert";
            // The checks inside the APP_NAME() block run in a fixed order, and only the first
            // failure is reported. The order is: an FXO_ID already in the table, then a null
            // FXO_FPLID, FXO_OPGID or FXO_Kwota, then an FXO_FPLID missing from
            // FPL_FormyPlatnosci, then an FXO_OPGID missing from OPG_OperatorzyGrupy. These data
            // checks come before the station lookup, so bad rows fail with their own message
            // before the central-only rule is tested. A null FXO_ID matches nothing in the
            // duplicate test, and FXO_MinimalnaKwota is not checked.
            obj._Typ = DBStoredObjectTypes.TR;
            // Validation and the central-only rule are skipped when APP_NAME() is one of the three
            // listed names. Those sessions still get ID assignment and the change log. The branch
            // block fires only when the station is not central, the table is one-way, removable
            // and sent, and the station's last activity is earlier than eleven months ahead. A
            // missing station row leaves @runCzyCentrala at 1, so nothing is blocked. Rows with
            // FXO_ID null or at most 0 get a new ID from spPodajIDDlaTabeli, one per cursor row.
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_FXO_FplXOpg_Insert
ON FXO_FplXOpg
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FXO_FplXOpg'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FXO_FplXOpg'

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
    IF EXISTS (SELECT i.FXO_ID FROM INSERTED i, FXO_FplXOpg x WHERE i.FXO_ID = x.FXO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FXO_ID FROM INSERTED i WHERE i.FXO_FPLID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Forma rabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FXO_ID FROM INSERTED i WHERE i.FXO_OPGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa operatorów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FXO_ID FROM INSERTED i WHERE i.FXO_Kwota IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kwota limitu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FXO_FPLID FROM INSERTED i 
        WHERE FXO_FPLID IS NOT NULL AND FXO_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FXO_OPGID FROM INSERTED i 
        WHERE FXO_OPGID IS NOT NULL AND FXO_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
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
    WHERE TAM_TabelaNazwa = 'FXO_FplXOpg' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #FXO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, FXO_ID FROM #FXO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'FXO_FplXOpg', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO FXO_FplXOpg with (ROWLOCK) (
       FXO_ID, 
       FXO_FPLID, 
       FXO_OPGID, 
       FXO_Kwota, 
       FXO_MinimalnaKwota ) 
    SELECT
       @ustalony_id, 
       FXO_FPLID, 
       FXO_OPGID, 
       FXO_Kwota, 
       FXO_MinimalnaKwota 
    FROM #FXO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'FXO_FplXOpg'

END
";
            return obj;
        }

    }
}
