using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds the INSTEAD OF INSERT trigger for ADR_Adresy. Because it replaces the insert, rows reach
/// the table only through the cursor loop in the script. Connections named ZALTARENSerwis,
/// ZALTARENSerwisApp or SQLRemoting skip every validation but still get IDs assigned.
/// </summary>
public class AutoTrigger_ADR_Adresy_Insert
{
	/// <summary>
	/// Returns a new descriptor holding the trigger name, type and full script. Nothing is run
	/// against the database here.
	/// </summary>
	public static DBStoredObject CreateStoredObject()
	{
DBStoredObject res = new DBStoredObject();
// Brak deklaracji tabel
res._Name = "AutoTrigger_ADR_Adresy_Insert";
res._Typ = DBStoredObjectTypes.TR;
// The validations stop at the first failure, raise severity 16 and roll back the whole statement,
// so no row of a multi-row insert is kept. The central-site check only blocks when the workstation
// row says it is not central and the metadata row turns off two-way sending. If no workstation
// matches HOST_NAME(), or no metadata row exists, the defaults of 1 and 0 let the insert through.
// Inside the loop, an ADR_ID that is null or at most 0 takes a fresh ID from spPodajIDDlaTabeli. A
// positive ID is kept as given. Each row of INSERTED is numbered in a temporary copy and inserted
// on its own, so rows that are null or 0 each get their own ID. spTZM_ZapiszZmiane runs once after the loop,
// even when no rows were inserted.
res._Text = @"
CREATE TRIGGER AutoTrigger_ADR_Adresy_Insert
ON ADR_Adresy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ADR_Adresy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ADR_Adresy'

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
    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i, ADR_Adresy x WHERE i.ADR_ID = x.ADR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID from inserted i where len(i.ADR_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kontrahent.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_NumerDomuLokalu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ADR_KONID FROM INSERTED i 
        WHERE ADR_KONID IS NOT NULL AND ADR_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ADR_ULIID FROM INSERTED i 
        WHERE ADR_ULIID IS NOT NULL AND ADR_ULIID NOT IN (SELECT ULI_ID FROM ULI_Ulice))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ULI_Ulice.'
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
    WHERE TAM_TabelaNazwa = 'ADR_Adresy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr BIGINT 
SELECT *, ROW_NUMBER() OVER (ORDER BY ADR_ID) AS NrWierszaDodanego INTO #ADR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWierszaDodanego, ADR_ID FROM #ADR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ADR_Adresy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ADR_Adresy with (ROWLOCK) (
       ADR_ID, 
       ADR_Skrot, 
       ADR_KONID, 
       ADR_ULIID, 
       ADR_NumerDomuLokalu, 
       ADR_Opis, 
       ADR_CzyZablokowany, 
       ADR_CzyWysylac, 
       ADR_Dlugosc, 
       ADR_Szerokosc ) 
    SELECT
       @ustalony_id, 
       ADR_Skrot, 
       ADR_KONID, 
       ADR_ULIID, 
       ADR_NumerDomuLokalu, 
       ADR_Opis, 
       ADR_CzyZablokowany, 
       ADR_CzyWysylac, 
       ADR_Dlugosc, 
       ADR_Szerokosc 
    FROM #ADR_Dodane 
    WHERE NrWierszaDodanego = @nr

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ADR_Adresy'

END
";
return res;
	}
}
/// <summary>
/// Builds an AFTER INSERT, UPDATE trigger whose statements scan the whole KOA table rather than
/// INSERTED. Any insert or update therefore normalises every row.
/// </summary>
public class AfterTrigger_KOA_KontrahenciOperacjeAutomatyczne
{
	public static DBStoredObject CreateStoredObject()
	{
DBStoredObject res = new DBStoredObject();
// Brak deklaracji tabel
res._Name = "AfterTrigger_KOA_KontrahenciOperacjeAutomatyczne";
res._Typ = DBStoredObjectTypes.TR;
// Order matters here. First KOA_KATID is cleared wherever KOA_ARTID is set, so an article entry
// takes precedence over a category. Then KOA_ARTID is cleared where the article's ART_ARRID is not
// 1, which can leave a row with neither value. The UPDATEs fire this trigger again only if nested
// or recursive triggers are enabled on the server.
res._Text = @"CREATE TRIGGER [AfterTrigger_KOA_KontrahenciOperacjeAutomatyczne]
ON dbo.KOA_KontrahenciOperacjeAutomatyczne
AFTER INSERT, UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    
    IF EXISTS 
    (
		SELECT * 
		FROM dbo.KOA_KontrahenciOperacjeAutomatyczne
		WHERE KOA_KATID IS NOT NULL AND KOA_ARTID IS NOT NULL
	)
	BEGIN
		UPDATE dbo.KOA_KontrahenciOperacjeAutomatyczne
		SET KOA_KATID = NULL
		WHERE KOA_KATID IS NOT NULL AND KOA_ARTID IS NOT NULL
	END
	
    IF EXISTS 
    (
		SELECT * 
		FROM dbo.KOA_KontrahenciOperacjeAutomatyczne
			JOIN dbo.ART_Artykuly ON ART_ID = KOA_ARTID
		WHERE ART_ARRID <> 1
	)
	BEGIN
		UPDATE dbo.KOA_KontrahenciOperacjeAutomatyczne
		SET KOA_ARTID = NULL
		WHERE KOA_ID IN 
		(
			SELECT KOA_ID 
			FROM dbo.KOA_KontrahenciOperacjeAutomatyczne
				JOIN dbo.ART_Artykuly ON ART_ID = KOA_ARTID
			WHERE ART_ARRID <> 1
		)
	END
	
end



END

";
return res;
	}
}
}
