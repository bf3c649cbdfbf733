/*
 * Builds the SQL text of an INSTEAD OF INSERT trigger for FVR_FakturyVATRejestry and returns it in
 * a DBStoredObject together with its name and the TR type. Sessions whose APP_NAME is not
 * S4HSerwis, S4HSerwisApp or SQLRemoting run a chain of checks first, and the first failing check
 * raises an error and rolls back. The trigger then inserts each row itself through a cursor,
 * giving it an ID where needed. It logs each insert for those same sessions and finally records
 * the table change with spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FVR_FakturyVATRejestry_Insert</para>
	///</summary>
	public class AutoTrigger_FVR_FakturyVATRejestry_Insert
	{
		/// <summary>
		/// Builds the INSTEAD OF INSERT trigger on FVR_FakturyVATRejestry. The trigger performs the
		/// real insert itself, one row at a time.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The object is filled field by field and has no other setup, so the caller gets
			// exactly the three values set below.
			DBStoredObject dbObj = new DBStoredObject();
			// This must stay equal to the name in the CREATE TRIGGER statement of _Text, because
			// both identify the same trigger.
			dbObj._Name = "AutoTrigger_FVR_FakturyVATRejestry_Insert";
			// TR marks the text as a trigger definition, as in the other trigger builders here.
			dbObj._Typ = DBStoredObjectTypes.TR;
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVR_FakturyVATRejestry_Insert
ON FVR_FakturyVATRejestry
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVR_FakturyVATRejestry'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVR_FakturyVATRejestry'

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
    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i, FVR_FakturyVATRejestry x WHERE i.FVR_ID = x.FVR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i, FVR_FakturyVATRejestry x 
    WHERE  i.FVR_Skrot = x.FVR_Skrot )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID from inserted i where len(i.FVR_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i, FVR_FakturyVATRejestry x WHERE i.FVR_Skrot = x.FVR_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE LEN(i.FVR_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_FVTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FVR_ID FROM INSERTED i WHERE i.FVR_MaskaNumeracji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Maska numeracji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FVR_FVTID FROM INSERTED i 
        WHERE FVR_FVTID IS NOT NULL AND FVR_FVTID NOT IN (SELECT FVT_ID FROM FVT_FakturyVATRejestryTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVT_FakturyVATRejestryTypy.'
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
    WHERE TAM_TabelaNazwa = 'FVR_FakturyVATRejestry' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #FVR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, FVR_ID FROM #FVR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'FVR_FakturyVATRejestry', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO FVR_FakturyVATRejestry with (ROWLOCK) (
       FVR_ID, 
       FVR_Skrot, 
       FVR_Nazwa, 
       FVR_FVTID, 
       FVR_MaskaNumeracji, 
       FVR_MaskaNumeracjiKorekty, 
       FVR_Opis, 
       FVR_CzyZerowanieMiesieczne, 
       FVR_CZyNumeracjaWedlugPunktowSprzedazy ) 
    SELECT
       @ustalony_id, 
       FVR_Skrot, 
       FVR_Nazwa, 
       FVR_FVTID, 
       FVR_MaskaNumeracji, 
       FVR_MaskaNumeracjiKorekty, 
       FVR_Opis, 
       FVR_CzyZerowanieMiesieczne, 
       FVR_CZyNumeracjaWedlugPunktowSprzedazy 
    FROM #FVR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = FVR_Nazwa
        FROM #FVR_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'FVR_FakturyVATRejestry',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'FVR_FakturyVATRejestry'

END
";
 
			// The returned object carries only the name, the type and the SQL text.
			return dbObj;
		}
	}
}
