/*
 * Returns the stored-object description of an INSTEAD OF UPDATE trigger on OXO_OpgXOpu, whose text
 * validates each update and then writes it back itself. For sessions outside three listed
 * application names, it rejects key changes, a second row with the same OPGID and OPUID pair,
 * nulls in OXO_OPGID, OXO_OPUID or OXO_OMUID, and references missing from the OPG, OPU or OMU
 * tables. Each rejection raises a severity 16 error and rolls back. It then reads workstation and
 * table metadata flags, walks INSERTED with a cursor and calls dbo.spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXO_OpgXOpu_Update
    {
        /// <summary>
        /// Fills a new DBStoredObject with the trigger name, the type value and the full CREATE
        /// TRIGGER text and returns it; the method itself runs no SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the trigger text, IF UPDATE(column) is true when the column is in the statement's
            // SET list even if its value is unchanged, so the OPG, OPU and OMU reference checks
            // run only for listed columns, while the null checks test every INSERTED row. The
            // duplicate check compares INSERTED with the table's current rows.
            DBStoredObject o = new DBStoredObject();
        o._Name = @"AutoTrigger_OXO_OpgXOpu_Update";
        o._Typ = DBStoredObjectTypes.TR;
        // The workstation lookup takes the STA_Stanowiska row whose STA_NazwaKomputera equals
        // HOST_NAME(), newest activity first, and a null activity date becomes GETDATE(). When no
        // workstation or no TAM_TabeleMetadane row matches, the variables keep their defaults:
        // central 1, two-way sending 1, non-deletable 0 and send data 1.
        o._Text = @"
CREATE TRIGGER AutoTrigger_OXO_OpgXOpu_Update
ON OXO_OpgXOpu
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXO_OpgXOpu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXO_OpgXOpu'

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
    IF UPDATE (OXO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXO_ID FROM INSERTED i, OXO_OpgXOpu x 
    WHERE i.OXO_ID <> x.OXO_ID and i.OXO_OPGID = x.OXO_OPGID  and i.OXO_OPUID = x.OXO_OPUID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Grupa operatorów i Uprawnienie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXO_ID FROM INSERTED i WHERE i.OXO_OPGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa operatorów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXO_ID FROM INSERTED i WHERE i.OXO_OPUID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Uprawnienie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXO_ID FROM INSERTED i WHERE i.OXO_OMUID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Moc uprawnienia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXO_OPGID)
    BEGIN
        IF EXISTS(SELECT i.OXO_OPGID FROM INSERTED i 
            WHERE OXO_OPGID IS NOT NULL AND OXO_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXO_OPUID)
    BEGIN
        IF EXISTS(SELECT i.OXO_OPUID FROM INSERTED i 
            WHERE OXO_OPUID IS NOT NULL AND OXO_OPUID NOT IN (SELECT OPU_ID FROM OPU_OperatorzyUprawnienia))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPU_OperatorzyUprawnienia.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXO_OMUID)
    BEGIN
        IF EXISTS(SELECT i.OXO_OMUID FROM INSERTED i 
            WHERE OXO_OMUID IS NOT NULL AND OXO_OMUID NOT IN (SELECT OMU_ID FROM OMU_OperatorzyMocUprawnien))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OMU_OperatorzyMocUprawnien.'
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
    WHERE TAM_TabelaNazwa = 'OXO_OpgXOpu' 

END 

DECLARE 
    @OXO_ID int, 
    @OXO_OPGID int, 
    @OXO_OPUID int, 
    @OXO_OMUID tinyint 

DECLARE 
    @OXO_ID_old int, 
    @OXO_OPGID_old int, 
    @OXO_OPUID_old int, 
    @OXO_OMUID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXO_ID, 
    OXO_OPGID, 
    OXO_OPUID, 
    OXO_OMUID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXO_ID, 
       @OXO_OPGID, 
       @OXO_OPUID, 
       @OXO_OMUID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXO_ID_old = OXO_ID , 
            @OXO_OPGID_old = OXO_OPGID , 
            @OXO_OPUID_old = OXO_OPUID , 
            @OXO_OMUID_old = OXO_OMUID  
        FROM OXO_OpgXOpu
        WHERE OXO_ID = @OXO_ID

        if (
            @OXO_ID <> @OXO_ID_old or 
            @OXO_OPGID <> @OXO_OPGID_old or 
            @OXO_OPUID <> @OXO_OPUID_old or 
            @OXO_OMUID <> @OXO_OMUID_old 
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
    UPDATE OXO_OpgXOpu with (ROWLOCK) SET 
       OXO_ID = @OXO_ID, 
       OXO_OPGID = @OXO_OPGID, 
       OXO_OPUID = @OXO_OPUID, 
       OXO_OMUID = @OXO_OMUID 
    WHERE OXO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXO_ID FROM DELETED) ELSE @OXO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXO_OpgXOpu'

END
";

            // In the trigger text, restricted sessions compare each INSERTED row with the stored
            // row of the same OXO_ID and reject it when any column changed, the workstation is not
            // central, two-way sending is off, the table is deletable, data is sent and the
            // activity date is before GETDATE() plus 11 months. Each row is then written back: for
            // a single-row update the match uses DELETED's OXO_ID, so changing ID 5 to 9 updates
            // row 5, while a multi-row update matches each row on its own OXO_ID.
            return o;
        }
    }
}
