/*
 * Produces the definition of an INSTEAD OF INSERT trigger on SXE_SspXFep as a DBStoredObject whose
 * name, type and SQL text are set here and returned. The trigger first tests the whole inserted
 * batch: IDs that already exist in the table, NULL in any of SXE_SSPID, SXE_FEPID, SXE_PozycjaX or
 * SXE_PozycjaY, references to missing SSP_StanowiskaSprzedazy or FEP_FunkcjeEkranuPos rows, and a
 * head-office rule. Only after every test passes does it write rows one by one from a numbered
 * temporary copy of INSERTED.
 */
#region using
using TortaDor;
#endregion

namespace LorroVia
{
    /// <summary>
    /// Has a single static factory and no fields, so calling CreateStoredObject twice gives two
    /// separate objects with the same content.
    /// </summary>
    public class AutoTrigger_SXE_SspXFep_Insert
    {
        /// <summary>
        /// Create stored object.
        /// </summary>
        /// <returns>Return created stored object.</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // In the script, ROW_NUMBER is ordered by (SELECT NULL), so the numbers follow no
            // column and rows may be inserted, and receive generated IDs, in any order; the
            // numbers only let the cursor find its source row in #SXE_Dodane. The temporary table
            // is created inside the trigger, so it is dropped when the trigger ends.
            DBStoredObject storedObject = new DBStoredObject();
            // _Name has to match the name after CREATE TRIGGER in the script; both are literal
            // strings and nothing here keeps them in step.
            storedObject._Name = "AutoTrigger_SXE_SspXFep_Insert";
            // TR marks the object as a trigger. Each failing check raises a severity 16 error,
            // rolls back the transaction and returns before any row is written, so one bad row
            // stops the whole insert statement; the checks run in written order and the first one
            // that fails sets the message.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Connections named S4HSerwis, S4HSerwisApp or SQLRemoting skip every check, including
            // the required-position and head-office checks. Each row still gets a generated ID if
            // its own ID is zero or below, or NULL. Each row is matched back by its number in a
            // numbered copy of INSERTED, so it is inserted once, under its own ID. The change is
            // recorded once per statement by spTZM_ZapiszZmiane.
            storedObject._Text =
@"
CREATE TRIGGER AutoTrigger_SXE_SspXFep_Insert
ON SXE_SspXFep
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXE_SspXFep'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXE_SspXFep'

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
    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i, SXE_SspXFep x WHERE i.SXE_ID = x.SXE_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola SXE_SSPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_FEPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola SXE_FEPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_PozycjaX IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola SXE_PozycjaX.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_PozycjaY IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola SXE_PozycjaY.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXE_SSPID FROM INSERTED i 
        WHERE SXE_SSPID IS NOT NULL AND SXE_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXE_FEPID FROM INSERTED i 
        WHERE SXE_FEPID IS NOT NULL AND SXE_FEPID NOT IN (SELECT FEP_ID FROM FEP_FunkcjeEkranuPos))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FEP_FunkcjeEkranuPos.'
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
    WHERE TAM_TabelaNazwa = 'SXE_SspXFep' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXE_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXE_ID FROM #SXE_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXE_SspXFep', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXE_SspXFep with (ROWLOCK) (
       SXE_ID, 
       SXE_SSPID, 
       SXE_FEPID, 
       SXE_PozycjaX, 
       SXE_PozycjaY, 
       SXE_CzyUkryty ) 
    SELECT
       @ustalony_id, 
       SXE_SSPID, 
       SXE_FEPID, 
       SXE_PozycjaX, 
       SXE_PozycjaY, 
       SXE_CzyUkryty 
    FROM #SXE_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXE_SspXFep'

END
";
            // The head-office rule fires only for a station whose site has VSSP_CzyCentrala 0
            // while TAM_TabeleMetadane gives TAM_CzyWysylkaDwukierunkowa 0,
            // TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1; @runCzyBylaZmianaIstotnychPol
            // is never changed from 1. If TAM has no row for SXE_SspXFep, two-way sending keeps
            // its default 1 and the rule cannot fire. A NULL activity date becomes GETDATE(),
            // which is below GETDATE() plus 11 months, so that part holds. SXE_CzyUkryty is copied
            // as given with no check.
            return storedObject;
        }
    }
}
