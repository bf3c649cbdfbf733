/*
 * Holds an INSTEAD OF UPDATE trigger for SSX_SchematySurowcowPowiazania as SQL text and hands it
 * out as a trigger-type DBStoredObject. The trigger checks the new rows, writes them itself one at
 * a time through a cursor over INSERTED, and then calls spTZM_ZapiszZmiane for the table.
 * Connections whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every check. For all
 * other connections, the most recently active station on this host and the TAM_TabeleMetadane
 * flags apply the headquarters rule. That rule refuses a real change from a branch station when
 * two-way sending is off, the table is deletable, data sending is on and the station's last
 * activity is earlier than eleven months from now.
 */
namespace LorroVia
{
    using System.Windows.Forms;
    using TortaDor;

    /// <summary>
    /// Trigger do updatow w tabeli SSX_SchematySurowcowPowiazania. Pozwala na zmiane rekordu w tabeli
    /// </summary>
    public class AutoTrigger_SSX_SchematySurowcowPowiazania_Update
    {
        /// <summary>
        /// Checks run in this order: SSX_ID named in the SET list, then a NULL SSX_SSNID, SSX_LOKID
        /// or SSX_Opis, then links to SSN and LOK, checked only for columns named in the SET list.
        /// Any failure raises severity 16 and rolls back the caller's transaction. Each row's old
        /// values are read from the table before its own UPDATE. Any difference sets the change
        /// flag, which stays set for later rows, and a NULL on either side is not a difference. The
        /// UPDATE targets the DELETED ID when exactly one row was updated and the new ID otherwise,
        /// so only a single-row update can change the key.
        /// </summary>
        private const string strSql = @"
CREATE TRIGGER AutoTrigger_SSX_SchematySurowcowPowiazania_Update
ON SSX_SchematySurowcowPowiazania
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSX_SchematySurowcowPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSX_SchematySurowcowPowiazania'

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
    IF UPDATE (SSX_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i WHERE i.SSX_SSNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> powiązanie do nagłowka do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i WHERE i.SSX_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSX_ID FROM INSERTED i WHERE i.SSX_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSX_SSNID)
    BEGIN
        IF EXISTS(SELECT i.SSX_SSNID FROM INSERTED i 
            WHERE SSX_SSNID IS NOT NULL AND SSX_SSNID NOT IN (SELECT SSN_ID FROM SSN_SchematySurowcowNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSN_SchematySurowcowNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSX_LOKID)
    BEGIN
        IF EXISTS(SELECT i.SSX_LOKID FROM INSERTED i 
            WHERE SSX_LOKID IS NOT NULL AND SSX_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'SSX_SchematySurowcowPowiazania' 

END 

DECLARE 
    @SSX_ID int, 
    @SSX_SSNID int, 
    @SSX_LOKID int, 
    @SSX_Opis nvarchar(1000) 

DECLARE 
    @SSX_ID_old int, 
    @SSX_SSNID_old int, 
    @SSX_LOKID_old int, 
    @SSX_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SSX_ID, 
    SSX_SSNID, 
    SSX_LOKID, 
    SSX_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SSX_ID, 
       @SSX_SSNID, 
       @SSX_LOKID, 
       @SSX_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SSX_ID_old = SSX_ID , 
            @SSX_SSNID_old = SSX_SSNID , 
            @SSX_LOKID_old = SSX_LOKID , 
            @SSX_Opis_old = SSX_Opis  
        FROM SSX_SchematySurowcowPowiazania
        WHERE SSX_ID = @SSX_ID

        if (
            @SSX_ID <> @SSX_ID_old or 
            @SSX_SSNID <> @SSX_SSNID_old or 
            @SSX_LOKID <> @SSX_LOKID_old or 
            @SSX_Opis <> @SSX_Opis_old 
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
    UPDATE SSX_SchematySurowcowPowiazania with (ROWLOCK) SET 
       SSX_ID = @SSX_ID, 
       SSX_SSNID = @SSX_SSNID, 
       SSX_LOKID = @SSX_LOKID, 
       SSX_Opis = @SSX_Opis 
    WHERE SSX_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SSX_ID FROM DELETED) ELSE @SSX_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SSX_SchematySurowcowPowiazania'

END
";



        /// <summary>
        /// Wraps the trigger text so the schema installer can create it under this name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // Matches the name used in the CREATE TRIGGER text.
            obj._Name = "AutoTrigger_SSX_SchematySurowcowPowiazania_Update";
            // TR is the trigger value of DBStoredObjectTypes.
            obj._Typ = DBStoredObjectTypes.TR;
            // The text is a compile-time constant, so every call carries the same SQL.
            obj._Text = strSql;

            // A new object is built on each call, so changing one returned object leaves the
            // others as they were.
            return obj;
        }

    }

}
