/*
 * Builds a stored-object record that pairs a trigger name and type with the full T-SQL script of
 * an INSTEAD OF UPDATE trigger on OXK_OpgXKat. Because the trigger replaces the update, the script
 * checks the rows, writes each one back itself through a cursor, and then calls
 * dbo.spTZM_ZapiszZmiane. CreateStoredObject only builds the record and does not run the script.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the stored object definition for the INSTEAD OF UPDATE trigger on OXK_OpgXKat, which
    /// validates each change and then writes it itself.
    /// </summary>
    public class AutoTrigger_OXK_OpgXKat_Update
    {
        /// <summary>
        /// Takes no input and creates a new DBStoredObject on each call, so changing one returned
        /// object leaves the others unchanged.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The three fields set below are the only data this method puts into the object; any
            // other fields keep whatever defaults DBStoredObject gives them.
            DBStoredObject mStoredObject = new DBStoredObject();
            // The name is the same as the trigger name in the CREATE TRIGGER line of the script,
            // so a change to one should be made to the other.
            mStoredObject._Name = "AutoTrigger_OXK_OpgXKat_Update";
            mStoredObject._Typ = DBStoredObjectTypes.TR;
            // Most checks run only when APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting.
            // For other applications, the script rejects the whole statement in any of these
            // cases: the key column is updated, a row would duplicate another row's KATID and
            // OPGID pair, a required field is NULL, or an updated reference has no matching row in
            // OPG_OperatorzyGrupy or KAT_Kategorie. Each rejection raises a severity 16 error and
            // rolls back. The flags used later come from the most recently active workstation row
            // for HOST_NAME() and from the TAM_TabeleMetadane row for this table. Once any row
            // differs from its stored version, the change flag stays set for every later row in
            // the cursor. A change is then refused when the workstation is not central and the
            // metadata flags allow it. For a single-row update, the UPDATE targets the DELETED
            // key, and for larger updates it targets each cursor row's own key.
            mStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXK_OpgXKat_Update
ON OXK_OpgXKat
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXK_OpgXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXK_OpgXKat'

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
    IF UPDATE (OXK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i, OXK_OpgXKat x 
    WHERE i.OXK_ID <> x.OXK_ID and i.OXK_KATID = x.OXK_KATID  and i.OXK_OPGID = x.OXK_OPGID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Kategoria i Grupa operatorów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i WHERE i.OXK_OPGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa operatorów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i WHERE i.OXK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kategoria do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXK_ID FROM INSERTED i WHERE i.OXK_ProcentProwizji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXK_OPGID)
    BEGIN
        IF EXISTS(SELECT i.OXK_OPGID FROM INSERTED i 
            WHERE OXK_OPGID IS NOT NULL AND OXK_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXK_KATID)
    BEGIN
        IF EXISTS(SELECT i.OXK_KATID FROM INSERTED i 
            WHERE OXK_KATID IS NOT NULL AND OXK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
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
    WHERE TAM_TabelaNazwa = 'OXK_OpgXKat' 

END 

DECLARE 
    @OXK_ID int, 
    @OXK_OPGID int, 
    @OXK_KATID int, 
    @OXK_ProcentProwizji decimal(9, 3) 

DECLARE 
    @OXK_ID_old int, 
    @OXK_OPGID_old int, 
    @OXK_KATID_old int, 
    @OXK_ProcentProwizji_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXK_ID, 
    OXK_OPGID, 
    OXK_KATID, 
    OXK_ProcentProwizji FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXK_ID, 
       @OXK_OPGID, 
       @OXK_KATID, 
       @OXK_ProcentProwizji 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXK_ID_old = OXK_ID , 
            @OXK_OPGID_old = OXK_OPGID , 
            @OXK_KATID_old = OXK_KATID , 
            @OXK_ProcentProwizji_old = OXK_ProcentProwizji  
        FROM OXK_OpgXKat
        WHERE OXK_ID = @OXK_ID

        if (
            @OXK_ID <> @OXK_ID_old or 
            @OXK_OPGID <> @OXK_OPGID_old or 
            @OXK_KATID <> @OXK_KATID_old or 
            @OXK_ProcentProwizji <> @OXK_ProcentProwizji_old 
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
    UPDATE OXK_OpgXKat with (ROWLOCK) SET 
       OXK_ID = @OXK_ID, 
       OXK_OPGID = @OXK_OPGID, 
       OXK_KATID = @OXK_KATID, 
       OXK_ProcentProwizji = @OXK_ProcentProwizji 
    WHERE OXK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXK_ID FROM DELETED) ELSE @OXK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXK_OpgXKat'

END
";
            // The caller receives the trigger's name, type and script.
            return mStoredObject;
        }
    }
}
