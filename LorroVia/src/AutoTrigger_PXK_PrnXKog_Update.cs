/*
 * Supplies the definition of an INSTEAD OF UPDATE trigger on PXK_PrnXKog, whose rows link a
 * KOG_KontrahenciGrupy ID to a PRN_PromocjeNaglowki ID. For sessions whose APP_NAME() is none of
 * three service application names, it rejects key changes, null links and links to missing parent
 * rows, then reads workstation and table metadata flags. A cursor compares each row with its
 * stored values, can reject edits made away from head office, and writes the row itself.
 * spTZM_ZapiszZmiane runs last with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PXK_PrnXKog_Update
    {
        /// <summary>
        /// The returned trigger checks key and link rules before any write. UPDATE(PXK_ID) is true
        /// whenever PXK_ID is in the SET list, even if its value is unchanged, so any such
        /// statement is rejected. The KOG and PRN existence checks run only when their column is in
        /// the SET list. For the three service names, all of these checks and the later head-office
        /// check are skipped, and rows are written as given.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_PXK_PrnXKog_Update";
            result._Typ = DBStoredObjectTypes.TR;
            // If no STA_Stanowiska row matches HOST_NAME(), or no TAM_TabeleMetadane row exists,
            // SELECT TOP 1 assigns nothing and the defaults remain (head office 1, two-way sending
            // 1), so the head-office check cannot fire. In the cursor, a row whose KOGID changes
            // from 5 to 7 sets the change flag to 1. The flag is never reset, so later rows in the
            // same statement stay flagged. The final UPDATE matches a single-row statement by its
            // DELETED ID, so a service session can change the key; with several rows, each is
            // matched by its new PXK_ID.
            result._Text = @"
CREATE TRIGGER AutoTrigger_PXK_PrnXKog_Update
ON PXK_PrnXKog
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXK_PrnXKog'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXK_PrnXKog'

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
    IF UPDATE (PXK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXK_ID FROM INSERTED i WHERE i.PXK_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Klienci do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXK_ID FROM INSERTED i WHERE i.PXK_PRNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Promocja do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PXK_KOGID)
    BEGIN
        IF EXISTS(SELECT i.PXK_KOGID FROM INSERTED i 
            WHERE PXK_KOGID IS NOT NULL AND PXK_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PXK_PRNID)
    BEGIN
        IF EXISTS(SELECT i.PXK_PRNID FROM INSERTED i 
            WHERE PXK_PRNID IS NOT NULL AND PXK_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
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
    WHERE TAM_TabelaNazwa = 'PXK_PrnXKog' 

END 

DECLARE 
    @PXK_ID int, 
    @PXK_KOGID int, 
    @PXK_PRNID int 

DECLARE 
    @PXK_ID_old int, 
    @PXK_KOGID_old int, 
    @PXK_PRNID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PXK_ID, 
    PXK_KOGID, 
    PXK_PRNID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PXK_ID, 
       @PXK_KOGID, 
       @PXK_PRNID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PXK_ID_old = PXK_ID , 
            @PXK_KOGID_old = PXK_KOGID , 
            @PXK_PRNID_old = PXK_PRNID  
        FROM PXK_PrnXKog
        WHERE PXK_ID = @PXK_ID

        if (
            @PXK_ID <> @PXK_ID_old or 
            @PXK_KOGID <> @PXK_KOGID_old or 
            @PXK_PRNID <> @PXK_PRNID_old 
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
    UPDATE PXK_PrnXKog with (ROWLOCK) SET 
       PXK_ID = @PXK_ID, 
       PXK_KOGID = @PXK_KOGID, 
       PXK_PRNID = @PXK_PRNID 
    WHERE PXK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PXK_ID FROM DELETED) ELSE @PXK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PXK_PrnXKog'

END
";
            return result;
        }

    }

}
