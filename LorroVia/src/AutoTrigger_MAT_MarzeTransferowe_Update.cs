/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on MAT_MarzeTransferowe and returns it as
 * a DBStoredObject. When the trigger fires for a caller whose APP_NAME() is not one of the three
 * application names it lists, it rejects any change to MAT_ID, checks the required fields and
 * references, and looks up the workstation and table metadata. Callers from the listed
 * applications skip all of that. A cursor then writes each INSERTED row back into the table,
 * checking the central-only rule and logging per row for non-listed callers, and
 * spTZM_ZapiszZmiane is called once at the end. Every rejection raises an error at severity 16 and
 * rolls back the transaction.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// UPDATE(column) is true whenever the column appears in the SET list, even if its value is
    /// unchanged, so naming MAT_ID in SET is rejected even when the value stays the same. The null
    /// checks on MAT_Nazwa, both LOKID columns, both dates and MAT_ProcentNarzutu run on every
    /// update. The empty-name check and the lookups in LOK_Lokale, DOG_DokumentyGrupy and
    /// KAT_Kategorie run only when their column is in the SET list, and a null MAT_DOGID or
    /// MAT_KATID passes.
    /// </summary>
    public class AutoTrigger_MAT_MarzeTransferowe_Update
    {
        /// <summary>
        /// Returns the trigger definition the caller creates on MAT_MarzeTransferowe. Only the
        /// name, type and SQL text are set here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the loop the current row is read by MAT_ID into the _old variables and
            // compared with the new values. For MAT_DOGID and MAT_KATID the comparison also counts
            // a switch between null and a value as a change. The other columns use plain <>, which
            // is not true when either side is null. The change flag starts at 0 and is not reset
            // inside the loop, so once one row differs, every later row in the same statement also
            // faces the central-only rule. If no row has that MAT_ID, the _old variables keep
            // their earlier values.
            DBStoredObject stoObj = new DBStoredObject();
            // This name is identical to the one in the CREATE TRIGGER text, and the two must be
            // kept the same if either is renamed.
            stoObj._Name = "AutoTrigger_MAT_MarzeTransferowe_Update";
            // TR marks the object as a trigger. The central-only rule is checked per row, after
            // the change comparison, with the same conditions as the insert trigger. If no
            // workstation matches HOST_NAME(), the preset central value of 1 lets it pass.
            // ROLLBACK TRAN undoes the whole transaction, so a rejection on a later row also
            // undoes the rows the loop has already written.
            stoObj._Typ = DBStoredObjectTypes.TR;
            // Text of an INSTEAD OF UPDATE trigger. The original UPDATE never reaches the table;
            // the cursor loop below re-applies each INSERTED row by MAT_ID. If the loop is
            // removed, updates are silently dropped.
            stoObj._Text = @"
CREATE TRIGGER AutoTrigger_MAT_MarzeTransferowe_Update
ON MAT_MarzeTransferowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MAT_MarzeTransferowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MAT_MarzeTransferowe'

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
    IF UPDATE (MAT_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MAT_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE LEN(i.MAT_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_LOKIDWydajacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_LOKIDPrzyjmujacy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_ProcentNarzutu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (MAT_LOKIDWydajacy)
    BEGIN
        IF EXISTS(SELECT i.MAT_LOKIDWydajacy FROM INSERTED i 
            WHERE MAT_LOKIDWydajacy IS NOT NULL AND MAT_LOKIDWydajacy NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MAT_LOKIDPrzyjmujacy)
    BEGIN
        IF EXISTS(SELECT i.MAT_LOKIDPrzyjmujacy FROM INSERTED i 
            WHERE MAT_LOKIDPrzyjmujacy IS NOT NULL AND MAT_LOKIDPrzyjmujacy NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MAT_DOGID)
    BEGIN
        IF EXISTS(SELECT i.MAT_DOGID FROM INSERTED i 
            WHERE MAT_DOGID IS NOT NULL AND MAT_DOGID NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (MAT_KATID)
    BEGIN
        IF EXISTS(SELECT i.MAT_KATID FROM INSERTED i 
            WHERE MAT_KATID IS NOT NULL AND MAT_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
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
    WHERE TAM_TabelaNazwa = 'MAT_MarzeTransferowe' 

END 

DECLARE 
    @MAT_ID int, 
    @MAT_Nazwa varchar(50), 
    @MAT_LOKIDWydajacy int, 
    @MAT_LOKIDPrzyjmujacy int, 
    @MAT_DataOd smalldatetime, 
    @MAT_DataDo smalldatetime, 
    @MAT_DOGID smallint, 
    @MAT_KATID int, 
    @MAT_ProcentNarzutu decimal(9, 4) 

DECLARE 
    @MAT_ID_old int, 
    @MAT_Nazwa_old varchar(50), 
    @MAT_LOKIDWydajacy_old int, 
    @MAT_LOKIDPrzyjmujacy_old int, 
    @MAT_DataOd_old smalldatetime, 
    @MAT_DataDo_old smalldatetime, 
    @MAT_DOGID_old smallint, 
    @MAT_KATID_old int, 
    @MAT_ProcentNarzutu_old decimal(9, 4) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    MAT_ID, 
    MAT_Nazwa, 
    MAT_LOKIDWydajacy, 
    MAT_LOKIDPrzyjmujacy, 
    MAT_DataOd, 
    MAT_DataDo, 
    MAT_DOGID, 
    MAT_KATID, 
    MAT_ProcentNarzutu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @MAT_ID, 
       @MAT_Nazwa, 
       @MAT_LOKIDWydajacy, 
       @MAT_LOKIDPrzyjmujacy, 
       @MAT_DataOd, 
       @MAT_DataDo, 
       @MAT_DOGID, 
       @MAT_KATID, 
       @MAT_ProcentNarzutu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @MAT_ID_old = MAT_ID , 
            @MAT_Nazwa_old = MAT_Nazwa , 
            @MAT_LOKIDWydajacy_old = MAT_LOKIDWydajacy , 
            @MAT_LOKIDPrzyjmujacy_old = MAT_LOKIDPrzyjmujacy , 
            @MAT_DataOd_old = MAT_DataOd , 
            @MAT_DataDo_old = MAT_DataDo , 
            @MAT_DOGID_old = MAT_DOGID , 
            @MAT_KATID_old = MAT_KATID , 
            @MAT_ProcentNarzutu_old = MAT_ProcentNarzutu  
        FROM MAT_MarzeTransferowe
        WHERE MAT_ID = @MAT_ID

        if (
            @MAT_ID <> @MAT_ID_old or 
            @MAT_Nazwa <> @MAT_Nazwa_old or 
            @MAT_LOKIDWydajacy <> @MAT_LOKIDWydajacy_old or 
            @MAT_LOKIDPrzyjmujacy <> @MAT_LOKIDPrzyjmujacy_old or 
            @MAT_DataOd <> @MAT_DataOd_old or 
            @MAT_DataDo <> @MAT_DataDo_old or 
            (@MAT_DOGID <> @MAT_DOGID_old or (@MAT_DOGID is null and @MAT_DOGID_old is not null) or (@MAT_DOGID is not null and @MAT_DOGID_old is null)) or 
            (@MAT_KATID <> @MAT_KATID_old or (@MAT_KATID is null and @MAT_KATID_old is not null) or (@MAT_KATID is not null and @MAT_KATID_old is null)) or 
            @MAT_ProcentNarzutu <> @MAT_ProcentNarzutu_old 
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
    UPDATE MAT_MarzeTransferowe with (ROWLOCK) SET 
       MAT_ID = @MAT_ID, 
       MAT_Nazwa = @MAT_Nazwa, 
       MAT_LOKIDWydajacy = @MAT_LOKIDWydajacy, 
       MAT_LOKIDPrzyjmujacy = @MAT_LOKIDPrzyjmujacy, 
       MAT_DataOd = @MAT_DataOd, 
       MAT_DataDo = @MAT_DataDo, 
       MAT_DOGID = @MAT_DOGID, 
       MAT_KATID = @MAT_KATID, 
       MAT_ProcentNarzutu = @MAT_ProcentNarzutu 
    WHERE MAT_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT MAT_ID FROM DELETED) ELSE @MAT_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @MAT_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @MAT_ID,
            @LOG_Tabela = 'MAT_MarzeTransferowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'MAT_MarzeTransferowe'

END
";
            // Each row is written back by an UPDATE that targets the single MAT_ID in DELETED when
            // the statement touched exactly one row, and the row's new MAT_ID otherwise. For
            // example, a listed application changing one row's MAT_ID from 5 to 9 updates row 5
            // and sets its ID to 9. In a multi-row update, rows are matched by their new MAT_ID.
            // Non-listed callers then get a log entry with LOTID 1 keyed by MAT_ID, and
            // spTZM_ZapiszZmiane runs once after the loop for all callers.
            return stoObj;
        }
    }
}
