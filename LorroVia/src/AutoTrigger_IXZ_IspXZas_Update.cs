/*
 * Produces the text of a SQL Server trigger that replaces an UPDATE on IXZ_IspXZas with its own
 * row-by-row UPDATE. The trigger first validates the statement as a whole: a key change, NULLs in
 * the three data columns, and references to ISP_InternetoweSystemyRezerwacjiPolaczenia and
 * ZAS_Zasoby. It then looks up the calling station and the table's TAM_TabeleMetadane flags. Next
 * it walks INSERTED with a cursor, compares each new row with the stored one, applies the
 * head-office rule and writes the row. It ends by calling spTZM_ZapiszZmiane once with the table
 * name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an INSTEAD OF UPDATE trigger for IXZ_IspXZas, so the row changes only if the
    /// trigger's own UPDATE runs. Sessions whose APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting
    /// skip every check and write straight through.
    /// </summary>
    public class AutoTrigger_IXZ_IspXZas_Update
    {
        /// <summary>
        /// Returns only the definition. The IXZ_ID, required-field, reference and head-office
        /// checks live in the SQL text, and any failure rolls back the whole statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new DBStoredObject, so callers never share an instance.
            DBStoredObject so = new DBStoredObject();
            // _Name is the same string as the trigger name in the CREATE TRIGGER text below.
            so._Name = "AutoTrigger_IXZ_IspXZas_Update";
            // UPDATE(col) is true whenever the column is in the SET list, even with an unchanged
            // value, so SET IXZ_ID = IXZ_ID is still refused. The reference checks run only when
            // IXZ_ISPID or IXZ_ZASID is in the SET list, while the NULL checks test every INSERTED
            // row. @runCzyBylaZmianaIstotnychPol starts at 0 and is never reset in the loop, so
            // once one row sets it, later rows face the head-office rule too. Example in cursor
            // order: row 1 unchanged passes unchecked, row 2 changed sets the flag, row 3
            // unchanged is still checked.
            so._Typ = DBStoredObjectTypes.TR;
            // The UPDATE matches rows on IXZ_ID, which is why IXZ_ID changes are refused up front.
            // The old-value SELECT reads the table before that row's UPDATE, and the comparison
            // uses plain <>, so a change to or from NULL does not set the changed-fields flag.
            so._Text = @"
CREATE TRIGGER AutoTrigger_IXZ_IspXZas_Update
ON IXZ_IspXZas
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXZ_IspXZas'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXZ_IspXZas'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (IXZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXZ_ID FROM INSERTED i WHERE i.IXZ_ISPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Internetowy system rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXZ_ID FROM INSERTED i WHERE i.IXZ_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasob do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXZ_ID FROM INSERTED i WHERE i.IXZ_IndeksZewnetrzny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Indeks w zewnętrznym systemie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (IXZ_ISPID)
    BEGIN
        IF EXISTS(SELECT i.IXZ_ISPID FROM INSERTED i 
            WHERE IXZ_ISPID IS NOT NULL AND IXZ_ISPID NOT IN (SELECT ISP_ID FROM ISP_InternetoweSystemyRezerwacjiPolaczenia))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ISP_InternetoweSystemyRezerwacjiPolaczenia.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (IXZ_ZASID)
    BEGIN
        IF EXISTS(SELECT i.IXZ_ZASID FROM INSERTED i 
            WHERE IXZ_ZASID IS NOT NULL AND IXZ_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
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
    WHERE TAM_TabelaNazwa = 'IXZ_IspXZas' 

END 

DECLARE 
    @IXZ_ID int, 
    @IXZ_ISPID int, 
    @IXZ_ZASID int, 
    @IXZ_IndeksZewnetrzny nvarchar(50) 

DECLARE 
    @IXZ_ID_old int, 
    @IXZ_ISPID_old int, 
    @IXZ_ZASID_old int, 
    @IXZ_IndeksZewnetrzny_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    IXZ_ID, 
    IXZ_ISPID, 
    IXZ_ZASID, 
    IXZ_IndeksZewnetrzny FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @IXZ_ID, 
       @IXZ_ISPID, 
       @IXZ_ZASID, 
       @IXZ_IndeksZewnetrzny 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @IXZ_ID_old = IXZ_ID , 
            @IXZ_ISPID_old = IXZ_ISPID , 
            @IXZ_ZASID_old = IXZ_ZASID , 
            @IXZ_IndeksZewnetrzny_old = IXZ_IndeksZewnetrzny  
        FROM IXZ_IspXZas
        WHERE IXZ_ID = @IXZ_ID

        if (
            @IXZ_ID <> @IXZ_ID_old or 
            @IXZ_ISPID <> @IXZ_ISPID_old or 
            @IXZ_ZASID <> @IXZ_ZASID_old or 
            @IXZ_IndeksZewnetrzny <> @IXZ_IndeksZewnetrzny_old 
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
    UPDATE IXZ_IspXZas with (ROWLOCK) SET 
       IXZ_ID = @IXZ_ID, 
       IXZ_ISPID = @IXZ_ISPID, 
       IXZ_ZASID = @IXZ_ZASID, 
       IXZ_IndeksZewnetrzny = @IXZ_IndeksZewnetrzny 
    WHERE IXZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT IXZ_ID FROM DELETED) ELSE @IXZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'IXZ_IspXZas'

END
";
            // The UPDATE's WHERE uses DELETED's IXZ_ID when the statement touched exactly one row,
            // and otherwise the row's new @IXZ_ID. Example: a one-row update where DELETED holds 7
            // and INSERTED holds 9 is only possible in sessions that skip the checks. It gives
            // WHERE IXZ_ID = 7 and SET IXZ_ID = 9. With three rows, each is matched on its own
            // INSERTED IXZ_ID. Those sessions also skip the old-value read, so each fetched row
            // goes straight to its UPDATE.
            return so;
        }
    }
}
