/*
 * Produces the SQL Server text of an INSTEAD OF UPDATE trigger for RZR_RezerwacjeZrodla and wraps
 * it in a DBStoredObject with a name and trigger type. Sessions whose APP_NAME() is not one of
 * three internal names first go through the key and name checks, where any failure rolls back the
 * whole statement. Those sessions then load head-office and sending flags from STA_Stanowiska and
 * TAM_TabeleMetadane, keeping the defaults when no row matches. A cursor then walks INSERTED and,
 * for each row, compares it with the stored values, applies the head-office rule, writes the row
 * and logs it. spTZM_ZapiszZmiane runs once after the loop for every session.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for RZR_RezerwacjeZrodla. It follows the SSG trigger,
    /// with only RZR_Nazwa checked: it must be non-NULL, and when updated it must be non-empty and
    /// unique.
    /// </summary>
    public class AutoTrigger_RZR_RezerwacjeZrodla_Update 
    {

        /// <summary>
        /// Returns a new descriptor on each call, and the caller executes the text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the text, the row update targets DELETED's single ID when the statement
            // touched exactly one row, and the cursor's @RZR_ID otherwise. For example, a one-row
            // update by an internal session that changes RZR_ID from 5 to 7 rewrites row 5, while
            // a two-row update matches each row by its new ID.
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            // _Name must equal the name in the text's CREATE TRIGGER line; renaming one without
            // the other leaves the descriptor naming a trigger that its text does not create.
            StoredTrigger._Name = "AutoTrigger_RZR_RezerwacjeZrodla_Update";
            // Inside the text, the change flag starts at 0 once per statement and is never reset,
            // so after one changed row every later row in the batch also faces the head-office
            // rule. The rule's date test compares against eleven months ahead, so any past or
            // current activity date passes it.
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // The uniqueness test compares the new names only with other stored rows. Two rows in
            // one statement given the same new name can both pass. As in the SSG trigger, a NULL
            // name skips the change flag and the head-office rule. A NULL name would also make
            // @strZapis NULL before logging, but the earlier NULL check rejects such rows for
            // non-internal sessions.
            StoredTrigger._Text = @"
CREATE TRIGGER AutoTrigger_RZR_RezerwacjeZrodla_Update
ON RZR_RezerwacjeZrodla
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RZR_RezerwacjeZrodla'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RZR_RezerwacjeZrodla'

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
    IF UPDATE (RZR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RZR_ID FROM INSERTED i WHERE i.RZR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RZR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RZR_ID FROM INSERTED i WHERE LEN(i.RZR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RZR_ID FROM INSERTED i, RZR_RezerwacjeZrodla x WHERE i.RZR_Nazwa = x.RZR_Nazwa and i.RZR_ID <> x.RZR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'RZR_RezerwacjeZrodla' 

END 

DECLARE 
    @RZR_ID int, 
    @RZR_Nazwa nvarchar(50) 

DECLARE 
    @RZR_ID_old int, 
    @RZR_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RZR_ID, 
    RZR_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RZR_ID, 
       @RZR_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RZR_ID_old = RZR_ID , 
            @RZR_Nazwa_old = RZR_Nazwa  
        FROM RZR_RezerwacjeZrodla
        WHERE RZR_ID = @RZR_ID

        if (
            @RZR_ID <> @RZR_ID_old or 
            @RZR_Nazwa <> @RZR_Nazwa_old 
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
    UPDATE RZR_RezerwacjeZrodla with (ROWLOCK) SET 
       RZR_ID = @RZR_ID, 
       RZR_Nazwa = @RZR_Nazwa 
    WHERE RZR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RZR_ID FROM DELETED) ELSE @RZR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RZR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RZR_ID,
            @LOG_Tabela = 'RZR_RezerwacjeZrodla',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RZR_RezerwacjeZrodla'

END
";
            #endregion -------------------------------------------   ------------------------------------------

            // Running the returned text creates the trigger, and SQL Server rejects CREATE TRIGGER
            // when a trigger of this name already exists, so the text can only succeed where none
            // is present.
            return StoredTrigger;
        }
    }
}
