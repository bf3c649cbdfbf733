using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for POP_PowodyPrzyjazduDoHotelu. Checks are skipped
    /// when APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, but ID assignment and row writing
    /// run for every caller.
    /// </summary>
    public class AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert
    {
        /// <summary>
        /// Returns a new DBStoredObject each call. _Name must match the name in the CREATE TRIGGER
        /// text, since both identify the same trigger.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject NewObj = new DBStoredObject();
            NewObj._Name = "AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert";
            NewObj._Typ = DBStoredObjectTypes.TR;
            // Inside the trigger, any failed check raises severity 16 and rolls back the whole
            // statement, so one bad row rejects every row in a multi-row insert. Rows with POP_ID
            // null or not above zero get a new ID from spPodajIDDlaTabeli, one per row. Each row
            // is matched back by its number in a numbered copy of INSERTED, so it is inserted
            // once, under its own ID. The name check compares INSERTED against rows already in
            // the table, so two new rows sharing a name in the same statement are not caught. The
            // branch block applies only when the workstation is not the head office, the table
            // metadata allows it, and the activity date is earlier than eleven months from now.
            NewObj._Text =  @"
CREATE TRIGGER AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Insert
ON POP_PowodyPrzyjazduDoHotelu
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POP_PowodyPrzyjazduDoHotelu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POP_PowodyPrzyjazduDoHotelu'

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
    IF EXISTS (SELECT i.POP_ID FROM INSERTED i, POP_PowodyPrzyjazduDoHotelu x WHERE i.POP_ID = x.POP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POP_ID FROM INSERTED i WHERE i.POP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POP_ID FROM INSERTED i WHERE LEN(i.POP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POP_ID FROM INSERTED i, POP_PowodyPrzyjazduDoHotelu x WHERE i.POP_Nazwa = x.POP_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'POP_PowodyPrzyjazduDoHotelu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #POP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, POP_ID FROM #POP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'POP_PowodyPrzyjazduDoHotelu', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO POP_PowodyPrzyjazduDoHotelu with (ROWLOCK) (
       POP_ID, 
       POP_Nazwa ) 
    SELECT
       @ustalony_id, 
       POP_Nazwa 
    FROM #POP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'POP_PowodyPrzyjazduDoHotelu'

END
";
            // spTZM_ZapiszZmiane runs once per statement, after all rows are written, including
            // when INSERTED is empty.
            return NewObj;
        }
    }
}
