using TortaDor;

#pragma warning disable 1591

namespace LorroVia
{
    #region AutoTrigger_SXC_SspXCen_Insert 

    public class AutoTrigger_SXC_SspXCen_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Builds the descriptor of the instead-of-insert trigger for SXC_SspXCen, which links
            // sales stations to price lists.
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SXC_SspXCen_Insert";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The trigger replaces the insert. Rows from S4HSerwis, S4HSerwisApp and SQLRemoting
            // skip the validation and the head-office check but still get IDs assigned. Any failed
            // check rolls back the whole statement, so one bad row rejects the batch. The head-
            // office refusal applies only when this computer's workstation is not head office and
            // the table metadata marks the table as one-way, deletable and sent. The defaults keep
            // both flags set, so a missing metadata row or unknown host never blocks the insert.
            // Each inserted row with a null, zero or negative SXC_ID gets a fresh ID from
            // spPodajIDDlaTabeli. A positive ID is kept as given. Each row is matched back by its
            // number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
            // spTZM_ZapiszZmiane runs once per statement after all rows are written.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXC_SspXCen_Insert
ON SXC_SspXCen
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXC_SspXCen'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXC_SspXCen'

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
    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i, SXC_SspXCen x WHERE i.SXC_ID = x.SXC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cennik.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXC_SSPID FROM INSERTED i 
        WHERE SXC_SSPID IS NOT NULL AND SXC_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXC_CENID FROM INSERTED i 
        WHERE SXC_CENID IS NOT NULL AND SXC_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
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
    WHERE TAM_TabelaNazwa = 'SXC_SspXCen' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXC_ID FROM #SXC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXC_SspXCen', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXC_SspXCen with (ROWLOCK) (
       SXC_ID, 
       SXC_SSPID, 
       SXC_CENID, 
       SXC_DataOd, 
       SXC_DataDo, 
       SXC_CzyPn, 
       SXC_CzyWt, 
       SXC_CzySr, 
       SXC_CzyCz, 
       SXC_CzyPt, 
       SXC_CzySo, 
       SXC_CzyNi, 
       SXC_CzySw, 
       SXC_OdGodz, 
       SXC_DoGodz ) 
    SELECT
       @ustalony_id, 
       SXC_SSPID, 
       SXC_CENID, 
       SXC_DataOd, 
       SXC_DataDo, 
       SXC_CzyPn, 
       SXC_CzyWt, 
       SXC_CzySr, 
       SXC_CzyCz, 
       SXC_CzyPt, 
       SXC_CzySo, 
       SXC_CzyNi, 
       SXC_CzySw, 
       SXC_OdGodz, 
       SXC_DoGodz 
    FROM #SXC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXC_SspXCen'

END
";

            return storedObject;
        }
    }

    #endregion

}
