/*
 * Builds the SQL text of an INSTEAD OF INSERT trigger on FPL_FormyPlatnosci and wraps it in a
 * DBStoredObject for a caller to install. Connections other than ZALTARENSerwis, ZALTARENSerwisApp
 * and SQLRemoting go through the rule checks in order. The first rule that fails raises error 16,
 * rolls back the caller's whole transaction and returns. After the rules, the trigger looks up the
 * workstation by HOST_NAME() and the table's metadata so it can refuse inserts made at a branch.
 * Every connection then walks the rows with a cursor, giving each an ID and inserting it on its
 * own; non-service connections also log each row. spTZM_ZapiszZmiane runs once at the end, even
 * when INSERTED was empty.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for FPL_FormyPlatnosci, which validates the rows,
    /// assigns IDs, inserts, logs and notes the change.
    /// </summary>
    public class AutoTrigger_FPL_FormyPlatnosci_Insert
    {
        /// <summary>
        /// Creates a new object on each call and does no database work. In the returned trigger,
        /// the uniqueness checks compare INSERTED only with rows already stored, because an INSTEAD
        /// OF trigger runs before the new rows reach the table. Two new rows with the same Nazwa,
        /// Nr or Skrot in one statement are therefore not caught here. Equality skips NULLs, so a
        /// NULL Nr passes the uniqueness check and is then refused by the later null check.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // If HOST_NAME() matches no workstation, @runCzyCentrala keeps its default of 1. If
            // the table has no TAM_TabeleMetadane row, @runCzyWysylkaDwukierunkowa keeps its
            // default of 1. Either default keeps the branch refusal off. With no workstation
            // match, @runOPRID and @runSTAID stay NULL in the log call.
            DBStoredObject o = new DBStoredObject();
            // Matches the trigger name used in the CREATE TRIGGER text.
            o._Name = "AutoTrigger_FPL_FormyPlatnosci_Insert";
            o._Typ = DBStoredObjectTypes.TR;
            // ROW_NUMBER numbers the INSERTED rows in no set order, so the cursor can pick each
            // row back out of #FPL_Dodane even when FPL_ID is NULL. A row with FPL_ID NULL, 0 or
            // -5 gets a new ID from spPodajIDDlaTabeli, while a row with FPL_ID 42 is stored as
            // 42. LEN ignores trailing spaces, so a Skrot or Nazwa made only of spaces counts as
            // empty. The branch refusal needs VSSP_CzyCentrala 0 and metadata flags 0, 0 and 1,
            // plus an activity date before now plus 11 months. A NULL activity date becomes
            // GETDATE(), which always meets that bound.
            o._Text = @"
CREATE TRIGGER AutoTrigger_FPL_FormyPlatnosci_Insert
ON FPL_FormyPlatnosci
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FPL_FormyPlatnosci'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FPL_FormyPlatnosci'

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
    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x WHERE i.FPL_ID = x.FPL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x 
    WHERE  i.FPL_Nazwa = x.FPL_Nazwa )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x 
    WHERE  i.FPL_Nr = x.FPL_Nr )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x 
    WHERE  i.FPL_Skrot = x.FPL_Skrot )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x WHERE i.FPL_Nr = x.FPL_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID from inserted i where len(i.FPL_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x WHERE i.FPL_Skrot = x.FPL_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE LEN(i.FPL_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_FPTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_TerminPlatnosciDni IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Termin płatności.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FPL_FPTID FROM INSERTED i 
        WHERE FPL_FPTID IS NOT NULL AND FPL_FPTID NOT IN (SELECT FPT_ID FROM FPT_FormyPlatnosciTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPT_FormyPlatnosciTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FPL_FRBID FROM INSERTED i 
        WHERE FPL_FRBID IS NOT NULL AND FPL_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FPL_TZRID FROM INSERTED i 
        WHERE FPL_TZRID IS NOT NULL AND FPL_TZRID NOT IN (SELECT TZR_ID FROM TZR_TypyZamknieciaRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TZR_TypyZamknieciaRachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FPL_WALID FROM INSERTED i 
        WHERE FPL_WALID IS NOT NULL AND FPL_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FPL_SAUID FROM INSERTED i 
        WHERE FPL_SAUID IS NOT NULL AND FPL_SAUID NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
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
    WHERE TAM_TabelaNazwa = 'FPL_FormyPlatnosci' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #FPL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, FPL_ID FROM #FPL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'FPL_FormyPlatnosci', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO FPL_FormyPlatnosci with (ROWLOCK) (
       FPL_ID, 
       FPL_Nr, 
       FPL_Skrot, 
       FPL_Nazwa, 
       FPL_FPTID, 
       FPL_FRBID, 
       FPL_TZRID, 
       FPL_TerminPlatnosciDni, 
       FPL_CzyZablokowana, 
       FPL_Opis, 
       FPL_WALID, 
       FPL_CzyWymagaPodaniaNominalow, 
       FPL_SAUID, 
       FPL_CzyWymagaPodaniaNumeru, 
       FPL_CzyZastrzezona, 
       FPL_VATNr, 
       FPL_IlePunktowKosztujeGrosz, 
       FPL_IleGroszyKosztujePunkt, 
       FPL_CzyOpisujeStraty, 
       FPL_CzyPytacOKwoteWPos ) 
    SELECT
       @ustalony_id, 
       FPL_Nr, 
       FPL_Skrot, 
       FPL_Nazwa, 
       FPL_FPTID, 
       FPL_FRBID, 
       FPL_TZRID, 
       FPL_TerminPlatnosciDni, 
       FPL_CzyZablokowana, 
       FPL_Opis, 
       FPL_WALID, 
       FPL_CzyWymagaPodaniaNominalow, 
       FPL_SAUID, 
       FPL_CzyWymagaPodaniaNumeru, 
       FPL_CzyZastrzezona, 
       FPL_VATNr, 
       FPL_IlePunktowKosztujeGrosz, 
       FPL_IleGroszyKosztujePunkt, 
       FPL_CzyOpisujeStraty, 
       FPL_CzyPytacOKwoteWPos 
    FROM #FPL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = FPL_Nazwa
        FROM #FPL_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'FPL_FormyPlatnosci',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'FPL_FormyPlatnosci'

END
";
            // Returns the definition only, without executing it.
            return o;
        }
    }
}
