/*
 * Builds the stored-object record for an INSTEAD OF UPDATE trigger on OPS_OperatorzyStawki.
 * CreateStoredObject only fills in the name, type and T-SQL text, and runs none of it. Inside the
 * trigger, callers whose APP_NAME is not one of the three service names are validated first. The
 * newest STA_Stanowiska row for HOST_NAME() and the table's TAM_TabeleMetadane row then set the
 * branch flags. A cursor over INSERTED compares each row with its stored copy, may refuse the
 * statement, and writes the row back by ID. spTZM_ZapiszZmiane runs once, after the cursor is
 * closed.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// INSTEAD OF UPDATE trigger for OPS_OperatorzyStawki. Changing the key is forbidden. Operator,
    /// start date and rate must be non-null. Operator and workstation references are checked
    /// against their parent tables only when those columns appear in the SET list.
    /// </summary>
    public class AutoTrigger_OPS_OperatorzyStawki_Update
    {
        /// <summary>
        /// The change-significance flag starts at 0 here. It becomes 1 only when a fetched row
        /// differs from its stored row. Once set, it stays set for the remaining cursor rows.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call returns a newly created object, so changing one result does not affect the
            // next call.
            var result = new DBStoredObject();
            // This value matches the name in the CREATE TRIGGER line of the text below, so the two
            // must be renamed together.
            result._Name = "AutoTrigger_OPS_OperatorzyStawki_Update";
            // In the per-row refusal test, a null STA_DataOstatniejAktywnosci becomes GETDATE(),
            // and the current time is always earlier than the current time plus 11 months. So when
            // the other flags match, only an activity date 11 or more months ahead lets a branch
            // site through. The final UPDATE matches on the OPS_ID from DELETED when DELETED holds
            // exactly one row, and on the fetched @OPS_ID otherwise.
            result._Typ = DBStoredObjectTypes.TR;
            // A change to or from NULL also counts as a change. The branch refusal is checked per
            // row, inside the cursor. The ROLLBACK also undoes rows already updated earlier in the
            // same statement. Service callers skip the comparison and write every row.
            result._Text = @"
CREATE TRIGGER AutoTrigger_OPS_OperatorzyStawki_Update
ON OPS_OperatorzyStawki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPS_OperatorzyStawki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPS_OperatorzyStawki'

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
    IF UPDATE (OPS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i WHERE i.OPS_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i WHERE i.OPS_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Od dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i WHERE i.OPS_Stawka IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stawka godz. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OPS_OPRID)
    BEGIN
        IF EXISTS(SELECT i.OPS_OPRID FROM INSERTED i 
            WHERE OPS_OPRID IS NOT NULL AND OPS_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OPS_SPOID)
    BEGIN
        IF EXISTS(SELECT i.OPS_SPOID FROM INSERTED i 
            WHERE OPS_SPOID IS NOT NULL AND OPS_SPOID NOT IN (SELECT SPO_ID FROM SPO_StanowiskaPracyOperatorow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SPO_StanowiskaPracyOperatorow.'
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
    WHERE TAM_TabelaNazwa = 'OPS_OperatorzyStawki' 

END 

DECLARE 
    @OPS_ID int, 
    @OPS_OPRID int, 
    @OPS_SPOID int, 
    @OPS_DataOd smalldatetime, 
    @OPS_DataDo smalldatetime, 
    @OPS_Stawka decimal(9, 2) 

DECLARE 
    @OPS_ID_old int, 
    @OPS_OPRID_old int, 
    @OPS_SPOID_old int, 
    @OPS_DataOd_old smalldatetime, 
    @OPS_DataDo_old smalldatetime, 
    @OPS_Stawka_old decimal(9, 2) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OPS_ID, 
    OPS_OPRID, 
    OPS_SPOID, 
    OPS_DataOd, 
    OPS_DataDo, 
    OPS_Stawka FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OPS_ID, 
       @OPS_OPRID, 
       @OPS_SPOID, 
       @OPS_DataOd, 
       @OPS_DataDo, 
       @OPS_Stawka 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OPS_ID_old = OPS_ID , 
            @OPS_OPRID_old = OPS_OPRID , 
            @OPS_SPOID_old = OPS_SPOID , 
            @OPS_DataOd_old = OPS_DataOd , 
            @OPS_DataDo_old = OPS_DataDo , 
            @OPS_Stawka_old = OPS_Stawka  
        FROM OPS_OperatorzyStawki
        WHERE OPS_ID = @OPS_ID

        if (
            @OPS_ID <> @OPS_ID_old or 
            @OPS_OPRID <> @OPS_OPRID_old or 
            (@OPS_SPOID <> @OPS_SPOID_old or (@OPS_SPOID is null and @OPS_SPOID_old is not null) or (@OPS_SPOID is not null and @OPS_SPOID_old is null)) or 
            @OPS_DataOd <> @OPS_DataOd_old or 
            (@OPS_DataDo <> @OPS_DataDo_old or (@OPS_DataDo is null and @OPS_DataDo_old is not null) or (@OPS_DataDo is not null and @OPS_DataDo_old is null)) or 
            @OPS_Stawka <> @OPS_Stawka_old 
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
    UPDATE OPS_OperatorzyStawki with (ROWLOCK) SET 
       OPS_ID = @OPS_ID, 
       OPS_OPRID = @OPS_OPRID, 
       OPS_SPOID = @OPS_SPOID, 
       OPS_DataOd = @OPS_DataOd, 
       OPS_DataDo = @OPS_DataDo, 
       OPS_Stawka = @OPS_Stawka 
    WHERE OPS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OPS_ID FROM DELETED) ELSE @OPS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OPS_OperatorzyStawki'

END
";
            // The UPDATE matches on OPS_ID. This is valid only because the earlier check stops key
            // changes for client callers.
            return result;
        }
    }
}
