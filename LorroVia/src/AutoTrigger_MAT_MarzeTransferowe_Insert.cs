/*
 * Produces the SQL script of a trigger that takes over every INSERT into MAT_MarzeTransferowe, and
 * CreateStoredObject returns it in a DBStoredObject. In the script, a first block validates
 * INSERTED as a whole and can refuse the insert outside the central station. Each incoming row is
 * then numbered, given an ID if it has none, and inserted on its own, and one closing call records
 * the change for the table. Sessions whose APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting skip
 * the validation and the central-station test, but they still get ID assignment, the inserts and
 * the closing call.
 */
using System;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the INSTEAD OF INSERT trigger for MAT_MarzeTransferowe. Because it replaces the
	/// insert, no row reaches the table unless the trigger's own INSERT runs, so every column must
	/// be listed there or its value is dropped.
	/// </summary>
	public class AutoTrigger_MAT_MarzeTransferowe_Insert
	{
    /// <summary>
    /// Returns a new DBStoredObject on each call, named after the trigger and typed as a trigger,
    /// with the full CREATE TRIGGER script in _Text.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
			// The _Name set here must match the name in the CREATE TRIGGER line of the script,
			// since both refer to the same database object.
			DBStoredObject dbstObiekt = new DBStoredObject();
			// The validation block stops the whole statement at the first rule that fails. The
			// rules are: an incoming MAT_ID matches a stored row, MAT_Nazwa, either LOK column,
			// MAT_DataOd, MAT_DataDo or MAT_ProcentNarzutu is NULL, the name is empty, or a
			// non-NULL LOK, DOG or KAT reference has no matching row. MAT_DOGID and MAT_KATID may
			// be NULL, while the two LOK columns are both NULL-checked and reference-checked. The
			// ID test runs before any ID is assigned, so an incoming NULL never fails it, and an
			// incoming 0 fails only if a stored row has MAT_ID 0. Each failure raises severity 16
			// and rolls back the caller's transaction.
			dbstObiekt._Name = "AutoTrigger_MAT_MarzeTransferowe_Insert";
            // Unlike the loop version in the LOW update trigger, here the change flag is preset to
            // 1, so every insert counts as a change, and the central-only test runs once, before
            // any row is written. The station and table settings are read the same way, from the
            // newest station row for HOST_NAME() and the TAM_TabeleMetadane row for this table.
            // The insert is refused when VSSP_CzyCentrala is 0, TAM_CzyWysylkaDwukierunkowa and
            // TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, and the activity date is
            // before today plus 11 months. If either lookup finds no row, the defaults of 1 for
            // central and two-way keep the insert allowed.
            dbstObiekt._Typ = DBStoredObjectTypes.TR;
			// After validation, INSERTED is copied into #MAT_Dodane with a ROW_NUMBER in no set
			// order, so each row can be picked out alone even when several rows share a MAT_ID of
			// 0. For each row, a MAT_ID that is NULL or not above 0 is replaced by the output of
			// spPodajIDDlaTabeli for this table, and a positive one is kept. For incoming IDs 0,
			// NULL and 57, the first two get new IDs and 57 stays as it is. spTZM_ZapiszZmiane
			// runs once, after the cursor is closed, and #MAT_Dodane is dropped when the trigger
			// ends.
			dbstObiekt._Text = System.Environment.NewLine +


"CREATE TRIGGER AutoTrigger_MAT_MarzeTransferowe_Insert" + System.Environment.NewLine +
"ON MAT_MarzeTransferowe" + System.Environment.NewLine +
"INSTEAD OF INSERT" + System.Environment.NewLine +
"AS" + System.Environment.NewLine +
"BEGIN" + System.Environment.NewLine +
"SET NOCOUNT ON" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE @Komunikat varchar(250)" + System.Environment.NewLine +
"SET @Komunikat = ''" + System.Environment.NewLine +
"DECLARE @NazwaTabeliMianownik varchar(50)" + System.Environment.NewLine +
"SET @NazwaTabeliMianownik = 'MAT_MarzeTransferowe'" + System.Environment.NewLine +
"DECLARE @NazwaTabeliDopelniacz varchar(50)" + System.Environment.NewLine +
"SET @NazwaTabeliDopelniacz = 'MAT_MarzeTransferowe'" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime" + System.Environment.NewLine +
"set @runCzyCentrala = 1" + System.Environment.NewLine +
"set @runCzyWysylkaDwukierunkowa  = 1" + System.Environment.NewLine +
"set @runCzyBylaZmianaIstotnychPol  = 1" + System.Environment.NewLine +
"set @runCzyTabelaNieusuwalna  = 0" + System.Environment.NewLine +
"set @runCzyWysylacDane  = 1" + System.Environment.NewLine +
"DECLARE @AppName NVARCHAR(50) " + System.Environment.NewLine +
"SET @AppName = APP_NAME() " + System.Environment.NewLine +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') " + System.Environment.NewLine +
"BEGIN " + System.Environment.NewLine +
"    SET @AppName = @AppName " + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i, MAT_MarzeTransferowe x WHERE i.MAT_ID = x.MAT_ID)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_Nazwa IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola MAT_Nazwa.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE LEN(i.MAT_Nazwa) < 1)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_LOKIDWydajacy IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola MAT_LOKIDWydajacy.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_LOKIDPrzyjmujacy IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola MAT_LOKIDPrzyjmujacy.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_DataOd IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola MAT_DataOd.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_DataDo IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola MAT_DataDo.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.MAT_ID FROM INSERTED i WHERE i.MAT_ProcentNarzutu IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola MAT_ProcentNarzutu.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS(SELECT i.MAT_LOKIDWydajacy FROM INSERTED i " + System.Environment.NewLine +
"        WHERE MAT_LOKIDWydajacy IS NOT NULL AND MAT_LOKIDWydajacy NOT IN (SELECT LOK_ID FROM LOK_Lokale))" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS(SELECT i.MAT_LOKIDPrzyjmujacy FROM INSERTED i " + System.Environment.NewLine +
"        WHERE MAT_LOKIDPrzyjmujacy IS NOT NULL AND MAT_LOKIDPrzyjmujacy NOT IN (SELECT LOK_ID FROM LOK_Lokale))" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS(SELECT i.MAT_DOGID FROM INSERTED i " + System.Environment.NewLine +
"        WHERE MAT_DOGID IS NOT NULL AND MAT_DOGID NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS(SELECT i.MAT_KATID FROM INSERTED i " + System.Environment.NewLine +
"        WHERE MAT_KATID IS NOT NULL AND MAT_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    SELECT TOP 1 " + System.Environment.NewLine +
"        @runCzyCentrala = VSSP_CzyCentrala, " + System.Environment.NewLine +
"        @runOPRID = STA_OPRIDOstatnioZalogowany, " + System.Environment.NewLine +
"        @runSTAID = STA_ID, " + System.Environment.NewLine +
"        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) " + System.Environment.NewLine +
"    FROM dbo.STA_Stanowiska with (NOLOCK) " + System.Environment.NewLine +
"        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID " + System.Environment.NewLine +
"    WHERE STA_NazwaKomputera = HOST_NAME() " + System.Environment.NewLine +
"    ORDER BY STA_DataOstatniejAktywnosci desc " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    SELECT TOP 1 " + System.Environment.NewLine +
"        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa " + System.Environment.NewLine +
"        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna " + System.Environment.NewLine +
"        ,@runCzyWysylacDane  = TAM_CzyWysylacDane" + System.Environment.NewLine +
"    FROM dbo.TAM_TabeleMetadane " + System.Environment.NewLine +
"    WHERE TAM_TabelaNazwa = 'MAT_MarzeTransferowe' " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())" + System.Environment.NewLine +
"    BEGIN " + System.Environment.NewLine +
"        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"END " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT " + System.Environment.NewLine +
"SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #MAT_Dodane FROM INSERTED " + System.Environment.NewLine +
"DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, MAT_ID FROM #MAT_Dodane " + System.Environment.NewLine +
"OPEN Dodane" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"WHILE 1=1" + System.Environment.NewLine +
"BEGIN" + System.Environment.NewLine +
"    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id" + System.Environment.NewLine +
"    IF @@FETCH_STATUS <> 0" + System.Environment.NewLine +
"        BREAK" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    SET @ustalony_id = NULL" + System.Environment.NewLine +
"    IF ISNULL(@id,0) <= 0" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        EXEC spPodajIDDlaTabeli 'MAT_MarzeTransferowe', @ustalony_id OUTPUT " + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"    ELSE" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @ustalony_id = @id" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    INSERT INTO MAT_MarzeTransferowe with (ROWLOCK) (" + System.Environment.NewLine +
"       MAT_ID, " + System.Environment.NewLine +
"       MAT_Nazwa, " + System.Environment.NewLine +
"       MAT_LOKIDWydajacy, " + System.Environment.NewLine +
"       MAT_LOKIDPrzyjmujacy, " + System.Environment.NewLine +
"       MAT_DataOd, " + System.Environment.NewLine +
"       MAT_DataDo, " + System.Environment.NewLine +
"       MAT_DOGID, " + System.Environment.NewLine +
"       MAT_KATID, " + System.Environment.NewLine +
"       MAT_ProcentNarzutu ) " + System.Environment.NewLine +
"    SELECT" + System.Environment.NewLine +
"       @ustalony_id, " + System.Environment.NewLine +
"       MAT_Nazwa, " + System.Environment.NewLine +
"       MAT_LOKIDWydajacy, " + System.Environment.NewLine +
"       MAT_LOKIDPrzyjmujacy, " + System.Environment.NewLine +
"       MAT_DataOd, " + System.Environment.NewLine +
"       MAT_DataDo, " + System.Environment.NewLine +
"       MAT_DOGID, " + System.Environment.NewLine +
"       MAT_KATID, " + System.Environment.NewLine +
"       MAT_ProcentNarzutu " + System.Environment.NewLine +
"    FROM #MAT_Dodane " + System.Environment.NewLine +
"    WHERE NrWiersza_Dodane = @nr_wiersza" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        DECLARE @strObiekt NVARCHAR(100)" + System.Environment.NewLine +
"        set @strObiekt = ''" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"CLOSE Dodane" + System.Environment.NewLine +
"DEALLOCATE Dodane" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"exec dbo.spTZM_ZapiszZmiane 'MAT_MarzeTransferowe'" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"END" + System.Environment.NewLine;
			// The script starts with a newline, and each line ends with Environment.NewLine, which
			// is CRLF on .NET Framework.
			return dbstObiekt;
    }
	}
}
