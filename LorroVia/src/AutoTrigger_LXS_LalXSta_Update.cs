/*
 * Produces the SQL script of an INSTEAD OF UPDATE trigger on LXS_LalXSta and returns it in a
 * DBStoredObject with its name and trigger type. For sessions outside the three service
 * application names, the script checks INSERTED as a set, reads the workstation and
 * TAM_TabeleMetadane flags, then walks INSERTED with a cursor, comparing each row with its stored
 * row before writing it back. Service sessions skip the checks and the comparison, but their rows
 * are written back by the same loop. Every session ends with one call to spTZM_ZapiszZmiane after
 * the cursor is closed.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for LXS_LalXSta. Rows are written back one by one by
    /// LXS_ID, so the key itself can never be changed.
    /// </summary>
    public class AutoTrigger_LXS_LalXSta_Update
    {
        /// <summary>
        /// Tworzy nowy obiekt bazodanowy: AutoTrigger_LXS_LalXSta_Update
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new descriptor. In the script, the workstation is the most
            // recently active STA_Stanowiska row whose computer name equals HOST_NAME(). If no
            // such row, or no TAM_TabeleMetadane row for LXS_LalXSta, is found, the variables keep
            // their defaults of head office 1 and two-way 1, so the head-office block cannot fire.
            // A NULL last-activity date becomes GETDATE(), which is earlier than eleven months
            // ahead, so the date term holds. That term fails only for a date eleven or more months
            // in the future.
            DBStoredObject dbObj = new DBStoredObject();

            // The same string follows CREATE TRIGGER in the script, so a rename has to change both
            // places to keep the descriptor and the created trigger under one name.
            dbObj._Name = "AutoTrigger_LXS_LalXSta_Update";
            // In the script, LALID, STAID, LATID and NrPortu are compared with a plain <> because
            // non-service sessions have already rejected NULLs in them. NrLicznika and
            // PredkoscPortu also test each NULL side: with a stored NrLicznika of 2 and a new
            // NULL, the <> is unknown but the is-null test is true, so the flag becomes 1. The
            // write-back picks its target with a CASE on DELETED. With exactly one deleted row,
            // that row's LXS_ID is used, so a one-row update of ID 7 writes row 7. With more rows,
            // each cursor row is found by its own LXS_ID.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Outside the service application names, the script rejects any update that touches
            // LXS_ID. It also rejects a duplicate of the set Numer licznika, Port and Stanowisko
            // in another row, and nulls in LALID, STAID, LATID or NrPortu. Foreign keys are
            // checked only for columns named in the SET clause. Unlike the inserts,
            // @runCzyBylaZmianaIstotnychPol starts at 0 and is set per row only when a stored
            // value differs. A change to or from NULL also counts as a change. Once set, the flag
            // stays 1 for the later rows of the same statement. The head-office block is checked
            // inside the cursor, so rows already written earlier in the loop are undone by the
            // ROLLBACK. The same 11-month rule on the last activity date applies here.
            dbObj._Text =  @"
CREATE TRIGGER AutoTrigger_LXS_LalXSta_Update
ON LXS_LalXSta
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXS_LalXSta'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXS_LalXSta'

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
    IF UPDATE (LXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i, LXS_LalXSta x 
    WHERE i.LXS_ID <> x.LXS_ID and i.LXS_NrLicznika = x.LXS_NrLicznika  and i.LXS_NrPortu = x.LXS_NrPortu  and i.LXS_STAID = x.LXS_STAID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Numer licznika, Port i Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_LALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Licznik alkoholi do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_LATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ licznika alkoholi do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXS_ID FROM INSERTED i WHERE i.LXS_NrPortu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Port do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (LXS_LALID)
    BEGIN
        IF EXISTS(SELECT i.LXS_LALID FROM INSERTED i 
            WHERE LXS_LALID IS NOT NULL AND LXS_LALID NOT IN (SELECT LAL_ID FROM LAL_LicznikiAlkoholi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LAL_LicznikiAlkoholi.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (LXS_STAID)
    BEGIN
        IF EXISTS(SELECT i.LXS_STAID FROM INSERTED i 
            WHERE LXS_STAID IS NOT NULL AND LXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (LXS_LATID)
    BEGIN
        IF EXISTS(SELECT i.LXS_LATID FROM INSERTED i 
            WHERE LXS_LATID IS NOT NULL AND LXS_LATID NOT IN (SELECT LAT_ID FROM LAT_LicznikiAlkoholiTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LAT_LicznikiAlkoholiTypy.'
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
    WHERE TAM_TabelaNazwa = 'LXS_LalXSta' 

END 

DECLARE 
    @LXS_ID int, 
    @LXS_LALID int, 
    @LXS_STAID int, 
    @LXS_LATID tinyint, 
    @LXS_NrPortu tinyint, 
    @LXS_NrLicznika tinyint, 
    @LXS_PredkoscPortu int 

DECLARE 
    @LXS_ID_old int, 
    @LXS_LALID_old int, 
    @LXS_STAID_old int, 
    @LXS_LATID_old tinyint, 
    @LXS_NrPortu_old tinyint, 
    @LXS_NrLicznika_old tinyint, 
    @LXS_PredkoscPortu_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    LXS_ID, 
    LXS_LALID, 
    LXS_STAID, 
    LXS_LATID, 
    LXS_NrPortu, 
    LXS_NrLicznika, 
    LXS_PredkoscPortu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @LXS_ID, 
       @LXS_LALID, 
       @LXS_STAID, 
       @LXS_LATID, 
       @LXS_NrPortu, 
       @LXS_NrLicznika, 
       @LXS_PredkoscPortu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @LXS_ID_old = LXS_ID , 
            @LXS_LALID_old = LXS_LALID , 
            @LXS_STAID_old = LXS_STAID , 
            @LXS_LATID_old = LXS_LATID , 
            @LXS_NrPortu_old = LXS_NrPortu , 
            @LXS_NrLicznika_old = LXS_NrLicznika , 
            @LXS_PredkoscPortu_old = LXS_PredkoscPortu  
        FROM LXS_LalXSta
        WHERE LXS_ID = @LXS_ID

        if (
            @LXS_ID <> @LXS_ID_old or 
            @LXS_LALID <> @LXS_LALID_old or 
            @LXS_STAID <> @LXS_STAID_old or 
            @LXS_LATID <> @LXS_LATID_old or 
            @LXS_NrPortu <> @LXS_NrPortu_old or 
            (@LXS_NrLicznika <> @LXS_NrLicznika_old or (@LXS_NrLicznika is null and @LXS_NrLicznika_old is not null) or (@LXS_NrLicznika is not null and @LXS_NrLicznika_old is null)) or 
            (@LXS_PredkoscPortu <> @LXS_PredkoscPortu_old or (@LXS_PredkoscPortu is null and @LXS_PredkoscPortu_old is not null) or (@LXS_PredkoscPortu is not null and @LXS_PredkoscPortu_old is null)) 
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
    UPDATE LXS_LalXSta with (ROWLOCK) SET 
       LXS_ID = @LXS_ID, 
       LXS_LALID = @LXS_LALID, 
       LXS_STAID = @LXS_STAID, 
       LXS_LATID = @LXS_LATID, 
       LXS_NrPortu = @LXS_NrPortu, 
       LXS_NrLicznika = @LXS_NrLicznika, 
       LXS_PredkoscPortu = @LXS_PredkoscPortu 
    WHERE LXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LXS_ID FROM DELETED) ELSE @LXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'LXS_LalXSta'

END
";

            // The returned object carries only the definition; running it is left to the caller.
            return dbObj;
        }

    }
}
