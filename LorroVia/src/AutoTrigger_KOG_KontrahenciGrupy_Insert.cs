/*
 * Produces the definition of an INSTEAD OF INSERT trigger on KOG_KontrahenciGrupy as a
 * DBStoredObject holding a name, the TR type and the full CREATE TRIGGER text. When APP_NAME() is
 * not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, the trigger first checks the inserted
 * rows. On the first failed check it raises a severity-16 error, rolls back the transaction and
 * returns, so no row of the batch is stored. Rows that pass are written one at a time with their
 * IDs settled and are logged for those same applications, and spTZM_ZapiszZmiane is called for the
 * table in every case. Nothing here runs the SQL; the caller receives the returned object.
 */
using System.Linq;

using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Has no fields and one static factory; every call to CreateStoredObject builds a new
    /// DBStoredObject from constant strings, so two calls give separate objects with equal content.
    /// </summary>
    public class AutoTrigger_KOG_KontrahenciGrupy_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // In the text below, @runOPRID and @runSTAID come from that same workstation lookup
            // and go to spLOG_ZapiszAuto for each logged row; when no workstation matches, they
            // stay NULL. @LOG_Klucz receives the ID the row was actually stored under, including
            // one taken from spPodajIDDlaTabeli.
            DBStoredObject _obj = new DBStoredObject();
			// Same string as the name after CREATE TRIGGER in _Text, so the stored object and the
			// trigger it creates carry one name.
			_obj._Name = "AutoTrigger_KOG_KontrahenciGrupy_Insert";
			// Set to TR together with a text that creates a trigger.
			_obj._Typ = DBStoredObjectTypes.TR;
			// The checks run in a fixed order, and the first match ends the trigger, so a row with
			// both a duplicate KOG_ID and an empty KOG_Skrot reports only the ID message. Rows of
			// an INSTEAD OF trigger are not yet in the table, so duplicate ID and Skrot are looked
			// for among rows stored earlier. LEN ignores trailing spaces, so a KOG_Skrot of three
			// spaces has length 0 and is refused as empty. Each reference column may be NULL; a
			// non-NULL value must exist in its target table, and both FRB columns point to
			// FRB_FormyRabatowania.
			_obj._Text = 
				@"
CREATE TRIGGER AutoTrigger_KOG_KontrahenciGrupy_Insert
ON KOG_KontrahenciGrupy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOG_KontrahenciGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOG_KontrahenciGrupy'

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
    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i, KOG_KontrahenciGrupy x WHERE i.KOG_ID = x.KOG_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID from inserted i where len(i.KOG_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i, KOG_KontrahenciGrupy x WHERE i.KOG_Skrot = x.KOG_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE i.KOG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOG_ID FROM INSERTED i WHERE LEN(i.KOG_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOG_FPLIDDlaWyplatZKartKlientow FROM INSERTED i 
        WHERE KOG_FPLIDDlaWyplatZKartKlientow IS NOT NULL AND KOG_FPLIDDlaWyplatZKartKlientow NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOG_EKRIDStartowy FROM INSERTED i 
        WHERE KOG_EKRIDStartowy IS NOT NULL AND KOG_EKRIDStartowy NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOG_FRBIDWOkresieKarencji FROM INSERTED i 
        WHERE KOG_FRBIDWOkresieKarencji IS NOT NULL AND KOG_FRBIDWOkresieKarencji NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOG_FRBID FROM INSERTED i 
        WHERE KOG_FRBID IS NOT NULL AND KOG_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOG_FPLID FROM INSERTED i 
        WHERE KOG_FPLID IS NOT NULL AND KOG_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOG_CENID FROM INSERTED i 
        WHERE KOG_CENID IS NOT NULL AND KOG_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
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
    WHERE TAM_TabelaNazwa = 'KOG_KontrahenciGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KOG_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KOG_ID FROM #KOG_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOG_KontrahenciGrupy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KOG_KontrahenciGrupy with (ROWLOCK) (
       KOG_ID, 
       KOG_Skrot, 
       KOG_Nazwa, 
       KOG_CzyZablokowana, 
       KOG_Opis, 
       KOG_CzyWidocznaWDostawach, 
       KOG_CzyDodawanieWPOS, 
       KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta, 
       KOG_FPLIDDlaWyplatZKartKlientow, 
       KOG_ProcentDotacji, 
       KOG_EKRIDStartowy, 
       KOG_OkresNaliczaniaRabatuDni, 
       KOG_IloscDniPrzedluzeniaKarencji, 
       KOG_FRBIDWOkresieKarencji, 
       KOG_KwotaObrotuBlokadyNaliczaniaRabatow, 
       KOG_CzyKlientZewnetrznegoSystemuHotelowego, 
       KOG_OplataKlimatycznaDorosli, 
       KOG_OplataKlimetycznaDzieci, 
       KOG_FRBID, 
       KOG_FPLID, 
       KOG_CENID, 
       KOG_CzyZbieraPunkty, 
       KOG_CzyOznaczacKontrahentowDoWysylki, 
       KOG_CzyZablokowaneWplatyNaSaldo, 
       KOG_CzyWidocznaWHotelu ) 
    SELECT
       @ustalony_id, 
       KOG_Skrot, 
       KOG_Nazwa, 
       KOG_CzyZablokowana, 
       KOG_Opis, 
       KOG_CzyWidocznaWDostawach, 
       KOG_CzyDodawanieWPOS, 
       KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta, 
       KOG_FPLIDDlaWyplatZKartKlientow, 
       KOG_ProcentDotacji, 
       KOG_EKRIDStartowy, 
       KOG_OkresNaliczaniaRabatuDni, 
       KOG_IloscDniPrzedluzeniaKarencji, 
       KOG_FRBIDWOkresieKarencji, 
       KOG_KwotaObrotuBlokadyNaliczaniaRabatow, 
       KOG_CzyKlientZewnetrznegoSystemuHotelowego, 
       KOG_OplataKlimatycznaDorosli, 
       KOG_OplataKlimetycznaDzieci, 
       KOG_FRBID, 
       KOG_FPLID, 
       KOG_CENID, 
       KOG_CzyZbieraPunkty, 
       KOG_CzyOznaczacKontrahentowDoWysylki, 
       KOG_CzyZablokowaneWplatyNaSaldo, 
       KOG_CzyWidocznaWHotelu 
    FROM #KOG_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = KOG_Nazwa
        FROM #KOG_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'KOG_KontrahenciGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KOG_KontrahenciGrupy'

END
";

            // After validation, a cursor inserts the rows one by one. An ID of NULL or 0 or less
            // gets a new value from spPodajIDDlaTabeli; a positive ID is kept. Each row is matched
            // back by its number in a numbered copy of INSERTED, so it is inserted once, under its
            // own ID. The log entry records the name of the
            // added row, with LOTID 2 and LOPID 1, and the table change is recorded once after the
            // loop.
            return _obj;
		}
    }
}
