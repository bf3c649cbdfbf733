/*
 * Produces the text of an INSTEAD OF UPDATE trigger on HCS_HistoriaCenSprzedazy, which replaces
 * every UPDATE on that table with its own row-by-row update. For sessions outside three listed
 * application names, it first rejects key changes, a NULL article, price, VAT rate or date, and
 * links to missing CEN_Cenniki or ART_Artykuly rows. It then looks up the workstation by
 * HOST_NAME() and reads the table's row in TAM_TabeleMetadane. A cursor walks INSERTED, may refuse
 * changes made away from headquarters, and writes each row back; the trigger finally calls
 * spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
   /// <summary>
   /// Has no state; its only member is the static factory below.
   /// </summary>
   public class AutoTrigger_HCS_HistoriaCenSprzedazy_Update
    {
        /// <summary>
        /// The headquarters rule in the SQL fires only when all of these hold: the workstation is
        /// not marked as headquarters, the table is neither two-way nor non-removable, data sending
        /// is on, some field really changed, and last activity is earlier than now plus 11 months.
        /// The defaults (headquarters 1, two-way 1) stay in force when HOST_NAME() matches no
        /// STA_Stanowiska row or the table has no metadata row, and then the rule cannot fire. The
        /// changed flag is never reset, so once one cursor row differs from its stored copy, every
        /// later row counts as changed too.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each write-back targets the single HCS_ID in DELETED when the statement touched one
            // row, and otherwise the cursor row's own HCS_ID. Example: a one-row update from a
            // listed application that moves HCS_ID 7 to 9 rewrites row 7, while a three-row update
            // matches rows 3, 4 and 5 to themselves.
            DBStoredObject dbObj = new DBStoredObject();
            // Kept identical to the name in the CREATE TRIGGER statement.
            dbObj._Name = @"AutoTrigger_HCS_HistoriaCenSprzedazy_Update";
            // In the SQL, IF UPDATE(HCS_ID) is true whenever the column appears in the SET list,
            // even if its value stays the same, so such statements are refused for non-listed
            // applications. The change test on HCS_CENID also catches a switch between NULL and a
            // value. The other columns use plain <>, and for non-listed sessions the new article,
            // price, VAT and date values have already been checked as non-NULL.
            dbObj._Typ = DBStoredObjectTypes.TR;

            // ------- Start of SQL Text -------
dbObj._Text = @"CREATE TRIGGER AutoTrigger_HCS_HistoriaCenSprzedazy_Update
ON dbo.HCS_HistoriaCenSprzedazy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'HCS_HistoriaCenSprzedazy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'HCS_HistoriaCenSprzedazy'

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
    IF UPDATE (HCS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.HCS_ID FROM INSERTED i WHERE i.HCS_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.HCS_ID FROM INSERTED i WHERE i.HCS_Cena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.HCS_ID FROM INSERTED i WHERE i.HCS_ProcentVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Procent VAT do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.HCS_ID FROM INSERTED i WHERE i.HCS_Data IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Data do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (HCS_CENID)
    BEGIN
        IF EXISTS(SELECT i.HCS_CENID FROM INSERTED i 
            WHERE HCS_CENID IS NOT NULL AND HCS_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (HCS_ARTID)
    BEGIN
        IF EXISTS(SELECT i.HCS_ARTID FROM INSERTED i 
            WHERE HCS_ARTID IS NOT NULL AND HCS_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
WHERE TAM_TabelaNazwa = 'HCS_HistoriaCenSprzedazy' 

END 

DECLARE 
    @HCS_ID int, 
    @HCS_CENID int, 
    @HCS_ARTID int, 
    @HCS_Cena decimal(9, 2), 
    @HCS_ProcentVAT decimal(9, 4), 
    @HCS_Data smalldatetime 

DECLARE 
    @HCS_ID_old int, 
    @HCS_CENID_old int, 
    @HCS_ARTID_old int, 
    @HCS_Cena_old decimal(9, 2), 
    @HCS_ProcentVAT_old decimal(9, 4), 
    @HCS_Data_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    HCS_ID, 
    HCS_CENID, 
    HCS_ARTID, 
    HCS_Cena, 
    HCS_ProcentVAT, 
    HCS_Data FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @HCS_ID, 
       @HCS_CENID, 
       @HCS_ARTID, 
       @HCS_Cena, 
       @HCS_ProcentVAT, 
       @HCS_Data 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @HCS_ID_old = HCS_ID , 
            @HCS_CENID_old = HCS_CENID , 
            @HCS_ARTID_old = HCS_ARTID , 
            @HCS_Cena_old = HCS_Cena , 
            @HCS_ProcentVAT_old = HCS_ProcentVAT , 
            @HCS_Data_old = HCS_Data  
        FROM HCS_HistoriaCenSprzedazy
        WHERE HCS_ID = @HCS_ID

        if (
            @HCS_ID <> @HCS_ID_old or 
            (@HCS_CENID <> @HCS_CENID_old or (@HCS_CENID is null and @HCS_CENID_old is not null) or (@HCS_CENID is not null and @HCS_CENID_old is null)) or 
            @HCS_ARTID <> @HCS_ARTID_old or 
            @HCS_Cena <> @HCS_Cena_old or 
            @HCS_ProcentVAT <> @HCS_ProcentVAT_old or 
            @HCS_Data <> @HCS_Data_old 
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
    UPDATE HCS_HistoriaCenSprzedazy with (ROWLOCK) SET 
       HCS_ID = @HCS_ID, 
       HCS_CENID = @HCS_CENID, 
       HCS_ARTID = @HCS_ARTID, 
       HCS_Cena = @HCS_Cena, 
       HCS_ProcentVAT = @HCS_ProcentVAT, 
       HCS_Data = @HCS_Data 
    WHERE HCS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT HCS_ID FROM DELETED) ELSE @HCS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'HCS_HistoriaCenSprzedazy'

END
";
            // ------- End of SQL Text ---------

            return dbObj;
        }
    }
}
