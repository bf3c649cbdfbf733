/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on ZXA_ZdiXArc and returns it as a
 * stored-object record holding a name, a type tag and the SQL text. Because the trigger replaces
 * the update, a change reaches the table only when the trigger's own cursor loop writes each
 * INSERTED row back. Sessions whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting
 * skip every check and get only the write. After the loop, a statement that is not rolled back
 * makes one call to dbo.spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory and keeps no instance state, so each call builds a new object.
    /// </summary>
    public class AutoTrigger_ZXA_ZdiXArc_Update
    {
         /// <summary>
         /// For sessions that are not exempt, the trigger refuses the statement with a severity 16
         /// RAISERROR and a rollback in several cases. It refuses when ZXA_ID is in the SET list,
         /// or when any row leaves ZXA_ZDIID, ZXA_ARCID, ZXA_Wartosc or ZXA_WartoscText NULL. It
         /// also refuses when ZXA_ZDIID or ZXA_ARCID is in the SET list and points at an ID missing
         /// from ZDI_ZywienieDiety or ARC_ArtykulyCechy. The first check that fails ends the
         /// trigger.
         /// </summary>
         public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject adbObj = new DBStoredObject();

            // Kept identical to the trigger name inside the CREATE TRIGGER text.
            adbObj._Name = "AutoTrigger_ZXA_ZdiXArc_Update";
            adbObj._Typ = DBStoredObjectTypes.TR;

            // Settings come from the newest STA_Stanowiska row whose computer name equals
            // HOST_NAME() and from this table's TAM_TabeleMetadane row. If either row is missing,
            // the defaults (central 1, two-way 1) keep the lock from firing. For each cursor row
            // the new values are compared with the stored row. Any difference sets the change
            // flag, which stays 1 for every later row, and a comparison involving NULL never
            // counts as a difference. The update is then refused when the station is not central,
            // sending is one-way, the table is deletable, data is sent and the activity date is
            // before now plus 11 months.
            adbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZXA_ZdiXArc_Update
ON ZXA_ZdiXArc
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXA_ZdiXArc'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXA_ZdiXArc'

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
    IF UPDATE (ZXA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXA_ID FROM INSERTED i WHERE i.ZXA_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Dieta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXA_ID FROM INSERTED i WHERE i.ZXA_ARCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cecha artykułu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXA_ID FROM INSERTED i WHERE i.ZXA_Wartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wartość liczbowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXA_ID FROM INSERTED i WHERE i.ZXA_WartoscText IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wartość tekstowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXA_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.ZXA_ZDIID FROM INSERTED i 
            WHERE ZXA_ZDIID IS NOT NULL AND ZXA_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXA_ARCID)
    BEGIN
        IF EXISTS(SELECT i.ZXA_ARCID FROM INSERTED i 
            WHERE ZXA_ARCID IS NOT NULL AND ZXA_ARCID NOT IN (SELECT ARC_ID FROM ARC_ArtykulyCechy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ARC_ArtykulyCechy.'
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
    WHERE TAM_TabelaNazwa = 'ZXA_ZdiXArc' 

END 

DECLARE 
    @ZXA_ID int, 
    @ZXA_ZDIID smallint, 
    @ZXA_ARCID smallint, 
    @ZXA_Wartosc decimal(19, 6), 
    @ZXA_WartoscText nvarchar(100) 

DECLARE 
    @ZXA_ID_old int, 
    @ZXA_ZDIID_old smallint, 
    @ZXA_ARCID_old smallint, 
    @ZXA_Wartosc_old decimal(19, 6), 
    @ZXA_WartoscText_old nvarchar(100) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXA_ID, 
    ZXA_ZDIID, 
    ZXA_ARCID, 
    ZXA_Wartosc, 
    ZXA_WartoscText FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXA_ID, 
       @ZXA_ZDIID, 
       @ZXA_ARCID, 
       @ZXA_Wartosc, 
       @ZXA_WartoscText 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXA_ID_old = ZXA_ID , 
            @ZXA_ZDIID_old = ZXA_ZDIID , 
            @ZXA_ARCID_old = ZXA_ARCID , 
            @ZXA_Wartosc_old = ZXA_Wartosc , 
            @ZXA_WartoscText_old = ZXA_WartoscText  
        FROM ZXA_ZdiXArc
        WHERE ZXA_ID = @ZXA_ID

        if (
            @ZXA_ID <> @ZXA_ID_old or 
            @ZXA_ZDIID <> @ZXA_ZDIID_old or 
            @ZXA_ARCID <> @ZXA_ARCID_old or 
            @ZXA_Wartosc <> @ZXA_Wartosc_old or 
            @ZXA_WartoscText <> @ZXA_WartoscText_old 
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
    UPDATE ZXA_ZdiXArc with (ROWLOCK) SET 
       ZXA_ID = @ZXA_ID, 
       ZXA_ZDIID = @ZXA_ZDIID, 
       ZXA_ARCID = @ZXA_ARCID, 
       ZXA_Wartosc = @ZXA_Wartosc, 
       ZXA_WartoscText = @ZXA_WartoscText 
    WHERE ZXA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXA_ID FROM DELETED) ELSE @ZXA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXA_ZdiXArc'

END
";

            // In the returned text, the row write matches on the one DELETED key when the
            // statement touched exactly one row, so an exempt session can change ZXA_ID on a
            // single row. With two or more rows, each row is matched on its own INSERTED ZXA_ID.
            return adbObj;
        }
        
    }
}
