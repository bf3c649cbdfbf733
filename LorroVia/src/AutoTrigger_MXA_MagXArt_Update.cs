/*
 * Builds the stored definition of an INSTEAD OF UPDATE trigger on MXA_MagXArt as a DBStoredObject
 * holding the T-SQL text. For non-service callers the trigger forbids key changes, requires
 * article and warehouse IDs, and checks each foreign key column named in the SET list against its
 * parent table. It then walks INSERTED with a cursor and compares each row with its stored values
 * to decide whether the central-site rule applies. It rewrites each row itself and finishes with
 * spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_MXA_MagXArt_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject t = new DBStoredObject();
            // The final UPDATE picks its target by a CASE on DELETED. With exactly one deleted row
            // it targets that row's old MXA_ID; otherwise it uses the ID from INSERTED. For
            // example, a service caller skips the key check, so setting one row's MXA_ID from 10
            // to 12 makes the statement target row 10 and set its ID to 12. In a multi-row update,
            // each row is matched by its INSERTED ID.
            t._Name = "AutoTrigger_MXA_MagXArt_Update";
            // IF UPDATE(col) is true whenever the column is in the SET list, even with an
            // unchanged value. So naming MXA_ID at all is refused, and each parent check runs only
            // for listed columns. LOKID and MAGIDSurowcow may be NULL, so their comparison adds
            // explicit NULL tests. With old 5 and new NULL, <> gives unknown, but the second test
            // is true and the flag is set. Old values are read by the new MXA_ID, which equals the
            // old key here because key changes are refused first. A missing workstation row keeps
            // @runCzyCentrala at 1, so no refusal happens.
            t._Typ = DBStoredObjectTypes.TR;
            // Within the loop, old values are read from the table before the row is rewritten,
            // because an INSTEAD OF trigger has not applied the change yet. A change to or from
            // NULL also counts as a change. Once one row differs, the flag stays set for the rest
            // of the rows.
            t._Text =   @"
CREATE TRIGGER AutoTrigger_MXA_MagXArt_Update
ON MXA_MagXArt
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MXA_MagXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MXA_MagXArt'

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
    IF UPDATE (MXA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXA_ID FROM INSERTED i WHERE i.MXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXA_ID FROM INSERTED i WHERE i.MXA_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn produkcji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MXA_ARTID)
    BEGIN
        IF EXISTS(SELECT i.MXA_ARTID FROM INSERTED i 
            WHERE MXA_ARTID IS NOT NULL AND MXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MXA_MAGID)
    BEGIN
        IF EXISTS(SELECT i.MXA_MAGID FROM INSERTED i 
            WHERE MXA_MAGID IS NOT NULL AND MXA_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MXA_LOKID)
    BEGIN
        IF EXISTS(SELECT i.MXA_LOKID FROM INSERTED i 
            WHERE MXA_LOKID IS NOT NULL AND MXA_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MXA_MAGIDSurowcow)
    BEGIN
        IF EXISTS(SELECT i.MXA_MAGIDSurowcow FROM INSERTED i 
            WHERE MXA_MAGIDSurowcow IS NOT NULL AND MXA_MAGIDSurowcow NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'MXA_MagXArt' 

END 

DECLARE 
    @MXA_ID int, 
    @MXA_ARTID int, 
    @MXA_MAGID int, 
    @MXA_LOKID int, 
    @MXA_MAGIDSurowcow int 

DECLARE 
    @MXA_ID_old int, 
    @MXA_ARTID_old int, 
    @MXA_MAGID_old int, 
    @MXA_LOKID_old int, 
    @MXA_MAGIDSurowcow_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    MXA_ID, 
    MXA_ARTID, 
    MXA_MAGID, 
    MXA_LOKID, 
    MXA_MAGIDSurowcow FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @MXA_ID, 
       @MXA_ARTID, 
       @MXA_MAGID, 
       @MXA_LOKID, 
       @MXA_MAGIDSurowcow 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @MXA_ID_old = MXA_ID , 
            @MXA_ARTID_old = MXA_ARTID , 
            @MXA_MAGID_old = MXA_MAGID , 
            @MXA_LOKID_old = MXA_LOKID , 
            @MXA_MAGIDSurowcow_old = MXA_MAGIDSurowcow  
        FROM MXA_MagXArt
        WHERE MXA_ID = @MXA_ID

        if (
            @MXA_ID <> @MXA_ID_old or 
            @MXA_ARTID <> @MXA_ARTID_old or 
            @MXA_MAGID <> @MXA_MAGID_old or 
            (@MXA_LOKID <> @MXA_LOKID_old or (@MXA_LOKID is null and @MXA_LOKID_old is not null) or (@MXA_LOKID is not null and @MXA_LOKID_old is null)) or 
            (@MXA_MAGIDSurowcow <> @MXA_MAGIDSurowcow_old or (@MXA_MAGIDSurowcow is null and @MXA_MAGIDSurowcow_old is not null) or (@MXA_MAGIDSurowcow is not null and @MXA_MAGIDSurowcow_old is null)) 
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
    UPDATE MXA_MagXArt with (ROWLOCK) SET 
       MXA_ID = @MXA_ID, 
       MXA_ARTID = @MXA_ARTID, 
       MXA_MAGID = @MXA_MAGID, 
       MXA_LOKID = @MXA_LOKID, 
       MXA_MAGIDSurowcow = @MXA_MAGIDSurowcow 
    WHERE MXA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT MXA_ID FROM DELETED) ELSE @MXA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'MXA_MagXArt'

END
";
            return t;
        }
    }
}
