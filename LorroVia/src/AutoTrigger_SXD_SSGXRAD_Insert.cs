namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    /// <summary>
    /// Builds an INSTEAD OF INSERT trigger on SXD_SSGXRAD that checks group and report links before
    /// inserting each row itself.
    /// </summary>
    public class AutoTrigger_SXD_SSGXRAD_Insert
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_SXD_SSGXRAD_Insert";
			ret._Typ = DBStoredObjectTypes.TR;
			// Checks run unless APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting. Any failure
			// raises severity 16 and rolls back the whole insert: a duplicate SXD_ID, a null
			// SXD_SSGID or SXD_RADID, or a missing SSG_StanowiskaSprzedazyGrupy or
			// RAD_RaportyDevEx row. Station settings come from the most recently active
			// STA_Stanowiska row for HOST_NAME. A null activity date counts as now, so its
			// comparison with eleven months ahead is true. The cursor then gives each row with ID
			// zero or less a generated ID; positive IDs stay. SXD_Zasob, SXD_CzyPDF, SXD_CzyXLS
			// and SXD_CzyPakowac are copied unchanged. Each row is matched back by its number in
			// a numbered copy of INSERTED, so it is inserted once, under its own ID.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_SXD_SSGXRAD_Insert
ON SXD_SSGXRAD
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXD_SSGXRAD'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXD_SSGXRAD'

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
    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i, SXD_SSGXRAD x WHERE i.SXD_ID = x.SXD_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXD_ID FROM INSERTED i WHERE i.SXD_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Raport.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXD_SSGID FROM INSERTED i 
        WHERE SXD_SSGID IS NOT NULL AND SXD_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXD_RADID FROM INSERTED i 
        WHERE SXD_RADID IS NOT NULL AND SXD_RADID NOT IN (SELECT RAD_ID FROM RAD_RaportyDevEx))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem RAD_RaportyDevEx.'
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
    WHERE TAM_TabelaNazwa = 'SXD_SSGXRAD' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXD_ID FROM #SXD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXD_SSGXRAD', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXD_SSGXRAD with (ROWLOCK) (
       SXD_ID, 
       SXD_SSGID, 
       SXD_RADID, 
       SXD_Zasob, 
       SXD_CzyPDF, 
       SXD_CzyXLS, 
       SXD_CzyPakowac ) 
    SELECT
       @ustalony_id, 
       SXD_SSGID, 
       SXD_RADID, 
       SXD_Zasob, 
       SXD_CzyPDF, 
       SXD_CzyXLS, 
       SXD_CzyPakowac 
    FROM #SXD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXD_SSGXRAD'

END
";
			// Adding a column to SXD_SSGXRAD also requires adding it to both column lists of the
			// trigger's INSERT.
			return ret;
		}
    }
}
