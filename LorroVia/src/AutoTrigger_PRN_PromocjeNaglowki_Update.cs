/*
 * Produces a database-object description holding the full T-SQL of an INSTEAD OF UPDATE trigger
 * for the promotion header table, for a caller to install. For sessions whose APP_NAME is none of
 * three listed names, the trigger first rejects the whole statement on a key change, a null or
 * non-positive number, a duplicate number, null or empty texts, null flags or counters, or a group
 * id missing from KOG_KontrahenciGrupy. It then reads workstation and table metadata once and
 * walks INSERTED row by row with a cursor to check, write and log each row. Finally it records the
 * table change through spTZM_ZapiszZmiane.
 */
using System.Linq;
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
#pragma warning disable 1591

    /// <summary>
    /// Holds the stored definition of the INSTEAD OF UPDATE trigger on PRN_PromocjeNaglowki. The
    /// trigger validates, writes and logs each changed promotion header.
    /// </summary>
    public class AutoTrigger_PRN_PromocjeNaglowki_Update
    {
        /// <summary>
        /// Builds a fresh definition object on every call and shares no state between calls. The
        /// caller decides when and where the trigger script is run.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the cursor loop, nullable columns such as the dates, KOGID, Opis and PRGID
            // are compared with extra IS NULL clauses, because a plain <> against NULL yields
            // unknown. For example, with old KOGID 5 and new NULL, the test 5 <> NULL is unknown,
            // but the second clause is true, so the row counts as changed. Sessions under the
            // three exempt application names skip all checks and logging. For them @runCzyCentrala
            // keeps its default of 1, so the central-only rule cannot fire. When DELETED holds
            // exactly one row, the target row is found by its old PRN_ID; otherwise it is found by
            // the id read from INSERTED.
            DBStoredObject dbObj = new DBStoredObject();
            // Must stay identical to the name in the CREATE TRIGGER text below, since both
            // identify the same database object.
            dbObj._Name = "AutoTrigger_PRN_PromocjeNaglowki_Update";
            // The trigger type marks this text as a trigger definition rather than another kind of
            // stored object.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // This is an INSTEAD OF trigger, so the caller's UPDATE never reaches the table by
            // itself. The only write is the per-row UPDATE inside the cursor loop. If that
            // statement is removed or its column list falls out of step with the table, changes
            // are silently dropped or partly lost without any error.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PRN_PromocjeNaglowki_Update
ON PRN_PromocjeNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRN_PromocjeNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRN_PromocjeNaglowki'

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
    IF UPDATE (PRN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nr do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRN_Nr)
    BEGIN
        IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PRN_ID FROM INSERTED i, PRN_PromocjeNaglowki x WHERE i.PRN_Nr = x.PRN_Nr and i.PRN_ID <> x.PRN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRN_Skrot)
    BEGIN
        IF EXISTS (SELECT i.PRN_ID from inserted i where len(i.PRN_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE LEN(i.PRN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Pn IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pn. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Wt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wt. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Sr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Śr. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Cz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cz. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Pt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pt. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_So IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola So. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nd. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablok. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyAutomatyczne IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Autom. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyMoznaWylaczyc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wł/Wył do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyMoznaSterowac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Prior+/- do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyWDostawie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola dostawa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyWLokalu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyNaWynos IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola wynos do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_CzyNaliczacPunkty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Naliczać punkty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_OR IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola OR logic do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_KrotnoscWRachunku IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Max.krotn. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_KrotnoscDziennieKlient IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Krotność dziennie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_KrotnoscDziennieTotal IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość dziennie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_KrotnoscOkresowoKlient IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Krotność w okresie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_KrotnoscOkresowoTotal IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość w okresie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRN_KOGID)
    BEGIN
        IF EXISTS(SELECT i.PRN_KOGID FROM INSERTED i 
            WHERE PRN_KOGID IS NOT NULL AND PRN_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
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
    WHERE TAM_TabelaNazwa = 'PRN_PromocjeNaglowki' 

END 

DECLARE 
    @PRN_ID int, 
    @PRN_Nr int, 
    @PRN_Skrot nchar(10), 
    @PRN_Nazwa nvarchar(50), 
    @PRN_DataOd smalldatetime, 
    @PRN_DataDo smalldatetime, 
    @PRN_OdGodz smalldatetime, 
    @PRN_DoGodz smalldatetime, 
    @PRN_Pn bit, 
    @PRN_Wt bit, 
    @PRN_Sr bit, 
    @PRN_Cz bit, 
    @PRN_Pt bit, 
    @PRN_So bit, 
    @PRN_Nd bit, 
    @PRN_CzyZablokowana bit, 
    @PRN_CzyAutomatyczne bit, 
    @PRN_CzyMoznaWylaczyc bit, 
    @PRN_CzyMoznaSterowac bit, 
    @PRN_CzyWDostawie bit, 
    @PRN_CzyWLokalu bit, 
    @PRN_CzyNaWynos bit, 
    @PRN_MinimalnaWartoscRachunku decimal(19, 2), 
    @PRN_KOGID int, 
    @PRN_Opis nvarchar(1000), 
    @PRN_CzyNaliczacPunkty bit, 
    @PRN_OR bit, 
    @PRN_KrotnoscWRachunku int, 
    @PRN_KrotnoscDziennieKlient int, 
    @PRN_KrotnoscDziennieTotal int, 
    @PRN_KrotnoscOkresowoKlient int, 
    @PRN_KrotnoscOkresowoTotal int, 
    @PRN_PRGID int 

DECLARE 
    @PRN_ID_old int, 
    @PRN_Nr_old int, 
    @PRN_Skrot_old nchar(10), 
    @PRN_Nazwa_old nvarchar(50), 
    @PRN_DataOd_old smalldatetime, 
    @PRN_DataDo_old smalldatetime, 
    @PRN_OdGodz_old smalldatetime, 
    @PRN_DoGodz_old smalldatetime, 
    @PRN_Pn_old bit, 
    @PRN_Wt_old bit, 
    @PRN_Sr_old bit, 
    @PRN_Cz_old bit, 
    @PRN_Pt_old bit, 
    @PRN_So_old bit, 
    @PRN_Nd_old bit, 
    @PRN_CzyZablokowana_old bit, 
    @PRN_CzyAutomatyczne_old bit, 
    @PRN_CzyMoznaWylaczyc_old bit, 
    @PRN_CzyMoznaSterowac_old bit, 
    @PRN_CzyWDostawie_old bit, 
    @PRN_CzyWLokalu_old bit, 
    @PRN_CzyNaWynos_old bit, 
    @PRN_MinimalnaWartoscRachunku_old decimal(19, 2), 
    @PRN_KOGID_old int, 
    @PRN_Opis_old nvarchar(1000), 
    @PRN_CzyNaliczacPunkty_old bit, 
    @PRN_OR_old bit, 
    @PRN_KrotnoscWRachunku_old int, 
    @PRN_KrotnoscDziennieKlient_old int, 
    @PRN_KrotnoscDziennieTotal_old int, 
    @PRN_KrotnoscOkresowoKlient_old int, 
    @PRN_KrotnoscOkresowoTotal_old int, 
    @PRN_PRGID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRN_ID, 
    PRN_Nr, 
    PRN_Skrot, 
    PRN_Nazwa, 
    PRN_DataOd, 
    PRN_DataDo, 
    PRN_OdGodz, 
    PRN_DoGodz, 
    PRN_Pn, 
    PRN_Wt, 
    PRN_Sr, 
    PRN_Cz, 
    PRN_Pt, 
    PRN_So, 
    PRN_Nd, 
    PRN_CzyZablokowana, 
    PRN_CzyAutomatyczne, 
    PRN_CzyMoznaWylaczyc, 
    PRN_CzyMoznaSterowac, 
    PRN_CzyWDostawie, 
    PRN_CzyWLokalu, 
    PRN_CzyNaWynos, 
    PRN_MinimalnaWartoscRachunku, 
    PRN_KOGID, 
    PRN_Opis, 
    PRN_CzyNaliczacPunkty, 
    PRN_OR, 
    PRN_KrotnoscWRachunku, 
    PRN_KrotnoscDziennieKlient, 
    PRN_KrotnoscDziennieTotal, 
    PRN_KrotnoscOkresowoKlient, 
    PRN_KrotnoscOkresowoTotal, 
    PRN_PRGID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRN_ID, 
       @PRN_Nr, 
       @PRN_Skrot, 
       @PRN_Nazwa, 
       @PRN_DataOd, 
       @PRN_DataDo, 
       @PRN_OdGodz, 
       @PRN_DoGodz, 
       @PRN_Pn, 
       @PRN_Wt, 
       @PRN_Sr, 
       @PRN_Cz, 
       @PRN_Pt, 
       @PRN_So, 
       @PRN_Nd, 
       @PRN_CzyZablokowana, 
       @PRN_CzyAutomatyczne, 
       @PRN_CzyMoznaWylaczyc, 
       @PRN_CzyMoznaSterowac, 
       @PRN_CzyWDostawie, 
       @PRN_CzyWLokalu, 
       @PRN_CzyNaWynos, 
       @PRN_MinimalnaWartoscRachunku, 
       @PRN_KOGID, 
       @PRN_Opis, 
       @PRN_CzyNaliczacPunkty, 
       @PRN_OR, 
       @PRN_KrotnoscWRachunku, 
       @PRN_KrotnoscDziennieKlient, 
       @PRN_KrotnoscDziennieTotal, 
       @PRN_KrotnoscOkresowoKlient, 
       @PRN_KrotnoscOkresowoTotal, 
       @PRN_PRGID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRN_ID_old = PRN_ID , 
            @PRN_Nr_old = PRN_Nr , 
            @PRN_Skrot_old = PRN_Skrot , 
            @PRN_Nazwa_old = PRN_Nazwa , 
            @PRN_DataOd_old = PRN_DataOd , 
            @PRN_DataDo_old = PRN_DataDo , 
            @PRN_OdGodz_old = PRN_OdGodz , 
            @PRN_DoGodz_old = PRN_DoGodz , 
            @PRN_Pn_old = PRN_Pn , 
            @PRN_Wt_old = PRN_Wt , 
            @PRN_Sr_old = PRN_Sr , 
            @PRN_Cz_old = PRN_Cz , 
            @PRN_Pt_old = PRN_Pt , 
            @PRN_So_old = PRN_So , 
            @PRN_Nd_old = PRN_Nd , 
            @PRN_CzyZablokowana_old = PRN_CzyZablokowana , 
            @PRN_CzyAutomatyczne_old = PRN_CzyAutomatyczne , 
            @PRN_CzyMoznaWylaczyc_old = PRN_CzyMoznaWylaczyc , 
            @PRN_CzyMoznaSterowac_old = PRN_CzyMoznaSterowac , 
            @PRN_CzyWDostawie_old = PRN_CzyWDostawie , 
            @PRN_CzyWLokalu_old = PRN_CzyWLokalu , 
            @PRN_CzyNaWynos_old = PRN_CzyNaWynos , 
            @PRN_MinimalnaWartoscRachunku_old = PRN_MinimalnaWartoscRachunku , 
            @PRN_KOGID_old = PRN_KOGID , 
            @PRN_Opis_old = PRN_Opis , 
            @PRN_CzyNaliczacPunkty_old = PRN_CzyNaliczacPunkty , 
            @PRN_OR_old = PRN_OR , 
            @PRN_KrotnoscWRachunku_old = PRN_KrotnoscWRachunku , 
            @PRN_KrotnoscDziennieKlient_old = PRN_KrotnoscDziennieKlient , 
            @PRN_KrotnoscDziennieTotal_old = PRN_KrotnoscDziennieTotal , 
            @PRN_KrotnoscOkresowoKlient_old = PRN_KrotnoscOkresowoKlient , 
            @PRN_KrotnoscOkresowoTotal_old = PRN_KrotnoscOkresowoTotal , 
            @PRN_PRGID_old = PRN_PRGID  
        FROM PRN_PromocjeNaglowki
        WHERE PRN_ID = @PRN_ID

        if (
            @PRN_ID <> @PRN_ID_old or 
            @PRN_Nr <> @PRN_Nr_old or 
            @PRN_Skrot <> @PRN_Skrot_old or 
            @PRN_Nazwa <> @PRN_Nazwa_old or 
            (@PRN_DataOd <> @PRN_DataOd_old or (@PRN_DataOd is null and @PRN_DataOd_old is not null) or (@PRN_DataOd is not null and @PRN_DataOd_old is null)) or 
            (@PRN_DataDo <> @PRN_DataDo_old or (@PRN_DataDo is null and @PRN_DataDo_old is not null) or (@PRN_DataDo is not null and @PRN_DataDo_old is null)) or 
            (@PRN_OdGodz <> @PRN_OdGodz_old or (@PRN_OdGodz is null and @PRN_OdGodz_old is not null) or (@PRN_OdGodz is not null and @PRN_OdGodz_old is null)) or 
            (@PRN_DoGodz <> @PRN_DoGodz_old or (@PRN_DoGodz is null and @PRN_DoGodz_old is not null) or (@PRN_DoGodz is not null and @PRN_DoGodz_old is null)) or 
            @PRN_Pn <> @PRN_Pn_old or 
            @PRN_Wt <> @PRN_Wt_old or 
            @PRN_Sr <> @PRN_Sr_old or 
            @PRN_Cz <> @PRN_Cz_old or 
            @PRN_Pt <> @PRN_Pt_old or 
            @PRN_So <> @PRN_So_old or 
            @PRN_Nd <> @PRN_Nd_old or 
            @PRN_CzyZablokowana <> @PRN_CzyZablokowana_old or 
            @PRN_CzyAutomatyczne <> @PRN_CzyAutomatyczne_old or 
            @PRN_CzyMoznaWylaczyc <> @PRN_CzyMoznaWylaczyc_old or 
            @PRN_CzyMoznaSterowac <> @PRN_CzyMoznaSterowac_old or 
            @PRN_CzyWDostawie <> @PRN_CzyWDostawie_old or 
            @PRN_CzyWLokalu <> @PRN_CzyWLokalu_old or 
            @PRN_CzyNaWynos <> @PRN_CzyNaWynos_old or 
            (@PRN_MinimalnaWartoscRachunku <> @PRN_MinimalnaWartoscRachunku_old or (@PRN_MinimalnaWartoscRachunku is null and @PRN_MinimalnaWartoscRachunku_old is not null) or (@PRN_MinimalnaWartoscRachunku is not null and @PRN_MinimalnaWartoscRachunku_old is null)) or 
            (@PRN_KOGID <> @PRN_KOGID_old or (@PRN_KOGID is null and @PRN_KOGID_old is not null) or (@PRN_KOGID is not null and @PRN_KOGID_old is null)) or 
            (@PRN_Opis <> @PRN_Opis_old or (@PRN_Opis is null and @PRN_Opis_old is not null) or (@PRN_Opis is not null and @PRN_Opis_old is null)) or 
            @PRN_CzyNaliczacPunkty <> @PRN_CzyNaliczacPunkty_old or 
            @PRN_OR <> @PRN_OR_old or 
            @PRN_KrotnoscWRachunku <> @PRN_KrotnoscWRachunku_old or 
            @PRN_KrotnoscDziennieKlient <> @PRN_KrotnoscDziennieKlient_old or 
            @PRN_KrotnoscDziennieTotal <> @PRN_KrotnoscDziennieTotal_old or 
            @PRN_KrotnoscOkresowoKlient <> @PRN_KrotnoscOkresowoKlient_old or 
            @PRN_KrotnoscOkresowoTotal <> @PRN_KrotnoscOkresowoTotal_old or 
            (@PRN_PRGID <> @PRN_PRGID_old or (@PRN_PRGID is null and @PRN_PRGID_old is not null) or (@PRN_PRGID is not null and @PRN_PRGID_old is null)) 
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
    UPDATE PRN_PromocjeNaglowki with (ROWLOCK) SET 
       PRN_ID = @PRN_ID, 
       PRN_Nr = @PRN_Nr, 
       PRN_Skrot = @PRN_Skrot, 
       PRN_Nazwa = @PRN_Nazwa, 
       PRN_DataOd = @PRN_DataOd, 
       PRN_DataDo = @PRN_DataDo, 
       PRN_OdGodz = @PRN_OdGodz, 
       PRN_DoGodz = @PRN_DoGodz, 
       PRN_Pn = @PRN_Pn, 
       PRN_Wt = @PRN_Wt, 
       PRN_Sr = @PRN_Sr, 
       PRN_Cz = @PRN_Cz, 
       PRN_Pt = @PRN_Pt, 
       PRN_So = @PRN_So, 
       PRN_Nd = @PRN_Nd, 
       PRN_CzyZablokowana = @PRN_CzyZablokowana, 
       PRN_CzyAutomatyczne = @PRN_CzyAutomatyczne, 
       PRN_CzyMoznaWylaczyc = @PRN_CzyMoznaWylaczyc, 
       PRN_CzyMoznaSterowac = @PRN_CzyMoznaSterowac, 
       PRN_CzyWDostawie = @PRN_CzyWDostawie, 
       PRN_CzyWLokalu = @PRN_CzyWLokalu, 
       PRN_CzyNaWynos = @PRN_CzyNaWynos, 
       PRN_MinimalnaWartoscRachunku = @PRN_MinimalnaWartoscRachunku, 
       PRN_KOGID = @PRN_KOGID, 
       PRN_Opis = @PRN_Opis, 
       PRN_CzyNaliczacPunkty = @PRN_CzyNaliczacPunkty, 
       PRN_OR = @PRN_OR, 
       PRN_KrotnoscWRachunku = @PRN_KrotnoscWRachunku, 
       PRN_KrotnoscDziennieKlient = @PRN_KrotnoscDziennieKlient, 
       PRN_KrotnoscDziennieTotal = @PRN_KrotnoscDziennieTotal, 
       PRN_KrotnoscOkresowoKlient = @PRN_KrotnoscOkresowoKlient, 
       PRN_KrotnoscOkresowoTotal = @PRN_KrotnoscOkresowoTotal, 
       PRN_PRGID = @PRN_PRGID 
    WHERE PRN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRN_ID FROM DELETED) ELSE @PRN_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PRN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PRN_ID,
            @LOG_Tabela = 'PRN_PromocjeNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRN_PromocjeNaglowki'

END
";
            // The text is a plain CREATE TRIGGER, so SQL Server rejects running it where a trigger
            // with this name already exists; any drop or replace step belongs to the caller. Every
            // validation failure in the script raises severity 16 and rolls back the whole
            // transaction, so no row of the failing statement is written.
            return dbObj;
        }
    }

#pragma warning restore 1591

}
