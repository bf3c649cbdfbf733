/*
 * Produces a DBStoredObject holding an INSTEAD OF UPDATE trigger for FPL_FormyPlatnosci, so an
 * UPDATE on that table stores nothing by itself and only the trigger's own UPDATE writes the new
 * values. For callers whose APP_NAME() is not one of three service names, the trigger first
 * rejects the whole statement on a key change, a duplicate Nazwa, Nr or Skrot, a NULL required
 * column, a non-positive number, an empty symbol or name, or a missing parent row. It then reads
 * station and table metadata, walks INSERTED with a cursor, may block edits made outside the
 * central site, writes each row and a log entry, and finally records the table change.
 */
using System.Linq;
using TortaDor;

#pragma warning disable 0219

namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static factory below is its only member, and the trigger's behaviour
    /// lives in the SQL string it returns. Each rejection in that SQL raises severity 16 and runs
    /// ROLLBACK TRAN, which undoes the caller's whole transaction, so other work done earlier in
    /// that transaction is lost as well, not just this UPDATE.
    /// </summary>
    public class AutoTrigger_FPL_FormyPlatnosci_Update
    {

		/// <summary>
		/// Returns a new object on each call with name, type and SQL text set; nothing is cached.
		/// The same twenty columns appear, in the same order, in both DECLARE lists, the cursor
		/// SELECT, the FETCH, the old-value SELECT, the change test and the final UPDATE. FETCH
		/// assigns by position, so a column added to or moved in the cursor SELECT without the same
		/// change in the FETCH list would load values into the wrong variables.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The duplicate tests join INSERTED to the table itself, which under INSTEAD OF still
			// holds the pre-update rows; a row clashes when another ID already has the value. So
			// swapping two rows' Nazwa in one statement is rejected: new 'y' on ID 1 meets stored
			// 'y' on ID 2. The first Nr and Skrot duplicate tests run for every statement,
			// whatever its SET names, while tests inside IF UPDATE(col) run only when that column
			// is in SET. Example: FPL_Skrot = '   ' passes the NULL test, but LEN ignores trailing
			// spaces, gives 0 and is rejected as empty; FPL_Nr = 0 fails the < 1 test.
			var vResult = new DBStoredObject();
			// When the caller's APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting,
			// every check is skipped. The rows are still written, but no log entry is made. The
			// same three names are tested in three places in the SQL, so a new name must be added
			// to all three.
			vResult._Name = "AutoTrigger_FPL_FormyPlatnosci_Update";
			// After validation the SQL reads the most recently active STA_Stanowiska row whose
			// computer name equals HOST_NAME(), joined to VSSP_WidokStanowiskSprzedazy, then the
			// TAM_TabeleMetadane row for FPL_FormyPlatnosci, both with NOLOCK. A missing activity
			// date becomes GETDATE(). If a lookup finds no row, its variables keep their defaults:
			// CzyCentrala 1, WysylkaDwukierunkowa 1, CzyWysylacDane 1, CzyTabelaNieusuwalna 0, and
			// OPRID, STAID and DataAktywnosci stay NULL. Either default of 1 keeps the
			// central-only block from firing, and a NULL date makes its comparison unknown, which
			// also skips the block.
			vResult._Typ = DBStoredObjectTypes.TR;
			// Per INSERTED row, non-service callers load the stored row by FPL_ID as old values; a
			// plain <> is unknown when a side is NULL, hence the IS NULL pairs on nullable
			// columns. The block fires only with not central, one-way, deletable, changed, sending
			// data and activity before now plus eleven months, which any past time meets, e.g.
			// yesterday. The UPDATE matches DELETED's ID when exactly one row changed, so a
			// single-row key change by a service caller hits the old row; otherwise it matches the
			// fetched ID. The log text needs a non-NULL Nazwa, checked earlier for these same
			// callers; spTZM_ZapiszZmiane runs once per statement for all callers.
			vResult._Text = @"
CREATE TRIGGER AutoTrigger_FPL_FormyPlatnosci_Update
ON FPL_FormyPlatnosci
INSTEAD OF UPDATE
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
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (FPL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x 
    WHERE i.FPL_ID <> x.FPL_ID and i.FPL_Nazwa = x.FPL_Nazwa )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x 
    WHERE i.FPL_ID <> x.FPL_ID and i.FPL_Nr = x.FPL_Nr )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x 
    WHERE i.FPL_ID <> x.FPL_ID and i.FPL_Skrot = x.FPL_Skrot )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FPL_Nr)
    BEGIN
        IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x WHERE i.FPL_Nr = x.FPL_Nr and i.FPL_ID <> x.FPL_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FPL_Skrot)
    BEGIN
        IF EXISTS (SELECT i.FPL_ID from inserted i where len(i.FPL_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.FPL_ID FROM INSERTED i, FPL_FormyPlatnosci x WHERE i.FPL_Skrot = x.FPL_Skrot and i.FPL_ID <> x.FPL_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FPL_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE LEN(i.FPL_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_FPTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_TerminPlatnosciDni IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Termin płatności do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowana do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_CzyWymagaPodaniaNominalow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wymaga podania nominałów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_CzyWymagaPodaniaNumeru IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wymaga podania numeru do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_CzyZastrzezona IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zastrzeżona forma płatności do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_CzyOpisujeStraty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy opisuje straty ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPL_ID FROM INSERTED i WHERE i.FPL_CzyPytacOKwoteWPos IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pytać o kwotę w POS do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (FPL_FPTID)
    BEGIN
        IF EXISTS(SELECT i.FPL_FPTID FROM INSERTED i 
            WHERE FPL_FPTID IS NOT NULL AND FPL_FPTID NOT IN (SELECT FPT_ID FROM FPT_FormyPlatnosciTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPT_FormyPlatnosciTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (FPL_FRBID)
    BEGIN
        IF EXISTS(SELECT i.FPL_FRBID FROM INSERTED i 
            WHERE FPL_FRBID IS NOT NULL AND FPL_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (FPL_TZRID)
    BEGIN
        IF EXISTS(SELECT i.FPL_TZRID FROM INSERTED i 
            WHERE FPL_TZRID IS NOT NULL AND FPL_TZRID NOT IN (SELECT TZR_ID FROM TZR_TypyZamknieciaRachunku))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TZR_TypyZamknieciaRachunku.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (FPL_WALID)
    BEGIN
        IF EXISTS(SELECT i.FPL_WALID FROM INSERTED i 
            WHERE FPL_WALID IS NOT NULL AND FPL_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (FPL_SAUID)
    BEGIN
        IF EXISTS(SELECT i.FPL_SAUID FROM INSERTED i 
            WHERE FPL_SAUID IS NOT NULL AND FPL_SAUID NOT IN (SELECT SAU_ID FROM SAU_SposobyAutoryzacjiTransakcji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAU_SposobyAutoryzacjiTransakcji.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'FPL_FormyPlatnosci' 

END 

DECLARE 
    @FPL_ID tinyint, 
    @FPL_Nr tinyint, 
    @FPL_Skrot nchar(10), 
    @FPL_Nazwa nvarchar(50), 
    @FPL_FPTID tinyint, 
    @FPL_FRBID int, 
    @FPL_TZRID tinyint, 
    @FPL_TerminPlatnosciDni tinyint, 
    @FPL_CzyZablokowana bit, 
    @FPL_Opis nvarchar(1000), 
    @FPL_WALID tinyint, 
    @FPL_CzyWymagaPodaniaNominalow bit, 
    @FPL_SAUID tinyint, 
    @FPL_CzyWymagaPodaniaNumeru bit, 
    @FPL_CzyZastrzezona bit, 
    @FPL_VATNr tinyint, 
    @FPL_IlePunktowKosztujeGrosz int, 
    @FPL_IleGroszyKosztujePunkt int, 
    @FPL_CzyOpisujeStraty bit, 
    @FPL_CzyPytacOKwoteWPos bit 

DECLARE 
    @FPL_ID_old tinyint, 
    @FPL_Nr_old tinyint, 
    @FPL_Skrot_old nchar(10), 
    @FPL_Nazwa_old nvarchar(50), 
    @FPL_FPTID_old tinyint, 
    @FPL_FRBID_old int, 
    @FPL_TZRID_old tinyint, 
    @FPL_TerminPlatnosciDni_old tinyint, 
    @FPL_CzyZablokowana_old bit, 
    @FPL_Opis_old nvarchar(1000), 
    @FPL_WALID_old tinyint, 
    @FPL_CzyWymagaPodaniaNominalow_old bit, 
    @FPL_SAUID_old tinyint, 
    @FPL_CzyWymagaPodaniaNumeru_old bit, 
    @FPL_CzyZastrzezona_old bit, 
    @FPL_VATNr_old tinyint, 
    @FPL_IlePunktowKosztujeGrosz_old int, 
    @FPL_IleGroszyKosztujePunkt_old int, 
    @FPL_CzyOpisujeStraty_old bit, 
    @FPL_CzyPytacOKwoteWPos_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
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
    FPL_CzyPytacOKwoteWPos FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @FPL_ID, 
       @FPL_Nr, 
       @FPL_Skrot, 
       @FPL_Nazwa, 
       @FPL_FPTID, 
       @FPL_FRBID, 
       @FPL_TZRID, 
       @FPL_TerminPlatnosciDni, 
       @FPL_CzyZablokowana, 
       @FPL_Opis, 
       @FPL_WALID, 
       @FPL_CzyWymagaPodaniaNominalow, 
       @FPL_SAUID, 
       @FPL_CzyWymagaPodaniaNumeru, 
       @FPL_CzyZastrzezona, 
       @FPL_VATNr, 
       @FPL_IlePunktowKosztujeGrosz, 
       @FPL_IleGroszyKosztujePunkt, 
       @FPL_CzyOpisujeStraty, 
       @FPL_CzyPytacOKwoteWPos 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @FPL_ID_old = FPL_ID , 
            @FPL_Nr_old = FPL_Nr , 
            @FPL_Skrot_old = FPL_Skrot , 
            @FPL_Nazwa_old = FPL_Nazwa , 
            @FPL_FPTID_old = FPL_FPTID , 
            @FPL_FRBID_old = FPL_FRBID , 
            @FPL_TZRID_old = FPL_TZRID , 
            @FPL_TerminPlatnosciDni_old = FPL_TerminPlatnosciDni , 
            @FPL_CzyZablokowana_old = FPL_CzyZablokowana , 
            @FPL_Opis_old = FPL_Opis , 
            @FPL_WALID_old = FPL_WALID , 
            @FPL_CzyWymagaPodaniaNominalow_old = FPL_CzyWymagaPodaniaNominalow , 
            @FPL_SAUID_old = FPL_SAUID , 
            @FPL_CzyWymagaPodaniaNumeru_old = FPL_CzyWymagaPodaniaNumeru , 
            @FPL_CzyZastrzezona_old = FPL_CzyZastrzezona , 
            @FPL_VATNr_old = FPL_VATNr , 
            @FPL_IlePunktowKosztujeGrosz_old = FPL_IlePunktowKosztujeGrosz , 
            @FPL_IleGroszyKosztujePunkt_old = FPL_IleGroszyKosztujePunkt , 
            @FPL_CzyOpisujeStraty_old = FPL_CzyOpisujeStraty , 
            @FPL_CzyPytacOKwoteWPos_old = FPL_CzyPytacOKwoteWPos  
        FROM FPL_FormyPlatnosci
        WHERE FPL_ID = @FPL_ID

        if (
            @FPL_ID <> @FPL_ID_old or 
            @FPL_Nr <> @FPL_Nr_old or 
            @FPL_Skrot <> @FPL_Skrot_old or 
            @FPL_Nazwa <> @FPL_Nazwa_old or 
            @FPL_FPTID <> @FPL_FPTID_old or 
            (@FPL_FRBID <> @FPL_FRBID_old or (@FPL_FRBID is null and @FPL_FRBID_old is not null) or (@FPL_FRBID is not null and @FPL_FRBID_old is null)) or 
            (@FPL_TZRID <> @FPL_TZRID_old or (@FPL_TZRID is null and @FPL_TZRID_old is not null) or (@FPL_TZRID is not null and @FPL_TZRID_old is null)) or 
            @FPL_TerminPlatnosciDni <> @FPL_TerminPlatnosciDni_old or 
            @FPL_CzyZablokowana <> @FPL_CzyZablokowana_old or 
            (@FPL_Opis <> @FPL_Opis_old or (@FPL_Opis is null and @FPL_Opis_old is not null) or (@FPL_Opis is not null and @FPL_Opis_old is null)) or 
            (@FPL_WALID <> @FPL_WALID_old or (@FPL_WALID is null and @FPL_WALID_old is not null) or (@FPL_WALID is not null and @FPL_WALID_old is null)) or 
            @FPL_CzyWymagaPodaniaNominalow <> @FPL_CzyWymagaPodaniaNominalow_old or 
            (@FPL_SAUID <> @FPL_SAUID_old or (@FPL_SAUID is null and @FPL_SAUID_old is not null) or (@FPL_SAUID is not null and @FPL_SAUID_old is null)) or 
            @FPL_CzyWymagaPodaniaNumeru <> @FPL_CzyWymagaPodaniaNumeru_old or 
            @FPL_CzyZastrzezona <> @FPL_CzyZastrzezona_old or 
            (@FPL_VATNr <> @FPL_VATNr_old or (@FPL_VATNr is null and @FPL_VATNr_old is not null) or (@FPL_VATNr is not null and @FPL_VATNr_old is null)) or 
            (@FPL_IlePunktowKosztujeGrosz <> @FPL_IlePunktowKosztujeGrosz_old or (@FPL_IlePunktowKosztujeGrosz is null and @FPL_IlePunktowKosztujeGrosz_old is not null) or (@FPL_IlePunktowKosztujeGrosz is not null and @FPL_IlePunktowKosztujeGrosz_old is null)) or 
            (@FPL_IleGroszyKosztujePunkt <> @FPL_IleGroszyKosztujePunkt_old or (@FPL_IleGroszyKosztujePunkt is null and @FPL_IleGroszyKosztujePunkt_old is not null) or (@FPL_IleGroszyKosztujePunkt is not null and @FPL_IleGroszyKosztujePunkt_old is null)) or 
            @FPL_CzyOpisujeStraty <> @FPL_CzyOpisujeStraty_old or 
            @FPL_CzyPytacOKwoteWPos <> @FPL_CzyPytacOKwoteWPos_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE FPL_FormyPlatnosci with (ROWLOCK) SET 
       FPL_ID = @FPL_ID, 
       FPL_Nr = @FPL_Nr, 
       FPL_Skrot = @FPL_Skrot, 
       FPL_Nazwa = @FPL_Nazwa, 
       FPL_FPTID = @FPL_FPTID, 
       FPL_FRBID = @FPL_FRBID, 
       FPL_TZRID = @FPL_TZRID, 
       FPL_TerminPlatnosciDni = @FPL_TerminPlatnosciDni, 
       FPL_CzyZablokowana = @FPL_CzyZablokowana, 
       FPL_Opis = @FPL_Opis, 
       FPL_WALID = @FPL_WALID, 
       FPL_CzyWymagaPodaniaNominalow = @FPL_CzyWymagaPodaniaNominalow, 
       FPL_SAUID = @FPL_SAUID, 
       FPL_CzyWymagaPodaniaNumeru = @FPL_CzyWymagaPodaniaNumeru, 
       FPL_CzyZastrzezona = @FPL_CzyZastrzezona, 
       FPL_VATNr = @FPL_VATNr, 
       FPL_IlePunktowKosztujeGrosz = @FPL_IlePunktowKosztujeGrosz, 
       FPL_IleGroszyKosztujePunkt = @FPL_IleGroszyKosztujePunkt, 
       FPL_CzyOpisujeStraty = @FPL_CzyOpisujeStraty, 
       FPL_CzyPytacOKwoteWPos = @FPL_CzyPytacOKwoteWPos 
    WHERE FPL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT FPL_ID FROM DELETED) ELSE @FPL_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @FPL_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @FPL_ID,
            @LOG_Tabela = 'FPL_FormyPlatnosci',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'FPL_FormyPlatnosci'

END
";
			// A change from or to NULL in nullable columns such as FPL_Opis or FPL_FRBID also sets
			// the changed flag. The flag is never reset
			// inside the loop. Once one row sets it, every later row counts as changed too.
			return vResult;
		}


    }
}
