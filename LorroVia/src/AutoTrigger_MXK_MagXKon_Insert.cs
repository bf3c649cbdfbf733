/*
 * Builds a DBStoredObject of type TR whose script creates an INSTEAD OF INSERT trigger on
 * MXK_MagXKon, so the trigger must insert every row itself. If the application name is not one of
 * three listed names, the whole statement is rejected in these cases: a new MXK_ID already exists;
 * MXK_MAGID, MXK_KONID or MXK_KodMagazynu is NULL; or a MAG_Magazyny or KON_Kontrahenci reference
 * is missing. Station and table metadata then decide whether the insert is allowed outside the
 * central site. Rows are numbered into a temp table and inserted one at a time, and
 * spTZM_ZapiszZmiane is called once afterwards.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_MXK_MagXKon_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();

            // _Name repeats the trigger name used in the CREATE TRIGGER statement of _Text.
            so._Name = "AutoTrigger_MXK_MagXKon_Insert";
            so._Typ = DBStoredObjectTypes.TR;
			
				// @runCzyBylaZmianaIstotnychPol starts at 1 here, so every insert counts as a
				// relevant change. A non-central station is therefore rejected whenever the
				// metadata flags for two-way sending and non-deletable are 0, sending data is 1,
				// and the activity date condition holds. If no station row matches HOST_NAME(),
				// @runCzyCentrala keeps its default 1 and no rejection occurs. ROW_NUMBER over an
				// arbitrary order gives each INSERTED row a unique number, so the cursor can pick
				// exactly one row from #MXK_Dodane even when MXK_ID values repeat or are NULL.
				so._Text =
@"
CREATE TRIGGER AutoTrigger_MXK_MagXKon_Insert
ON MXK_MagXKon
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MXK_MagXKon'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MXK_MagXKon'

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
    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i, MXK_MagXKon x WHERE i.MXK_ID = x.MXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i WHERE i.MXK_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i WHERE i.MXK_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kontrahent.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXK_ID FROM INSERTED i WHERE i.MXK_KodMagazynu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Oznaczenie u kontrahenta.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXK_MAGID FROM INSERTED i 
        WHERE MXK_MAGID IS NOT NULL AND MXK_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXK_KONID FROM INSERTED i 
        WHERE MXK_KONID IS NOT NULL AND MXK_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'MXK_MagXKon' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #MXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, MXK_ID FROM #MXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'MXK_MagXKon', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO MXK_MagXKon with (ROWLOCK) (
       MXK_ID, 
       MXK_MAGID, 
       MXK_KONID, 
       MXK_KodMagazynu ) 
    SELECT
       @ustalony_id, 
       MXK_MAGID, 
       MXK_KONID, 
       MXK_KodMagazynu 
    FROM #MXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'MXK_MagXKon'

END
";
            // An incoming MXK_ID of NULL, 0 or -5 makes ISNULL(@id,0) <= 0 true, so
            // spPodajIDDlaTabeli supplies the key through its OUTPUT parameter, while an incoming
            // 42 is kept as 42. For the listed application names the duplicate and NULL checks are
            // skipped, so such rows reach the insert unchecked.
            return so;
        }
    }
}
