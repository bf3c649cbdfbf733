/*
 * Builds a new DBStoredObject holding the name, type code and full T-SQL body of a trigger that
 * takes over every UPDATE on ADR_Adresy. The trigger checks the new rows and may refuse
 * branch-office changes, using workstation and table metadata. It then writes each row back
 * itself, logs it and records the table change. The C# code only assembles the object and runs no
 * SQL itself. Each call returns an independent object, and callers need no prior setup.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the stored definition of the INSTEAD OF UPDATE trigger on ADR_Adresy.
    /// </summary>
    public class AutoTrigger_ADR_Adresy_Update
    {
        /// <summary>
        /// The returned text validates first, then loops with a cursor over INSERTED. For
        /// non-service sessions, each row's stored values are read by ADR_ID and compared with the
        /// new ones. For ADR_Opis, ADR_Dlugosc and ADR_Szerokosc, a NULL on only one side also
        /// counts as a change. The update is refused when all of these hold: a change, a zero
        /// head-office flag, zero two-way and non-deletable flags, a set send-data flag and an
        /// activity date under eleven months ahead. A NULL activity date becomes GETDATE(), which
        /// always passes that date test.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A fresh instance per call, so a caller that edits the returned fields does not
            // affect any other caller.
            var result = new DBStoredObject();
            // This name must match the name in the CREATE TRIGGER statement below. If either is
            // renamed alone, the object's name and the trigger it defines will differ.
            result._Name = "AutoTrigger_ADR_Adresy_Update";
            // TR is the code SQL Server uses for triggers in sys.objects, which matches the CREATE
            // TRIGGER text.
            result._Typ = DBStoredObjectTypes.TR;
            // Sessions whose APP_NAME() is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting
            // are checked in order, and the first failure rolls back the statement. The checks
            // are: ADR_ID named in the SET list (UPDATE() is true even if the value is unchanged),
            // then a NULL in any required column of any row. Only when those columns are set, a
            // LEN of 0 for ADR_Skrot fails, so all spaces counts as empty. So does an ADR_KONID or
            // ADR_ULIID missing from KON_Kontrahenci or ULI_Ulice. Service sessions skip every
            // check, including the branch check.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ADR_Adresy_Update
ON ADR_Adresy
INSTEAD OF UPDATE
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
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (ADR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ADR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ADR_ID from inserted i where len(i.ADR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kontrahent do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_ULIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ulica do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_NumerDomuLokalu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ADR_ID FROM INSERTED i WHERE i.ADR_CzyWysylac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wysyłać w synchronizacji w sieci lokali do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ADR_KONID)
    BEGIN
        IF EXISTS(SELECT i.ADR_KONID FROM INSERTED i 
            WHERE ADR_KONID IS NOT NULL AND ADR_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ADR_ULIID)
    BEGIN
        IF EXISTS(SELECT i.ADR_ULIID FROM INSERTED i 
            WHERE ADR_ULIID IS NOT NULL AND ADR_ULIID NOT IN (SELECT ULI_ID FROM ULI_Ulice))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ULI_Ulice.'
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
    WHERE TAM_TabelaNazwa = 'ADR_Adresy' 

END 

DECLARE 
    @ADR_ID int, 
    @ADR_Skrot nchar(10), 
    @ADR_KONID int, 
    @ADR_ULIID int, 
    @ADR_NumerDomuLokalu nvarchar(50), 
    @ADR_Opis nvarchar(1000), 
    @ADR_CzyZablokowany bit, 
    @ADR_CzyWysylac bit, 
    @ADR_Dlugosc decimal(9, 6), 
    @ADR_Szerokosc decimal(9, 6) 

DECLARE 
    @ADR_ID_old int, 
    @ADR_Skrot_old nchar(10), 
    @ADR_KONID_old int, 
    @ADR_ULIID_old int, 
    @ADR_NumerDomuLokalu_old nvarchar(50), 
    @ADR_Opis_old nvarchar(1000), 
    @ADR_CzyZablokowany_old bit, 
    @ADR_CzyWysylac_old bit, 
    @ADR_Dlugosc_old decimal(9, 6), 
    @ADR_Szerokosc_old decimal(9, 6) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ADR_ID, 
    ADR_Skrot, 
    ADR_KONID, 
    ADR_ULIID, 
    ADR_NumerDomuLokalu, 
    ADR_Opis, 
    ADR_CzyZablokowany, 
    ADR_CzyWysylac, 
    ADR_Dlugosc, 
    ADR_Szerokosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ADR_ID, 
       @ADR_Skrot, 
       @ADR_KONID, 
       @ADR_ULIID, 
       @ADR_NumerDomuLokalu, 
       @ADR_Opis, 
       @ADR_CzyZablokowany, 
       @ADR_CzyWysylac, 
       @ADR_Dlugosc, 
       @ADR_Szerokosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ADR_ID_old = ADR_ID , 
            @ADR_Skrot_old = ADR_Skrot , 
            @ADR_KONID_old = ADR_KONID , 
            @ADR_ULIID_old = ADR_ULIID , 
            @ADR_NumerDomuLokalu_old = ADR_NumerDomuLokalu , 
            @ADR_Opis_old = ADR_Opis , 
            @ADR_CzyZablokowany_old = ADR_CzyZablokowany , 
            @ADR_CzyWysylac_old = ADR_CzyWysylac , 
            @ADR_Dlugosc_old = ADR_Dlugosc , 
            @ADR_Szerokosc_old = ADR_Szerokosc  
        FROM ADR_Adresy
        WHERE ADR_ID = @ADR_ID

        if (
            @ADR_ID <> @ADR_ID_old or 
            @ADR_Skrot <> @ADR_Skrot_old or 
            @ADR_KONID <> @ADR_KONID_old or 
            @ADR_ULIID <> @ADR_ULIID_old or 
            @ADR_NumerDomuLokalu <> @ADR_NumerDomuLokalu_old or 
            (@ADR_Opis <> @ADR_Opis_old or (@ADR_Opis IS NULL AND @ADR_Opis_old IS NOT NULL) or (@ADR_Opis IS NOT NULL AND @ADR_Opis_old IS NULL)) or 
            @ADR_CzyZablokowany <> @ADR_CzyZablokowany_old or 
            @ADR_CzyWysylac <> @ADR_CzyWysylac_old or 
            (@ADR_Dlugosc <> @ADR_Dlugosc_old or (@ADR_Dlugosc IS NULL AND @ADR_Dlugosc_old IS NOT NULL) or (@ADR_Dlugosc IS NOT NULL AND @ADR_Dlugosc_old IS NULL)) or 
            (@ADR_Szerokosc <> @ADR_Szerokosc_old or (@ADR_Szerokosc IS NULL AND @ADR_Szerokosc_old IS NOT NULL) or (@ADR_Szerokosc IS NOT NULL AND @ADR_Szerokosc_old IS NULL)) 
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
    UPDATE ADR_Adresy with (ROWLOCK) SET 
       ADR_ID = @ADR_ID, 
       ADR_Skrot = @ADR_Skrot, 
       ADR_KONID = @ADR_KONID, 
       ADR_ULIID = @ADR_ULIID, 
       ADR_NumerDomuLokalu = @ADR_NumerDomuLokalu, 
       ADR_Opis = @ADR_Opis, 
       ADR_CzyZablokowany = @ADR_CzyZablokowany, 
       ADR_CzyWysylac = @ADR_CzyWysylac, 
       ADR_Dlugosc = @ADR_Dlugosc, 
       ADR_Szerokosc = @ADR_Szerokosc 
    WHERE ADR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ADR_ID FROM DELETED) ELSE @ADR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ADR_Skrot + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ADR_ID,
            @LOG_Tabela = 'ADR_Adresy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ADR_Adresy'

END
";

            // In the returned text, the row write finds its target by the DELETED key when exactly
            // one row is updated, and by the INSERTED key otherwise. For example, a one-row
            // service update from ADR_ID 5 to 7 targets row 5. Each non-service row then gets a
            // spLOG_ZapiszAuto entry. spTZM_ZapiszZmiane runs once after the loop for every
            // session.
            return result;
        }
    }
}
