/*
 * Returns the definition of an INSTEAD OF DELETE trigger on DOG_DokumentyGrupy. Because the
 * trigger replaces the delete, rows leave the table only through the trigger's own DELETE near its
 * end. For callers other than three service application names, it first refuses the delete in
 * three cases: on non-central workstations as the table metadata decides, for the default row with
 * DOG_ID 1, and when any of nine referencing columns still points at a deleted row. Each refusal
 * raises a severity 16 error and rolls back. The trigger then removes dependent SCK rows, logs
 * each deletion, deletes the rows and records the change through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// The class has no fields; it only groups the static factory below, so separate calls share no
	/// state.
	/// </summary>
	public class AutoTrigger_DOG_DokumentyGrupy_Delete
	{
		/// <summary>
		/// Creates a new DBStoredObject on each call, fills its name, type and SQL text, and
		/// returns it; no database work happens here. Inside the SQL, the delete is stopped by the
		/// default row DOG_ID = 1, and by any deleted DOG_ID still referenced from DKB, DMN, DSN,
		/// DXD, MAT, SCN or one of three PAR_Parametry columns. Each of these refusals gives a
		/// message naming the linked table. These refusals, like the workstation check, sit inside
		/// the APP_NAME() block, so the three service names skip all of them.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj = new DBStoredObject();
			// This string and the name in the CREATE TRIGGER statement inside _Text are the same;
			// renaming one without the other puts them out of step.
			obj._Name = "AutoTrigger_DOG_DokumentyGrupy_Delete";
			// Uses the TR value of DBStoredObjectTypes, the same value the CEN_Cenniki trigger
			// factory sets.
			obj._Typ = DBStoredObjectTypes.TR;
			// When APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger reads the
			// newest STA_Stanowiska row for HOST_NAME() and this table's TAM_TabeleMetadane flags.
			// With no matching rows the defaults stand (central = 1, two-way = 1), so the
			// central-only check cannot fire and the operator and station IDs stay NULL. Example:
			// a non-central station with two-way sending off, a deletable table, data sending on
			// and an activity date (NULL becomes now) before now plus 11 months gets the 'only in
			// central' error. The checks use EXISTS over DELETED, so one blocked row rejects the
			// whole multi-row delete.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_DOG_DokumentyGrupy_Delete
ON DOG_DokumentyGrupy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DOG_DokumentyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DOG_DokumentyGrupy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'DOG_DokumentyGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.DOG_ID FROM DELETED d WHERE DOG_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DKB_DokumentyKasowoBankowe_DOG_DokumentyGrupy DKB_DokumentyKasowoBankowe.DKB_DOGID -> DOG_ID
    IF EXISTS (SELECT x.DKB_DOGID FROM DKB_DokumentyKasowoBankowe x JOIN DELETED d ON x.DKB_DOGID = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.DKB_DOGID FROM DKB_DokumentyKasowoBankowe x JOIN DELETED d ON x.DKB_DOGID = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DKB_DokumentyKasowoBankowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DMN_DokumentyMagazynoweNaglowki_DOG_DokumentyGrupy DMN_DokumentyMagazynoweNaglowki.DMN_DOGID -> DOG_ID
    IF EXISTS (SELECT x.DMN_DOGID FROM DMN_DokumentyMagazynoweNaglowki x JOIN DELETED d ON x.DMN_DOGID = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.DMN_DOGID FROM DMN_DokumentyMagazynoweNaglowki x JOIN DELETED d ON x.DMN_DOGID = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DMN_DokumentyMagazynoweNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSN_DokumentySprzedazyNaglowki_DOG_DokumentyGrupy DSN_DokumentySprzedazyNaglowki.DSN_DOGID -> DOG_ID
    IF EXISTS (SELECT x.DSN_DOGID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_DOGID = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.DSN_DOGID FROM DSN_DokumentySprzedazyNaglowki x JOIN DELETED d ON x.DSN_DOGID = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSN_DokumentySprzedazyNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DXD_DorXDog_DOG_DokumentyGrupy DXD_DorXDog.DXD_DOGID -> DOG_ID
    IF EXISTS (SELECT x.DXD_DOGID FROM DXD_DorXDog x JOIN DELETED d ON x.DXD_DOGID = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.DXD_DOGID FROM DXD_DorXDog x JOIN DELETED d ON x.DXD_DOGID = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DXD_DorXDog' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_MAT_MarzeTransferowe_DOG_DokumentyGrupy MAT_MarzeTransferowe.MAT_DOGID -> DOG_ID
    IF EXISTS (SELECT x.MAT_DOGID FROM MAT_MarzeTransferowe x JOIN DELETED d ON x.MAT_DOGID = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.MAT_DOGID FROM MAT_MarzeTransferowe x JOIN DELETED d ON x.MAT_DOGID = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą MAT_MarzeTransferowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_DOG_DokumentyGrupy PAR_Parametry.PAR_DOGStratWProcesachProdukcji -> DOG_ID
    IF EXISTS (SELECT x.PAR_DOGStratWProcesachProdukcji FROM PAR_Parametry x JOIN DELETED d ON x.PAR_DOGStratWProcesachProdukcji = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.PAR_DOGStratWProcesachProdukcji FROM PAR_Parametry x JOIN DELETED d ON x.PAR_DOGStratWProcesachProdukcji = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_DOG_DokumentyGrupy1 PAR_Parametry.PAR_DOGIDSplatyKredytu -> DOG_ID
    IF EXISTS (SELECT x.PAR_DOGIDSplatyKredytu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_DOGIDSplatyKredytu = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.PAR_DOGIDSplatyKredytu FROM PAR_Parametry x JOIN DELETED d ON x.PAR_DOGIDSplatyKredytu = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_DOG_DokumentyGrupy2 PAR_Parametry.PAR_DOGIDTransferowAutomatycznych -> DOG_ID
    IF EXISTS (SELECT x.PAR_DOGIDTransferowAutomatycznych FROM PAR_Parametry x JOIN DELETED d ON x.PAR_DOGIDTransferowAutomatycznych = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.PAR_DOGIDTransferowAutomatycznych FROM PAR_Parametry x JOIN DELETED d ON x.PAR_DOGIDTransferowAutomatycznych = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SCN_SchematyDekretacjiNaglowki_DOG_DokumentyGrupy SCN_SchematyDekretacjiNaglowki.SCN_DOGID -> DOG_ID
    IF EXISTS (SELECT x.SCN_DOGID FROM SCN_SchematyDekretacjiNaglowki x JOIN DELETED d ON x.SCN_DOGID = d.DOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID IN 
            (SELECT x.SCN_DOGID FROM SCN_SchematyDekretacjiNaglowki x JOIN DELETED d ON x.SCN_DOGID = d.DOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SCN_SchematyDekretacjiNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_SCK_SchematyDekretacjiKontaKsiegowe_DOG_DokumentyGrupy SCK_SchematyDekretacjiKontaKsiegowe.SCK_DOGID -> DOG_ID
IF EXISTS (SELECT x.SCK_DOGID FROM SCK_SchematyDekretacjiKontaKsiegowe x JOIN DELETED d ON x.SCK_DOGID = d.DOG_ID)
    DELETE FROM SCK_SchematyDekretacjiKontaKsiegowe WHERE SCK_DOGID IN (SELECT d.DOG_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT DOG_ID, DOG_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'DOG_DokumentyGrupy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM DOG_DokumentyGrupy WHERE DOG_ID IN (SELECT d.DOG_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'DOG_DokumentyGrupy'

END
";
			// For every caller, the returned text ends by deleting
			// SCK_SchematyDekretacjiKontaKsiegowe rows tied to the deleted groups before deleting
			// the groups themselves. Non-service callers then get one spLOG_ZapiszAuto entry per
			// deleted row, keyed by DOG_ID and with DOG_Nazwa in the message. The trigger runs
			// INSTEAD OF DELETE, so without its own DELETE the rows would stay in the table.
			// spTZM_ZapiszZmiane runs last, after that delete.
			return obj;
		}
	}
}
