/*
 * Builds the text of an INSTEAD OF UPDATE trigger on ARN_ArtykulyNazwy and returns it in a
 * DBStoredObject without running it. Because the trigger replaces the update, requested changes
 * reach the table only through the trigger's own per-row UPDATE. Before that, a chain of checks
 * runs, and each failed check raises an error, rolls back the whole transaction and stops. The
 * order is fixed: key change, duplicate article and language, NULL article, NULL language, then
 * missing ART_Artykuly or JEZ_Jezyki targets. The last two checks run only when their column is in
 * the SET list. Station and table metadata are read once, before the cursor loop uses them.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Holds only the static factory below and keeps no state, so each call returns a new object
	/// with the same name, type and text.
	/// </summary>
	public class AutoTrigger_ARN_ArtykulyNazwy_Update
	{
		/// <summary>
		/// Rows in INSERTED are walked one at a time with a local fast-forward cursor, and each is
		/// written back with its new values. The target row is found by DELETED's ARN_ID when the
		/// statement touched exactly one row, and otherwise by the new ARN_ID. For example, a
		/// service session changing ARN_ID 5 to 7 in a one-row update gets SET ARN_ID = 7 WHERE
		/// ARN_ID = 5. Other sessions never reach this step with differing IDs, because an ARN_ID
		/// change is rejected first.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The duplicate check compares INSERTED with the rows as currently stored, so swapping
			// languages in one statement is refused. Take rows 1 (article 10, language 1) and 2
			// (article 10, language 2) set to languages 2 and 1: new row 1 matches stored row 2,
			// and everything rolls back.
			DBStoredObject storedObject = new DBStoredObject();
			// When several STA_Stanowiska rows share the host name, the one with the latest
			// STA_DataOstatniejAktywnosci supplies the centrala flag and activity date.
			storedObject._Name = "AutoTrigger_ARN_ArtykulyNazwy_Update";
			// ARN_ARTID and ARN_JEZID are compared with plain <> because NULLs in them were
			// already rejected. The branch block also requires the station's activity date to fall
			// before eleven months from now, and a missing date becomes the current time, so a
			// station active yesterday passes. When no TAM_TabeleMetadane row exists, the default
			// two-way value of 1 alone keeps the block off.
			storedObject._Typ = DBStoredObjectTypes.TR;
			// Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every check
			// and the branch-till lookup and are written straight through. The duplicate check
			// rejects a row whose article and language pair already belongs to another ARN_ID. A
			// till counts as a branch only when a row in STA_Stanowiska matches HOST_NAME();
			// otherwise the centrala default of 1 stays and nothing is blocked. The branch block
			// fires only if the table metadata marks the table as one-way, deletable and sent, and
			// a compared field differs. A change to or from NULL also counts as a change. The
			// changed flag is never reset inside the loop, so once one row differs the later rows
			// count as changed too. Each row is rewritten by ARN_ID, and spTZM_ZapiszZmiane runs
			// once after all rows are done.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ARN_ArtykulyNazwy_Update
ON ARN_ArtykulyNazwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARN_ArtykulyNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARN_ArtykulyNazwy'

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
    IF UPDATE (ARN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i, ARN_ArtykulyNazwy x 
    WHERE i.ARN_ID <> x.ARN_ID and i.ARN_ARTID = x.ARN_ARTID  and i.ARN_JEZID = x.ARN_JEZID )
    BEGIN
        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Artykuł i Język.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i WHERE i.ARN_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i WHERE i.ARN_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Język do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ARN_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ARN_ARTID FROM INSERTED i 
            WHERE ARN_ARTID IS NOT NULL AND ARN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ARN_JEZID)
    BEGIN
        IF EXISTS(SELECT i.ARN_JEZID FROM INSERTED i 
            WHERE ARN_JEZID IS NOT NULL AND ARN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'ARN_ArtykulyNazwy' 

END 

DECLARE 
    @ARN_ID int, 
    @ARN_ARTID int, 
    @ARN_JEZID tinyint, 
    @ARN_NazwaArtykulu nvarchar(50), 
    @ARN_NazwaNaDrukarceZamowien nvarchar(50), 
    @ARN_NazwaNaDF nvarchar(50), 
    @ARN_NazwaNaFV nvarchar(50), 
    @ARN_OpisDlaKlienta nvarchar(500) 

DECLARE 
    @ARN_ID_old int, 
    @ARN_ARTID_old int, 
    @ARN_JEZID_old tinyint, 
    @ARN_NazwaArtykulu_old nvarchar(50), 
    @ARN_NazwaNaDrukarceZamowien_old nvarchar(50), 
    @ARN_NazwaNaDF_old nvarchar(50), 
    @ARN_NazwaNaFV_old nvarchar(50), 
    @ARN_OpisDlaKlienta_old nvarchar(500) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ARN_ID, 
    ARN_ARTID, 
    ARN_JEZID, 
    ARN_NazwaArtykulu, 
    ARN_NazwaNaDrukarceZamowien, 
    ARN_NazwaNaDF, 
    ARN_NazwaNaFV, 
    ARN_OpisDlaKlienta FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ARN_ID, 
       @ARN_ARTID, 
       @ARN_JEZID, 
       @ARN_NazwaArtykulu, 
       @ARN_NazwaNaDrukarceZamowien, 
       @ARN_NazwaNaDF, 
       @ARN_NazwaNaFV, 
       @ARN_OpisDlaKlienta 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ARN_ID_old = ARN_ID , 
            @ARN_ARTID_old = ARN_ARTID , 
            @ARN_JEZID_old = ARN_JEZID , 
            @ARN_NazwaArtykulu_old = ARN_NazwaArtykulu , 
            @ARN_NazwaNaDrukarceZamowien_old = ARN_NazwaNaDrukarceZamowien , 
            @ARN_NazwaNaDF_old = ARN_NazwaNaDF , 
            @ARN_NazwaNaFV_old = ARN_NazwaNaFV , 
            @ARN_OpisDlaKlienta_old = ARN_OpisDlaKlienta  
        FROM ARN_ArtykulyNazwy
        WHERE ARN_ID = @ARN_ID

        if (
            @ARN_ID <> @ARN_ID_old or 
            @ARN_ARTID <> @ARN_ARTID_old or 
            @ARN_JEZID <> @ARN_JEZID_old or 
            (@ARN_NazwaArtykulu <> @ARN_NazwaArtykulu_old or (@ARN_NazwaArtykulu is null and @ARN_NazwaArtykulu_old is not null) or (@ARN_NazwaArtykulu is not null and @ARN_NazwaArtykulu_old is null)) or 
            (@ARN_NazwaNaDrukarceZamowien <> @ARN_NazwaNaDrukarceZamowien_old or (@ARN_NazwaNaDrukarceZamowien is null and @ARN_NazwaNaDrukarceZamowien_old is not null) or (@ARN_NazwaNaDrukarceZamowien is not null and @ARN_NazwaNaDrukarceZamowien_old is null)) or 
            (@ARN_NazwaNaDF <> @ARN_NazwaNaDF_old or (@ARN_NazwaNaDF is null and @ARN_NazwaNaDF_old is not null) or (@ARN_NazwaNaDF is not null and @ARN_NazwaNaDF_old is null)) or 
            (@ARN_NazwaNaFV <> @ARN_NazwaNaFV_old or (@ARN_NazwaNaFV is null and @ARN_NazwaNaFV_old is not null) or (@ARN_NazwaNaFV is not null and @ARN_NazwaNaFV_old is null)) or 
            (@ARN_OpisDlaKlienta <> @ARN_OpisDlaKlienta_old or (@ARN_OpisDlaKlienta is null and @ARN_OpisDlaKlienta_old is not null) or (@ARN_OpisDlaKlienta is not null and @ARN_OpisDlaKlienta_old is null)) 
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
    UPDATE ARN_ArtykulyNazwy with (ROWLOCK) SET 
       ARN_ID = @ARN_ID, 
       ARN_ARTID = @ARN_ARTID, 
       ARN_JEZID = @ARN_JEZID, 
       ARN_NazwaArtykulu = @ARN_NazwaArtykulu, 
       ARN_NazwaNaDrukarceZamowien = @ARN_NazwaNaDrukarceZamowien, 
       ARN_NazwaNaDF = @ARN_NazwaNaDF, 
       ARN_NazwaNaFV = @ARN_NazwaNaFV, 
       ARN_OpisDlaKlienta = @ARN_OpisDlaKlienta 
    WHERE ARN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ARN_ID FROM DELETED) ELSE @ARN_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ARN_ArtykulyNazwy'

END
";
			// spTZM_ZapiszZmiane also runs when the statement matched no rows, because the trigger
			// fires once per statement and the empty cursor loop ends at once. After an early
			// RETURN the cursor stays open, but being LOCAL it is freed when the trigger ends.
			return storedObject;
		}
	}
}
