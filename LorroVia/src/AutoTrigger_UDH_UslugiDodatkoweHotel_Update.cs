/*
 * Builds the SQL text of an INSTEAD OF UPDATE trigger on UDH_UslugiDodatkoweHotel and returns it
 * in a DBStoredObject, together with a name and a type. The statement's own update never reaches
 * the table directly. For callers whose APP_NAME() is not one of the three application names
 * listed in the text, the trigger first checks the whole INSERTED set: key change, NULL fields, an
 * empty or duplicate name, and the article and discount-form references. It then reads the station
 * row for HOST_NAME() and the TAM_TabeleMetadane flags. A cursor walks INSERTED, compares each row
 * with the stored one, may refuse the change, writes the row and logs it. Last, spTZM_ZapiszZmiane
 * runs once for the table.
 */
using TortaDor;

namespace LorroVia
{
	
	/// <summary>
	/// Supplies the INSTEAD OF UPDATE trigger for UDH_UslugiDodatkoweHotel. It follows the same
	/// pattern as the room-layout trigger, with an added rule that names are unique.
	/// </summary>
	public class AutoTrigger_UDH_UslugiDodatkoweHotel_Update
	{
		/// <summary>
		/// Only the SQL text is assembled here, and running it is left to the caller. The text is a
		/// C# verbatim string, so its line breaks are kept as written and any double quote added to
		/// it would have to be doubled. The SQL uses only single quotes, and the @ of its variables
		/// is plain text inside the string. Every failed check in the SQL runs RAISERROR at
		/// severity 16, then ROLLBACK TRAN and RETURN. So one bad row in a multi-row UPDATE undoes
		/// the whole transaction, including work the caller did earlier in it.
		/// </summary>
		public static DBStoredObject CreateStoredObject ()
		{
			// The text begins with a line break before CREATE TRIGGER, which SQL Server accepts
			// because CREATE TRIGGER only has to be the first statement of its batch. The text
			// holds no GO separator, so it must be sent as one batch of its own.
			var result = new DBStoredObject ();
			// The table name 'UDH_UslugiDodatkoweHotel' is a separate literal in several places:
			// both message-name variables, the TAM_TabeleMetadane lookup, @LOG_Tabela and the
			// spTZM_ZapiszZmiane call. Renaming the table means changing each of them. The trigger
			// name here and in the CREATE TRIGGER header are likewise two literals that move
			// together.
			result._Name = "AutoTrigger_UDH_UslugiDodatkoweHotel_Update";
			// In the SQL below, IF UPDATE(col) only asks whether the column is in the SET list. So
			// SET UDH_ID = UDH_ID is refused although the value is unchanged, and the ART_Artykuly
			// and FRB_FormyRabatowania lookups run only for listed columns. The NULL checks, by
			// contrast, scan every INSERTED row on each update, whichever columns are set. LEN
			// ignores trailing spaces, so a name of three spaces has LEN 0 and is refused as
			// empty. Old values are read from the table itself, which under INSTEAD OF still holds
			// the row as it was before the statement.
			result._Typ = DBStoredObjectTypes.TR;
			// The name uniqueness check joins INSERTED to the stored table on an equal name with a
			// different id. It runs only when UDH_Nazwa is in the SET list, and it compares
			// against the rows as they were before this statement, so two rows in one statement
			// taking each other's names are checked against the old values. UDH_FRBID and
			// UDH_WartoscMaksymalna may be NULL; only FRBID gets a foreign-key check, and only
			// when it is being set. UDH_WartoscMaksymalna is part of the change comparison, so a
			// new value counts as a change and can be refused at a branch office. The rules on
			// app-name bypass, the change flag that is never reset, the default to head office
			// when no station row exists, and NULL comparisons apply here just as in the
			// room-layout trigger. @UDH_Nazwa is varchar(50), so characters outside the database
			// code page may be altered when copied back into the row.
			result._Text = @"
CREATE TRIGGER AutoTrigger_UDH_UslugiDodatkoweHotel_Update
ON UDH_UslugiDodatkoweHotel
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UDH_UslugiDodatkoweHotel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UDH_UslugiDodatkoweHotel'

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
    IF UPDATE (UDH_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa usługi do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UDH_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE LEN(i.UDH_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.UDH_ID FROM INSERTED i, UDH_UslugiDodatkoweHotel x WHERE i.UDH_Nazwa = x.UDH_Nazwa and i.UDH_ID <> x.UDH_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł powiązany z usługą do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_CzyNaliczanieDobowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy naliczanie dobowe do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_IloscMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość dostępnych miejsc do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_Parking IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Usługa parkingowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_CzyDostepneOnline IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy dostępny w ZALTARENBooking do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (UDH_ARTID)
    BEGIN
        IF EXISTS(SELECT i.UDH_ARTID FROM INSERTED i 
            WHERE UDH_ARTID IS NOT NULL AND UDH_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (UDH_FRBID)
    BEGIN
        IF EXISTS(SELECT i.UDH_FRBID FROM INSERTED i 
            WHERE UDH_FRBID IS NOT NULL AND UDH_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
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
    WHERE TAM_TabelaNazwa = 'UDH_UslugiDodatkoweHotel' 

END 

DECLARE 
    @UDH_ID int, 
    @UDH_Nazwa varchar(50), 
    @UDH_ARTID int, 
    @UDH_CzyNaliczanieDobowe bit, 
    @UDH_IloscMiejsc int, 
    @UDH_Parking bit, 
    @UDH_CzyDostepneOnline bit, 
    @UDH_FRBID int, 
    @UDH_WartoscMaksymalna decimal(9, 2) 

DECLARE 
    @UDH_ID_old int, 
    @UDH_Nazwa_old varchar(50), 
    @UDH_ARTID_old int, 
    @UDH_CzyNaliczanieDobowe_old bit, 
    @UDH_IloscMiejsc_old int, 
    @UDH_Parking_old bit, 
    @UDH_CzyDostepneOnline_old bit, 
    @UDH_FRBID_old int, 
    @UDH_WartoscMaksymalna_old decimal(9, 2) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    UDH_ID, 
    UDH_Nazwa, 
    UDH_ARTID, 
    UDH_CzyNaliczanieDobowe, 
    UDH_IloscMiejsc, 
    UDH_Parking, 
    UDH_CzyDostepneOnline, 
    UDH_FRBID, 
    UDH_WartoscMaksymalna FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @UDH_ID, 
       @UDH_Nazwa, 
       @UDH_ARTID, 
       @UDH_CzyNaliczanieDobowe, 
       @UDH_IloscMiejsc, 
       @UDH_Parking, 
       @UDH_CzyDostepneOnline, 
       @UDH_FRBID, 
       @UDH_WartoscMaksymalna 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @UDH_ID_old = UDH_ID , 
            @UDH_Nazwa_old = UDH_Nazwa , 
            @UDH_ARTID_old = UDH_ARTID , 
            @UDH_CzyNaliczanieDobowe_old = UDH_CzyNaliczanieDobowe , 
            @UDH_IloscMiejsc_old = UDH_IloscMiejsc , 
            @UDH_Parking_old = UDH_Parking , 
            @UDH_CzyDostepneOnline_old = UDH_CzyDostepneOnline , 
            @UDH_FRBID_old = UDH_FRBID , 
            @UDH_WartoscMaksymalna_old = UDH_WartoscMaksymalna  
        FROM UDH_UslugiDodatkoweHotel
        WHERE UDH_ID = @UDH_ID

        if (
            @UDH_ID <> @UDH_ID_old or 
            @UDH_Nazwa <> @UDH_Nazwa_old or 
            @UDH_ARTID <> @UDH_ARTID_old or 
            @UDH_CzyNaliczanieDobowe <> @UDH_CzyNaliczanieDobowe_old or 
            @UDH_IloscMiejsc <> @UDH_IloscMiejsc_old or 
            @UDH_Parking <> @UDH_Parking_old or 
            @UDH_CzyDostepneOnline <> @UDH_CzyDostepneOnline_old or 
            (@UDH_FRBID <> @UDH_FRBID_old or (@UDH_FRBID is null and @UDH_FRBID_old is not null) or (@UDH_FRBID is not null and @UDH_FRBID_old is null)) or 
            (@UDH_WartoscMaksymalna <> @UDH_WartoscMaksymalna_old or (@UDH_WartoscMaksymalna is null and @UDH_WartoscMaksymalna_old is not null) or (@UDH_WartoscMaksymalna is not null and @UDH_WartoscMaksymalna_old is null)) 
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
    UPDATE UDH_UslugiDodatkoweHotel with (ROWLOCK) SET 
       UDH_ID = @UDH_ID, 
       UDH_Nazwa = @UDH_Nazwa, 
       UDH_ARTID = @UDH_ARTID, 
       UDH_CzyNaliczanieDobowe = @UDH_CzyNaliczanieDobowe, 
       UDH_IloscMiejsc = @UDH_IloscMiejsc, 
       UDH_Parking = @UDH_Parking, 
       UDH_CzyDostepneOnline = @UDH_CzyDostepneOnline, 
       UDH_FRBID = @UDH_FRBID, 
       UDH_WartoscMaksymalna = @UDH_WartoscMaksymalna 
    WHERE UDH_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT UDH_ID FROM DELETED) ELSE @UDH_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @UDH_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @UDH_ID,
            @LOG_Tabela = 'UDH_UslugiDodatkoweHotel',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'UDH_UslugiDodatkoweHotel'

END
";
			// A new DBStoredObject is built on each call.
			return result;
		}
	}
}
