/*
 * Builds, as a DBStoredObject of type TR, the script for an INSTEAD OF UPDATE trigger on
 * ACU_ArtykulyCenyUzgodnione that replaces the caller's UPDATE with its own row-by-row write-back.
 * For ordinary sessions the script runs in stages. First come statement-wide checks over INSERTED,
 * then a lookup of the calling workstation and of the table's metadata row. Last, a cursor loop
 * compares each new row with the stored one and applies the head-office-only rule before writing
 * the row. The stages pass state through @AppName and the @run variables, which are set before the
 * loop and read on every row.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Holds only the static factory below and no instance state.
	/// </summary>
	public class AutoTrigger_ACU_ArtykulyCenyUzgodnione_Update
	{
		/// <summary>
		/// Fills a fresh DBStoredObject on each call; nothing is cached or shared between calls, so
		/// each caller gets its own object.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			// Kept equal to the name in the script's CREATE TRIGGER line; renaming one without the
			// other leaves _Name naming a trigger that the script does not create.
			o._Name = "AutoTrigger_ACU_ArtykulyCenyUzgodnione_Update";
			// In the script, every statement-wide check reads the whole INSERTED set before the
			// cursor opens, so one bad row among many stops the statement before any row is
			// written back. The workstation row is found by HOST_NAME(); when several
			// STA_Stanowiska rows share that computer name, ORDER BY STA_DataOstatniejAktywnosci
			// desc makes the most recently active one decide. A NULL activity date becomes
			// GETDATE(), which is always earlier than eleven months ahead. ACU_KOD has no NULL or
			// reference check, and its comparison treats a change such as 'A' to NULL as a change.
			o._Typ = DBStoredObjectTypes.TR;
			// The service sessions S4HSerwis, S4HSerwisApp and SQLRemoting bypass all checks and
			// keep the head-office defaults, so the head-office-only rule cannot stop them.
			// ACU_ARTID, ACU_Zawartosc, ACU_DataOd and ACU_Cena must not be NULL. ACU_KONID and
			// ACU_LOKID may be NULL and are checked against KON_Kontrahenci and LOK_Lokale only
			// when those columns appear in the SET list. Any failure raises severity 16 and rolls
			// back the whole statement. A branch workstation is refused when the metadata marks
			// the table one-way, deletable and sent and any compared column differs. A change to
			// or from NULL, for example ACU_LOKID going from NULL to 5, also counts as a change.
			// The change flag is never reset between rows, so after the first
			// changed row every later row also counts as changed. Old values are read before the
			// row's UPDATE. Workstations with no match keep the defaults and are never blocked.
			// spTZM_ZapiszZmiane runs once, after the loop.
			o._Text = 
@"
CREATE TRIGGER AutoTrigger_ACU_ArtykulyCenyUzgodnione_Update
ON ACU_ArtykulyCenyUzgodnione
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ACU_ArtykulyCenyUzgodnione'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ACU_ArtykulyCenyUzgodnione'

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
    IF UPDATE (ACU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ACU_ID FROM INSERTED i WHERE i.ACU_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ACU_ID FROM INSERTED i WHERE i.ACU_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ACU_ID FROM INSERTED i WHERE i.ACU_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ACU_ID FROM INSERTED i WHERE i.ACU_Cena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ACU_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ACU_ARTID FROM INSERTED i 
            WHERE ACU_ARTID IS NOT NULL AND ACU_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ACU_KONID)
    BEGIN
        IF EXISTS(SELECT i.ACU_KONID FROM INSERTED i 
            WHERE ACU_KONID IS NOT NULL AND ACU_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ACU_LOKID)
    BEGIN
        IF EXISTS(SELECT i.ACU_LOKID FROM INSERTED i 
            WHERE ACU_LOKID IS NOT NULL AND ACU_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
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
    WHERE TAM_TabelaNazwa = 'ACU_ArtykulyCenyUzgodnione' 

END 

DECLARE 
    @ACU_ID int, 
    @ACU_ARTID int, 
    @ACU_KONID int, 
    @ACU_Zawartosc decimal(9, 3), 
    @ACU_DataOd smalldatetime, 
    @ACU_LOKID int, 
    @ACU_Cena decimal(19, 6), 
    @ACU_KOD nvarchar(50) 

DECLARE 
    @ACU_ID_old int, 
    @ACU_ARTID_old int, 
    @ACU_KONID_old int, 
    @ACU_Zawartosc_old decimal(9, 3), 
    @ACU_DataOd_old smalldatetime, 
    @ACU_LOKID_old int, 
    @ACU_Cena_old decimal(19, 6), 
    @ACU_KOD_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ACU_ID, 
    ACU_ARTID, 
    ACU_KONID, 
    ACU_Zawartosc, 
    ACU_DataOd, 
    ACU_LOKID, 
    ACU_Cena, 
    ACU_KOD FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ACU_ID, 
       @ACU_ARTID, 
       @ACU_KONID, 
       @ACU_Zawartosc, 
       @ACU_DataOd, 
       @ACU_LOKID, 
       @ACU_Cena, 
       @ACU_KOD 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ACU_ID_old = ACU_ID , 
            @ACU_ARTID_old = ACU_ARTID , 
            @ACU_KONID_old = ACU_KONID , 
            @ACU_Zawartosc_old = ACU_Zawartosc , 
            @ACU_DataOd_old = ACU_DataOd , 
            @ACU_LOKID_old = ACU_LOKID , 
            @ACU_Cena_old = ACU_Cena , 
            @ACU_KOD_old = ACU_KOD  
        FROM ACU_ArtykulyCenyUzgodnione
        WHERE ACU_ID = @ACU_ID

        if (
            @ACU_ID <> @ACU_ID_old or 
            @ACU_ARTID <> @ACU_ARTID_old or 
            (@ACU_KONID <> @ACU_KONID_old or (@ACU_KONID is null and @ACU_KONID_old is not null) or (@ACU_KONID is not null and @ACU_KONID_old is null)) or 
            @ACU_Zawartosc <> @ACU_Zawartosc_old or 
            @ACU_DataOd <> @ACU_DataOd_old or 
            (@ACU_LOKID <> @ACU_LOKID_old or (@ACU_LOKID is null and @ACU_LOKID_old is not null) or (@ACU_LOKID is not null and @ACU_LOKID_old is null)) or 
            @ACU_Cena <> @ACU_Cena_old or 
            (@ACU_KOD <> @ACU_KOD_old or (@ACU_KOD is null and @ACU_KOD_old is not null) or (@ACU_KOD is not null and @ACU_KOD_old is null)) 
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
    UPDATE ACU_ArtykulyCenyUzgodnione with (ROWLOCK) SET 
       ACU_ID = @ACU_ID, 
       ACU_ARTID = @ACU_ARTID, 
       ACU_KONID = @ACU_KONID, 
       ACU_Zawartosc = @ACU_Zawartosc, 
       ACU_DataOd = @ACU_DataOd, 
       ACU_LOKID = @ACU_LOKID, 
       ACU_Cena = @ACU_Cena, 
       ACU_KOD = @ACU_KOD 
    WHERE ACU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ACU_ID FROM DELETED) ELSE @ACU_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ACU_ArtykulyCenyUzgodnione'

END
";
			// The script's write-back UPDATE matches on the DELETED row's ACU_ID when the
			// statement changed exactly one row, and on the cursor row's ACU_ID otherwise. For a
			// single-row statement from a service session, which skips the key check, a SET of
			// ACU_ID 7 on row 3 therefore targets row 3 with ACU_ID set to 7. In a multi-row
			// statement each row is matched by its INSERTED ACU_ID. Closing the cursor and the
			// spTZM_ZapiszZmiane call are reached only when the loop ends without a blocking
			// RETURN.
			return o;
		}
	}
}
