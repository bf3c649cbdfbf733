/*
 * Supplies the stored-object definition of an INSTEAD OF UPDATE trigger on ZAB_Zabiegi, so an
 * UPDATE against that table writes nothing itself and the trigger text does the writing. For
 * callers outside the three exempt application names, the text first checks the whole statement at
 * once (key change, required fields, empty or duplicate ZAB_Skrot and ZAB_Nazwa, links to
 * ART_Artykuly and KAT_Kategorie), then reads workstation and table settings. A cursor over
 * INSERTED then compares each row with its stored version, applies the head-office rule, writes
 * the row and logs it. A failed check raises an error, rolls back the transaction and ends the
 * trigger.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Holds only the static factory and keeps no state of its own. The trigger text names the
	/// table, its columns, the view and the procedures directly, so renaming any of them in the
	/// database means editing the string here as well.
	/// </summary>
	public class AutoTrigger_ZAB_Zabiegi_Update
	{
		/// <summary>
		/// Fills _Name, _Typ and _Text and returns the object; the method itself sends nothing to
		/// the database. _Name repeats the name written after CREATE TRIGGER inside the text, so a
		/// rename has to touch both. Because _Text is a verbatim string, the T-SQL can use single
		/// quotes as they are, but any double quote added to it must be written twice.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// Every call builds a new DBStoredObject, so a caller that changes its fields does not
			// affect later calls. Each error path in the text uses RAISERROR with severity 16
			// followed by ROLLBACK TRAN, so one rejected row undoes the caller's whole
			// transaction, including rows the cursor loop already wrote.
			DBStoredObject storedObject = new DBStoredObject();
			// In the validation block, UPDATE(column) is true whenever the column appears in the
			// SET list, even if the value stays the same, so SET ZAB_ID = ZAB_ID is rejected too.
			// The NULL checks on ZAB_Skrot, ZAB_Nazwa and the four required fields run on every
			// statement, not only when that column is set, while the emptiness, uniqueness and
			// link checks run only when their column is set. LEN ignores trailing spaces, so a
			// ZAB_Skrot of only spaces counts as empty. The link checks let NULL through.
			storedObject._Name = "AutoTrigger_ZAB_Zabiegi_Update";
			// Callers whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip
			// validation, the head-office rule and logging, but their rows are still written. The
			// same three-name test appears three times in the text and has to be changed in all
			// three places together.
			storedObject._Typ = DBStoredObjectTypes.TR;
			// A change to or from NULL also counts as a change. Once any row sets the change flag, it stays
			// set for the later rows in the same batch. In the head-office rule, the activity date
			// is compared with now plus 11 months, which is true for any past date; for example,
			// last activity yesterday is earlier than today plus 11 months. The log text joins
			// ZAB_Nazwa, which cannot be NULL after the checks, unless the caller skipped them.
			// spTZM_ZapiszZmiane runs once per statement, after the loop, even when no row really
			// changed.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ZAB_Zabiegi_Update
ON ZAB_Zabiegi
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAB_Zabiegi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAB_Zabiegi'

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
    IF UPDATE (ZAB_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAB_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ZAB_ID from inserted i where len(i.ZAB_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i, ZAB_Zabiegi x WHERE i.ZAB_Skrot = x.ZAB_Skrot and i.ZAB_ID <> x.ZAB_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAB_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE LEN(i.ZAB_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i, ZAB_Zabiegi x WHERE i.ZAB_Nazwa = x.ZAB_Nazwa and i.ZAB_ID <> x.ZAB_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_CzyNiewiazacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy obsługa niewiążąca? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_CzasTrwaniaMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czas trwania zabiegu (minut) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_CzyRozliczanyWgMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy rozliczanie minutowe? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZAB_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ZAB_ARTID FROM INSERTED i 
            WHERE ZAB_ARTID IS NOT NULL AND ZAB_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAB_ARTIDTylkoZasob)
    BEGIN
        IF EXISTS(SELECT i.ZAB_ARTIDTylkoZasob FROM INSERTED i 
            WHERE ZAB_ARTIDTylkoZasob IS NOT NULL AND ZAB_ARTIDTylkoZasob NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAB_ARTIDTylkoObsluga)
    BEGIN
        IF EXISTS(SELECT i.ZAB_ARTIDTylkoObsluga FROM INSERTED i 
            WHERE ZAB_ARTIDTylkoObsluga IS NOT NULL AND ZAB_ARTIDTylkoObsluga NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZAB_KATID)
    BEGIN
        IF EXISTS(SELECT i.ZAB_KATID FROM INSERTED i 
            WHERE ZAB_KATID IS NOT NULL AND ZAB_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'ZAB_Zabiegi' 

END 

DECLARE 
    @ZAB_ID int, 
    @ZAB_Skrot nchar(10), 
    @ZAB_Nazwa nvarchar(100), 
    @ZAB_Opis nvarchar(1000), 
    @ZAB_ARTID int, 
    @ZAB_ARTIDTylkoZasob int, 
    @ZAB_ARTIDTylkoObsluga int, 
    @ZAB_KATID int, 
    @ZAB_CzyNiewiazacy bit, 
    @ZAB_CzasTrwaniaMinut smallint, 
    @ZAB_CzyRozliczanyWgMinut bit, 
    @ZAB_CzyZablokowany bit 

DECLARE 
    @ZAB_ID_old int, 
    @ZAB_Skrot_old nchar(10), 
    @ZAB_Nazwa_old nvarchar(100), 
    @ZAB_Opis_old nvarchar(1000), 
    @ZAB_ARTID_old int, 
    @ZAB_ARTIDTylkoZasob_old int, 
    @ZAB_ARTIDTylkoObsluga_old int, 
    @ZAB_KATID_old int, 
    @ZAB_CzyNiewiazacy_old bit, 
    @ZAB_CzasTrwaniaMinut_old smallint, 
    @ZAB_CzyRozliczanyWgMinut_old bit, 
    @ZAB_CzyZablokowany_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZAB_ID, 
    ZAB_Skrot, 
    ZAB_Nazwa, 
    ZAB_Opis, 
    ZAB_ARTID, 
    ZAB_ARTIDTylkoZasob, 
    ZAB_ARTIDTylkoObsluga, 
    ZAB_KATID, 
    ZAB_CzyNiewiazacy, 
    ZAB_CzasTrwaniaMinut, 
    ZAB_CzyRozliczanyWgMinut, 
    ZAB_CzyZablokowany FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZAB_ID, 
       @ZAB_Skrot, 
       @ZAB_Nazwa, 
       @ZAB_Opis, 
       @ZAB_ARTID, 
       @ZAB_ARTIDTylkoZasob, 
       @ZAB_ARTIDTylkoObsluga, 
       @ZAB_KATID, 
       @ZAB_CzyNiewiazacy, 
       @ZAB_CzasTrwaniaMinut, 
       @ZAB_CzyRozliczanyWgMinut, 
       @ZAB_CzyZablokowany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZAB_ID_old = ZAB_ID , 
            @ZAB_Skrot_old = ZAB_Skrot , 
            @ZAB_Nazwa_old = ZAB_Nazwa , 
            @ZAB_Opis_old = ZAB_Opis , 
            @ZAB_ARTID_old = ZAB_ARTID , 
            @ZAB_ARTIDTylkoZasob_old = ZAB_ARTIDTylkoZasob , 
            @ZAB_ARTIDTylkoObsluga_old = ZAB_ARTIDTylkoObsluga , 
            @ZAB_KATID_old = ZAB_KATID , 
            @ZAB_CzyNiewiazacy_old = ZAB_CzyNiewiazacy , 
            @ZAB_CzasTrwaniaMinut_old = ZAB_CzasTrwaniaMinut , 
            @ZAB_CzyRozliczanyWgMinut_old = ZAB_CzyRozliczanyWgMinut , 
            @ZAB_CzyZablokowany_old = ZAB_CzyZablokowany  
        FROM ZAB_Zabiegi
        WHERE ZAB_ID = @ZAB_ID

        if (
            @ZAB_ID <> @ZAB_ID_old or 
            @ZAB_Skrot <> @ZAB_Skrot_old or 
            @ZAB_Nazwa <> @ZAB_Nazwa_old or 
            (@ZAB_Opis <> @ZAB_Opis_old or (@ZAB_Opis is null and @ZAB_Opis_old is not null) or (@ZAB_Opis is not null and @ZAB_Opis_old is null)) or 
            (@ZAB_ARTID <> @ZAB_ARTID_old or (@ZAB_ARTID is null and @ZAB_ARTID_old is not null) or (@ZAB_ARTID is not null and @ZAB_ARTID_old is null)) or 
            (@ZAB_ARTIDTylkoZasob <> @ZAB_ARTIDTylkoZasob_old or (@ZAB_ARTIDTylkoZasob is null and @ZAB_ARTIDTylkoZasob_old is not null) or (@ZAB_ARTIDTylkoZasob is not null and @ZAB_ARTIDTylkoZasob_old is null)) or 
            (@ZAB_ARTIDTylkoObsluga <> @ZAB_ARTIDTylkoObsluga_old or (@ZAB_ARTIDTylkoObsluga is null and @ZAB_ARTIDTylkoObsluga_old is not null) or (@ZAB_ARTIDTylkoObsluga is not null and @ZAB_ARTIDTylkoObsluga_old is null)) or 
            (@ZAB_KATID <> @ZAB_KATID_old or (@ZAB_KATID is null and @ZAB_KATID_old is not null) or (@ZAB_KATID is not null and @ZAB_KATID_old is null)) or 
            @ZAB_CzyNiewiazacy <> @ZAB_CzyNiewiazacy_old or 
            @ZAB_CzasTrwaniaMinut <> @ZAB_CzasTrwaniaMinut_old or 
            @ZAB_CzyRozliczanyWgMinut <> @ZAB_CzyRozliczanyWgMinut_old or 
            @ZAB_CzyZablokowany <> @ZAB_CzyZablokowany_old 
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
    UPDATE ZAB_Zabiegi with (ROWLOCK) SET 
       ZAB_ID = @ZAB_ID, 
       ZAB_Skrot = @ZAB_Skrot, 
       ZAB_Nazwa = @ZAB_Nazwa, 
       ZAB_Opis = @ZAB_Opis, 
       ZAB_ARTID = @ZAB_ARTID, 
       ZAB_ARTIDTylkoZasob = @ZAB_ARTIDTylkoZasob, 
       ZAB_ARTIDTylkoObsluga = @ZAB_ARTIDTylkoObsluga, 
       ZAB_KATID = @ZAB_KATID, 
       ZAB_CzyNiewiazacy = @ZAB_CzyNiewiazacy, 
       ZAB_CzasTrwaniaMinut = @ZAB_CzasTrwaniaMinut, 
       ZAB_CzyRozliczanyWgMinut = @ZAB_CzyRozliczanyWgMinut, 
       ZAB_CzyZablokowany = @ZAB_CzyZablokowany 
    WHERE ZAB_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZAB_ID FROM DELETED) ELSE @ZAB_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZAB_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZAB_ID,
            @LOG_Tabela = 'ZAB_Zabiegi',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZAB_Zabiegi'

END
";

			// On the error paths the text returns before CLOSE and DEALLOCATE, and SQL Server
			// frees the LOCAL cursor when the trigger ends. Exempt callers still reach
			// spTZM_ZapiszZmiane, because that call lies outside every app-name test.
			return storedObject;
		}
	}
}
