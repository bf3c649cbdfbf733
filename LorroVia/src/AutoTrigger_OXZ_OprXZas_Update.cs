/*
 * Produces the stored definition of an INSTEAD OF UPDATE trigger on OXZ_OprXZas, so the trigger
 * itself performs the write. For callers whose APP_NAME() is not one of three exempt values, it
 * validates the whole statement. It rejects a key change and a null OXZ_OPRID or OXZ_ZASID,
 * requires parents in OPR_Operatorzy and ZAS_Zasoby, and reads the workstation and metadata flags.
 * A cursor over INSERTED then compares each row with the stored one and may block it before
 * writing it back. spTZM_ZapiszZmiane runs once after the loop, even when INSERTED is empty.
 */
namespace LorroVia
{

public class AutoTrigger_OXZ_OprXZas_Update
{
    /// <summary>
    /// Each call builds and returns a new object, setting its name, type and SQL text.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
        TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
        dbObj._Name = "AutoTrigger_OXZ_OprXZas_Update";
        // Validation stops at the first failing check, raising severity 16 and rolling back the
        // caller's transaction, so no row of the statement is written. Only OXZ_Opis is compared
        // with explicit null handling. Nulls in OXZ_OPRID and OXZ_ZASID were already rejected for
        // the callers that reach the comparison.
        dbObj._Typ = TortaDor.DBStoredObjectTypes.TR; // TRIGGER
        // @runCzyBylaZmianaIstotnychPol starts at 0 and is set to 1 when any compared column
        // differs from the stored row. It is never reset, so once one row in a multi-row update
        // differs, the branch lock also applies to every later row. A change to or from NULL also
        // counts as a change.
        dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OXZ_OprXZas_Update
ON OXZ_OprXZas
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXZ_OprXZas'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXZ_OprXZas'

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
    IF UPDATE (OXZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXZ_ID FROM INSERTED i WHERE i.OXZ_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXZ_ID FROM INSERTED i WHERE i.OXZ_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXZ_OPRID)
    BEGIN
        IF EXISTS(SELECT i.OXZ_OPRID FROM INSERTED i 
            WHERE OXZ_OPRID IS NOT NULL AND OXZ_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXZ_ZASID)
    BEGIN
        IF EXISTS(SELECT i.OXZ_ZASID FROM INSERTED i 
            WHERE OXZ_ZASID IS NOT NULL AND OXZ_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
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
    WHERE TAM_TabelaNazwa = 'OXZ_OprXZas' 

END 

DECLARE 
    @OXZ_ID int, 
    @OXZ_OPRID int, 
    @OXZ_ZASID int, 
    @OXZ_Opis nvarchar(1000) 

DECLARE 
    @OXZ_ID_old int, 
    @OXZ_OPRID_old int, 
    @OXZ_ZASID_old int, 
    @OXZ_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXZ_ID, 
    OXZ_OPRID, 
    OXZ_ZASID, 
    OXZ_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXZ_ID, 
       @OXZ_OPRID, 
       @OXZ_ZASID, 
       @OXZ_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXZ_ID_old = OXZ_ID , 
            @OXZ_OPRID_old = OXZ_OPRID , 
            @OXZ_ZASID_old = OXZ_ZASID , 
            @OXZ_Opis_old = OXZ_Opis  
        FROM OXZ_OprXZas
        WHERE OXZ_ID = @OXZ_ID

        if (
            @OXZ_ID <> @OXZ_ID_old or 
            @OXZ_OPRID <> @OXZ_OPRID_old or 
            @OXZ_ZASID <> @OXZ_ZASID_old or 
            (@OXZ_Opis <> @OXZ_Opis_old or (@OXZ_Opis is null and @OXZ_Opis_old is not null) or (@OXZ_Opis is not null and @OXZ_Opis_old is null)) 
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
    UPDATE OXZ_OprXZas with (ROWLOCK) SET 
       OXZ_ID = @OXZ_ID, 
       OXZ_OPRID = @OXZ_OPRID, 
       OXZ_ZASID = @OXZ_ZASID, 
       OXZ_Opis = @OXZ_Opis 
    WHERE OXZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXZ_ID FROM DELETED) ELSE @OXZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXZ_OprXZas'

END
";

        // Example: with @runCzyCentrala 0, @runCzyWysylkaDwukierunkowa 0, @runCzyTabelaNieusuwalna
        // 0 and @runCzyWysylacDane 1, changing OXZ_Opis from 'a' to 'b' sets the flag to 1. A last
        // activity of today is earlier than now plus 11 months, so the error is raised and nothing
        // is written. With @runCzyWysylkaDwukierunkowa 1 the same change is written. A multi-row
        // update matches each row by the cursor's OXZ_ID, while a single-row update matches by
        // DELETED's OXZ_ID.
        return dbObj;
    }
    }
}
