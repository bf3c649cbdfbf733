/*
 * Returns, as a DBStoredObject, the script of an INSTEAD OF INSERT trigger on SXL_SspXFel. Unless
 * the connection carries one of the three application names in the script, the batch is refused
 * when an inserted SXL_ID already exists, when SXL_SSPID or SXL_FELID is NULL or refers to no row
 * of SSP_StanowiskaSprzedazy or FEL_FunkcjeEkranuListyRachunkow, or when the head-office rule
 * fires. Accepted rows are then inserted one per cursor step with five columns.
 */
#region using
using TortaDor;
#endregion

namespace LorroVia
{
    /// <summary>
    /// Only a static factory lives here; each call builds its object anew from literals.
    /// </summary>
    public class AutoTrigger_SXL_SspXFel_Insert
    {
        /// <summary>
        /// Create stored object.
        /// </summary>
        /// <returns>Return created stored object.</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // SXL_Kolejnosc and SXL_Parametry are copied from the insert as given; the trigger
            // puts no NULL or range check on them. For example, two rows with the same SXL_SSPID,
            // SXL_FELID and SXL_Kolejnosc both pass every check in the trigger.
            DBStoredObject storedObject = new DBStoredObject();
            // Kept equal by hand to the trigger name written after CREATE TRIGGER in the script.
            storedObject._Name = "AutoTrigger_SXL_SspXFel_Insert";
            // TR marks a trigger. Every rejection raises severity 16, rolls back and returns
            // before the cursor starts, so no row of a refused batch is written; the first failing
            // check, in written order, chooses the message.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The station lookup uses HOST_NAME(). If no station row matches, @runCzyCentrala
            // stays 1 and the head-office block cannot fire. An ID of zero or below, or NULL, gets
            // a new ID from spPodajIDDlaTabeli. Each row is matched back by its number in a
            // numbered copy of INSERTED, so it is inserted once, under its own ID.
            storedObject._Text =
@"
CREATE TRIGGER AutoTrigger_SXL_SspXFel_Insert
ON SXL_SspXFel
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXL_SspXFel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXL_SspXFel'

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
    IF EXISTS (SELECT i.SXL_ID FROM INSERTED i, SXL_SspXFel x WHERE i.SXL_ID = x.SXL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXL_ID FROM INSERTED i WHERE i.SXL_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXL_ID FROM INSERTED i WHERE i.SXL_FELID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Funkcja listy rachunków.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXL_SSPID FROM INSERTED i 
        WHERE SXL_SSPID IS NOT NULL AND SXL_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXL_FELID FROM INSERTED i 
        WHERE SXL_FELID IS NOT NULL AND SXL_FELID NOT IN (SELECT FEL_ID FROM FEL_FunkcjeEkranuListyRachunkow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FEL_FunkcjeEkranuListyRachunkow.'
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
    WHERE TAM_TabelaNazwa = 'SXL_SspXFel' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXL_ID FROM #SXL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXL_SspXFel', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXL_SspXFel with (ROWLOCK) (
       SXL_ID, 
       SXL_SSPID, 
       SXL_FELID, 
       SXL_Kolejnosc, 
       SXL_Parametry ) 
    SELECT
       @ustalony_id, 
       SXL_SSPID, 
       SXL_FELID, 
       SXL_Kolejnosc, 
       SXL_Parametry 
    FROM #SXL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXL_SspXFel'

END
";
            // Head-office rule worked through: a station whose site has VSSP_CzyCentrala 0, with
            // TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0, TAM_CzyWysylacDane 1 and
            // a NULL last activity (read as GETDATE(), earlier than GETDATE() plus 11 months), has
            // its insert refused; setting any one of those TAM flags the other way lets it
            // through.
            return storedObject;
        }
    }
}
