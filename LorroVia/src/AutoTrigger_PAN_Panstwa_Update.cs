/*
 * Defines, as a DBStoredObject, an INSTEAD OF UPDATE trigger on PAN_Panstwa that validates the new
 * values, applies them row by row and logs each change. For callers other than the three service
 * application names, the statement is refused with RAISERROR and ROLLBACK TRAN if it assigns
 * PAN_ID, leaves a required column null, sets an empty name or short name, repeats another row's
 * name, or points to a missing WAL_Waluty row. Each row is then fetched from a cursor and compared
 * with its stored values to decide whether the rejection applies. It is then written back with
 * UPDATE and recorded through spLOG_ZapiszAuto, and spTZM_ZapiszZmiane follows once at the end.
 */
using System.Linq;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using TortaDor;

namespace LorroVia
{
  /// <summary>
  /// A static factory only; the class keeps no fields.
  /// </summary>
  public class AutoTrigger_PAN_Panstwa_Update
  {
    /// <summary>
    /// Creates a new object on each call; the SQL is only stored as text, not run.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      // In the text, UPDATE(PAN_ID) is true whenever the SET clause names PAN_ID, so even PAN_ID =
      // PAN_ID is refused on the checked path. The name and short-name emptiness tests run only
      // when those columns are assigned and use LEN, which ignores trailing spaces: a name of
      // three spaces has LEN 0 and is refused.
      _DBStoredObject._Name = "AutoTrigger_PAN_Panstwa_Update";
      // The name clash test compares new names with the values still stored, since the INSTEAD OF
      // trigger has not written anything yet. A row keeping its own name matches only itself, and
      // the i.PAN_ID <> x.PAN_ID term excludes that match. Null checks on PAN_Nazwa, PAN_CzyVAT,
      // PAN_WALID and PAN_Skrot run on every statement, whether or not the column is assigned,
      // while the WAL_Waluty test runs only when PAN_WALID is assigned. The _old values are read
      // from PAN_Panstwa before that row's UPDATE, so they hold the stored row.
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // Because the trigger is INSTEAD OF, the table changes only through the UPDATE inside the
      // cursor loop. The checks run before the workstation lookup, so a rejected statement never
      // reads STA_Stanowiska. The branch-side block is checked per row, so rows fetched earlier
      // are already updated when ROLLBACK TRAN undoes them. The flag for a changed key field is
      // never reset, so once one row differs, every later row in the same statement counts as
      // changed. A change to or from NULL also counts as a change. If no STA_Stanowiska row
      // matches HOST_NAME(), the defaults stay in place: central is 1, so the branch block never
      // fires. The block requires the last activity to be before now plus 11 months. For example,
      // an activity date of today passes, and a null date becomes getdate(), which also passes.
      _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PAN_Panstwa_Update
ON PAN_Panstwa
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PAN_Panstwa'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PAN_Panstwa'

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
    IF UPDATE (PAN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PAN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE LEN(i.PAN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.PAN_ID FROM INSERTED i, PAN_Panstwa x WHERE i.PAN_Nazwa = x.PAN_Nazwa and i.PAN_ID <> x.PAN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_CzyVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy jest podatek VAT ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_WALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Waluta w państwie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PAN_ID FROM INSERTED i WHERE i.PAN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót nazwy państwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PAN_Skrot)
    BEGIN
        IF EXISTS (SELECT i.PAN_ID from inserted i where len(i.PAN_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (PAN_WALID)
    BEGIN
        IF EXISTS(SELECT i.PAN_WALID FROM INSERTED i 
            WHERE PAN_WALID IS NOT NULL AND PAN_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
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
    WHERE TAM_TabelaNazwa = 'PAN_Panstwa' 

END 

DECLARE 
    @PAN_ID smallint, 
    @PAN_Nazwa varchar(50), 
    @PAN_CzyVAT bit, 
    @PAN_WALID tinyint, 
    @PAN_CzyDomyslne bit, 
    @PAN_Skrot varchar(10) 

DECLARE 
    @PAN_ID_old smallint, 
    @PAN_Nazwa_old varchar(50), 
    @PAN_CzyVAT_old bit, 
    @PAN_WALID_old tinyint, 
    @PAN_CzyDomyslne_old bit, 
    @PAN_Skrot_old varchar(10) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PAN_ID, 
    PAN_Nazwa, 
    PAN_CzyVAT, 
    PAN_WALID, 
    PAN_CzyDomyslne, 
    PAN_Skrot FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PAN_ID, 
       @PAN_Nazwa, 
       @PAN_CzyVAT, 
       @PAN_WALID, 
       @PAN_CzyDomyslne, 
       @PAN_Skrot 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PAN_ID_old = PAN_ID , 
            @PAN_Nazwa_old = PAN_Nazwa , 
            @PAN_CzyVAT_old = PAN_CzyVAT , 
            @PAN_WALID_old = PAN_WALID , 
            @PAN_CzyDomyslne_old = PAN_CzyDomyslne , 
            @PAN_Skrot_old = PAN_Skrot  
        FROM PAN_Panstwa
        WHERE PAN_ID = @PAN_ID

        if (
            @PAN_ID <> @PAN_ID_old or 
            @PAN_Nazwa <> @PAN_Nazwa_old or 
            @PAN_CzyVAT <> @PAN_CzyVAT_old or 
            @PAN_WALID <> @PAN_WALID_old or 
            (@PAN_CzyDomyslne <> @PAN_CzyDomyslne_old or (@PAN_CzyDomyslne is null and @PAN_CzyDomyslne_old is not null) or (@PAN_CzyDomyslne is not null and @PAN_CzyDomyslne_old is null)) or 
            @PAN_Skrot <> @PAN_Skrot_old 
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
    UPDATE PAN_Panstwa with (ROWLOCK) SET 
       PAN_ID = @PAN_ID, 
       PAN_Nazwa = @PAN_Nazwa, 
       PAN_CzyVAT = @PAN_CzyVAT, 
       PAN_WALID = @PAN_WALID, 
       PAN_CzyDomyslne = @PAN_CzyDomyslne, 
       PAN_Skrot = @PAN_Skrot 
    WHERE PAN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PAN_ID FROM DELETED) ELSE @PAN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PAN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PAN_ID,
            @LOG_Tabela = 'PAN_Panstwa',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PAN_Panstwa'

END
";
      // In the text, the UPDATE matches the old key from DELETED when the statement touched
      // exactly one row, and the new key otherwise. For example, a service caller setting PAN_ID
      // from 5 to 7 on one row updates the row with id 5 to 7. Service callers skip the old-value
      // read, the rejection and the log, but their rows are still written. The log uses @runOPRID
      // and @runSTAID, which stay null if no STA_Stanowiska row matches HOST_NAME(). @PAN_Nazwa is
      // never null there, because that path already refused null names.
      return _DBStoredObject;
    }
  }
}
