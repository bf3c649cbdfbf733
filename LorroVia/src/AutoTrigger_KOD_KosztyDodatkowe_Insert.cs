/*
 * Builds the definition of an INSTEAD OF INSERT trigger on KOD_KosztyDodatkowe as a DBStoredObject
 * holding its name, the TR type and the CREATE TRIGGER text. The trigger validates the inserted
 * cost rows and reads workstation and table metadata to apply the head-office rule. It then stores
 * the rows one at a time through a cursor, each with its final ID. CreateStoredObject is the
 * single static entry point and builds a new object on every call.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOD_KosztyDodatkowe_Insert
    {
        /// <summary>
        /// Returns a new DBStoredObject on every call; no state is kept between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sto = new DBStoredObject();

            // Kept identical to the trigger name in the CREATE TRIGGER statement of _Text.
            sto._Name = @"AutoTrigger_KOD_KosztyDodatkowe_Insert";
            // The checks run in a fixed order, and the first failure decides the message: ID
            // already stored, then null KOD_Nazwa, then empty KOD_Nazwa, then unknown
            // KOD_WALIDStalej, KOD_KONID, KOD_ARTID and KOD_FPLID. The empty-name test uses LEN,
            // which ignores trailing spaces, so a name of three spaces has LEN 0 and is rejected.
            // Each of the four reference columns may be null; only a non-null value missing from
            // WAL_Waluty, KON_Kontrahenci, ART_Artykuly or FPL_FormyPlatnosci fails. The duplicate
            // test looks only at stored rows, not at other rows of the same batch.
            sto._Typ = DBStoredObjectTypes.TR;
            // Checks run only when APP_NAME() is not one of the three service names, so sync
            // traffic bypasses validation and the head-office rule. Each failing check raises
            // severity 16, rolls back the caller's transaction and stops. The head-office rule
            // blocks only when the workstation matched on HOST_NAME() is not head office and TAM
            // metadata marks the table one-way, deletable and sent. Defaults stand when no STA or
            // TAM row matches, which lets the insert through. Rows with a null or non-positive
            // KOD_ID get an id from spPodajIDDlaTabeli, and rows with a positive id keep it. Each
            // row is matched back by its number in a numbered copy of INSERTED, so it is inserted
            // once, under its own ID. spTZM_ZapiszZmiane runs once after the loop, even for an
            // empty insert.
            sto._Text = @"
CREATE TRIGGER AutoTrigger_KOD_KosztyDodatkowe_Insert
ON KOD_KosztyDodatkowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOD_KosztyDodatkowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOD_KosztyDodatkowe'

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
    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i, KOD_KosztyDodatkowe x WHERE i.KOD_ID = x.KOD_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE LEN(i.KOD_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOD_WALIDStalej FROM INSERTED i 
        WHERE KOD_WALIDStalej IS NOT NULL AND KOD_WALIDStalej NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOD_KONID FROM INSERTED i 
        WHERE KOD_KONID IS NOT NULL AND KOD_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOD_ARTID FROM INSERTED i 
        WHERE KOD_ARTID IS NOT NULL AND KOD_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOD_FPLID FROM INSERTED i 
        WHERE KOD_FPLID IS NOT NULL AND KOD_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'KOD_KosztyDodatkowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KOD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KOD_ID FROM #KOD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOD_KosztyDodatkowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KOD_KosztyDodatkowe with (ROWLOCK) (
       KOD_ID, 
       KOD_Nazwa, 
       KOD_KwotaStala, 
       KOD_WALIDStalej, 
       KOD_CzyZaleznaOdTowaru, 
       KOD_CzyDoliczacDoCenyTowaru, 
       KOD_CzyFakturaVAT, 
       KOD_KONID, 
       KOD_ARTID, 
       KOD_FPLID, 
       KOD_TerminPlatnosciDni, 
       KOD_CzyZablokowany ) 
    SELECT
       @ustalony_id, 
       KOD_Nazwa, 
       KOD_KwotaStala, 
       KOD_WALIDStalej, 
       KOD_CzyZaleznaOdTowaru, 
       KOD_CzyDoliczacDoCenyTowaru, 
       KOD_CzyFakturaVAT, 
       KOD_KONID, 
       KOD_ARTID, 
       KOD_FPLID, 
       KOD_TerminPlatnosciDni, 
       KOD_CzyZablokowany 
    FROM #KOD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KOD_KosztyDodatkowe'

END
";

            // In the stored SQL, the workstation is the STA_Stanowiska row for HOST_NAME() with
            // the latest activity date, joined to VSSP_WidokStanowiskSprzedazy for its head-office
            // flag and read with NOLOCK. The insert writes only the twelve listed columns. Row
            // numbers use ORDER BY (SELECT NULL), so generated IDs follow no defined order.
            // Example: rows with KOD_ID NULL, -3 and 12 get two new IDs from spPodajIDDlaTabeli,
            // and one row is stored as 12. The LOCAL FAST_FORWARD cursor reads forward once and
            // stops on a nonzero @@FETCH_STATUS.
            return sto;
        }
    }
}
