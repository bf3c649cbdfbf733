/*
 * Produces a TortaDor.DBStoredObject holding an INSTEAD OF UPDATE trigger on
 * ARZ_ArtykulyKodyZewnetrzne, together with its name and TR type. For sessions outside the service
 * applications, the trigger first validates the whole statement, then reads the workstation and
 * table metadata flags once. Inside the cursor loop it compares each new row with the stored one,
 * applies the headquarters-only rule row by row, and writes the row with its own UPDATE. Service
 * sessions run the same loop but skip the comparison and the rule. After the loop,
 * spTZM_ZapiszZmiane is called once for the table.
 */
namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for ARZ_ArtykulyKodyZewnetrzne as a stored object.
    /// The trigger replaces the update, so a row changes only through the trigger's own UPDATE at
    /// the end of its cursor loop.
    /// </summary>
    public class AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Update
    {
        #region DBStoredObject Methods
            /// <summary>
            /// Builds the object fresh on each call. The SQL lines are joined with CRLF, and the
            /// text must stay a single CREATE TRIGGER batch with no GO separator.
            /// </summary>
            public static TortaDor.DBStoredObject CreateStoredObject()
            {

                // All checks, and the headquarters rule, run only when APP_NAME() is not one of
                // the three service names. Those sessions skip straight to the row-by-row update.
                // Any failed check raises severity 16, rolls back the whole transaction and
                // returns, so no row of a multi-row update is written.
                string sql = "\r\n" +
                "CREATE TRIGGER AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Update\r\n" +
                "ON ARZ_ArtykulyKodyZewnetrzne\r\n" +
                "INSTEAD OF UPDATE\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "SET NOCOUNT ON\r\n" +
                "\r\n" +
                "DECLARE @Komunikat varchar(250)\r\n" +
                "SET @Komunikat = ''\r\n" +
                "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
                "SET @NazwaTabeliMianownik = 'ARZ_ArtykulyKodyZewnetrzne'\r\n" +
                "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
                "SET @NazwaTabeliDopelniacz = 'ARZ_ArtykulyKodyZewnetrzne'\r\n" +
                "\r\n" +
                "DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  \r\n" +
                "set @runCzyCentrala = 1\r\n" +
                "set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
                "set @runCzyBylaZmianaIstotnychPol  = 0\r\n" +
                "set @runCzyTabelaNieusuwalna  = 0\r\n" +
                "set @runCzyWysylacDane  = 1\r\n" +
                "DECLARE @AppName NVARCHAR(50) \r\n" +
                "SET @AppName = APP_NAME() \r\n" +
                "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
                "BEGIN \r\n" +
                "    SET @AppName = @AppName \r\n" +
                "    IF UPDATE (ARZ_ID)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' \r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i WHERE i.ARZ_ARTID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i WHERE i.ARZ_KONID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i WHERE i.ARZ_Kod IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF UPDATE (ARZ_ARTID)\r\n" +
                "    BEGIN\r\n" +
                "        IF EXISTS(SELECT i.ARZ_ARTID FROM INSERTED i \r\n" +
                "            WHERE ARZ_ARTID IS NOT NULL AND ARZ_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))\r\n" +
                "        BEGIN\r\n" +
                "            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'\r\n" +
                "            RAISERROR(@Komunikat, 16, 1)\r\n" +
                "            ROLLBACK TRAN\r\n" +
                "            RETURN\r\n" +
                "        END\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF UPDATE (ARZ_KONID)\r\n" +
                "    BEGIN\r\n" +
                "        IF EXISTS(SELECT i.ARZ_KONID FROM INSERTED i \r\n" +
                "            WHERE ARZ_KONID IS NOT NULL AND ARZ_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))\r\n" +
                "        BEGIN\r\n" +
                "            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'\r\n" +
                "            RAISERROR(@Komunikat, 16, 1)\r\n" +
                "            ROLLBACK TRAN\r\n" +
                "            RETURN\r\n" +
                "        END\r\n" +
                "    END\r\n" +
                "\r\n" +
                "\r\n" +
                "    SELECT TOP 1 \r\n" +
                "        @runCzyCentrala = VSSP_CzyCentrala, \r\n" +
                "        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n" +
                "        @runSTAID = STA_ID, \r\n" +
                "        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n" +
                "    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n" +
                "        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n" +
                "    WHERE STA_NazwaKomputera = HOST_NAME() \r\n" +
                "    ORDER BY STA_DataOstatniejAktywnosci desc \r\n" +
                "\r\n" +
                "    SELECT TOP 1 \r\n" +
                "        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n" +
                "        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n" +
                "        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n" +
                "    FROM dbo.TAM_TabeleMetadane with (NOLOCK)\r\n" +
                "    WHERE TAM_TabelaNazwa = 'ARZ_ArtykulyKodyZewnetrzne' \r\n" +
                "\r\n" +
                "END \r\n" +
                "\r\n" +
                "DECLARE \r\n" +
                "    @ARZ_ID int, \r\n" +
                "    @ARZ_ARTID int, \r\n" +
                "    @ARZ_KONID int, \r\n" +
                "    @ARZ_Zawartosc decimal(9, 3), \r\n" +
                "    @ARZ_Kod varchar(50) \r\n" +
                "\r\n" +
                "DECLARE \r\n" +
                "    @ARZ_ID_old int, \r\n" +
                "    @ARZ_ARTID_old int, \r\n" +
                "    @ARZ_KONID_old int, \r\n" +
                "    @ARZ_Zawartosc_old decimal(9, 3), \r\n" +
                "    @ARZ_Kod_old varchar(50) \r\n" +
                "\r\n" +
                "DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n" +
                "    ARZ_ID, \r\n" +
                "    ARZ_ARTID, \r\n" +
                "    ARZ_KONID, \r\n" +
                "    ARZ_Zawartosc, \r\n" +
                "    ARZ_Kod FROM INSERTED \r\n" +
                "OPEN Zmienione\r\n" +
                "\r\n" +
                "WHILE 1=1\r\n" +
                "BEGIN\r\n" +
                "    FETCH NEXT FROM Zmienione INTO \r\n" +
                "       @ARZ_ID, \r\n" +
                "       @ARZ_ARTID, \r\n" +
                "       @ARZ_KONID, \r\n" +
                "       @ARZ_Zawartosc, \r\n" +
                "       @ARZ_Kod \r\n" +
                "    IF @@FETCH_STATUS <> 0\r\n" +
                "        BREAK\r\n" +
                "\r\n" +
                "    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
                "    BEGIN\r\n" +
                "\r\n" +
                "        SELECT\r\n" +
                "            @ARZ_ID_old = ARZ_ID , \r\n" +
                "            @ARZ_ARTID_old = ARZ_ARTID , \r\n" +
                "            @ARZ_KONID_old = ARZ_KONID , \r\n" +
                "            @ARZ_Zawartosc_old = ARZ_Zawartosc , \r\n" +
                "            @ARZ_Kod_old = ARZ_Kod  \r\n" +
                "        FROM ARZ_ArtykulyKodyZewnetrzne\r\n" +
                "        WHERE ARZ_ID = @ARZ_ID\r\n" +
                "\r\n" +
                "        if (\r\n" +
                "            @ARZ_ID <> @ARZ_ID_old or \r\n" +
                "            @ARZ_ARTID <> @ARZ_ARTID_old or \r\n" +
                "            @ARZ_KONID <> @ARZ_KONID_old or \r\n" +
                "            (@ARZ_Zawartosc <> @ARZ_Zawartosc_old or (@ARZ_Zawartosc is null and @ARZ_Zawartosc_old is not null) or (@ARZ_Zawartosc is not null and @ARZ_Zawartosc_old is null)) or \r\n" +
                "            @ARZ_Kod <> @ARZ_Kod_old \r\n" +
                "        )\r\n" +
                "        BEGIN \r\n" +
                "            set @runCzyBylaZmianaIstotnychPol = 1 \r\n" +
                "        END \r\n" +
                "\r\n" +
                "        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
                "        BEGIN \r\n" +
                "            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
                "            RAISERROR(@Komunikat, 16, 1)\r\n" +
                "            ROLLBACK TRAN\r\n" +
                "            RETURN\r\n" +
                "        END \r\n" +
                "    END\r\n" +
                "    UPDATE ARZ_ArtykulyKodyZewnetrzne with (ROWLOCK) SET \r\n" +
                "       ARZ_ID = @ARZ_ID, \r\n" +
                "       ARZ_ARTID = @ARZ_ARTID, \r\n" +
                "       ARZ_KONID = @ARZ_KONID, \r\n" +
                "       ARZ_Zawartosc = @ARZ_Zawartosc, \r\n" +
                "       ARZ_Kod = @ARZ_Kod \r\n" +
                "    WHERE ARZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ARZ_ID FROM DELETED) ELSE @ARZ_ID END\r\n" +
                "\r\n" +
                "END\r\n" +
                "\r\n" +
                "CLOSE Zmienione\r\n" +
                "DEALLOCATE Zmienione\r\n" +
                "\r\n" +
                "exec dbo.spTZM_ZapiszZmiane 'ARZ_ArtykulyKodyZewnetrzne'\r\n" +
                "\r\n" +
                "END\r\n";

                // The name given here must match the name inside the CREATE TRIGGER text.
                TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();

                // In the text, IF UPDATE(ARZ_ID) is true whenever ARZ_ID appears in the SET list,
                // even with an unchanged value, so SET ARZ_ID = ARZ_ID is rejected too. The
                // article and counterparty reference checks run only when their column is in the
                // SET list, while the null checks on ARZ_ARTID, ARZ_KONID and ARZ_Kod look at
                // every row. Example: SET ARZ_Kod = 'X' skips both reference checks. If no
                // workstation or metadata row is found, SELECT TOP 1 assigns nothing and the
                // headquarters and two-way defaults of 1 stay, which keeps the rule from firing.
                result._Name = "AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Update";
                // @runCzyBylaZmianaIstotnychPol starts at 0 and is set to 1 by the first row whose
                // values differ from the stored row. It is not reset, so every later row in the
                // same statement is treated as changed too. ARZ_ID, ARZ_ARTID, ARZ_KONID and
                // ARZ_Kod are compared with <>, which is not true when either side is null, while
                // ARZ_Zawartosc is compared null-aware. Example: ARZ_Zawartosc going from 1.500 to
                // NULL counts as a change. A statement that rewrites rows with identical values
                // leaves the flag at 0, so it passes the headquarters rule even at a branch
                // workstation.
                result._Typ = TortaDor.DBStoredObjectTypes.TR;
                // In the text's UPDATE, when DELETED holds exactly one row, the target is found by
                // that row's old ARZ_ID; otherwise it is found by the new @ARZ_ID from INSERTED.
                // Example: a single-row update from a service session that changes ARZ_ID from 10
                // to 12 updates the row WHERE ARZ_ID = 10 and writes 12. For multi-row updates the
                // new id is the lookup key, which finds the stored row as long as ARZ_ID is
                // unchanged, as the key check requires outside service sessions. The cursor is
                // LOCAL, so its name cannot clash with a same-named cursor in another scope.
                result._Text = sql;

                // The headquarters rule is checked inside the loop, so a rejection on a later row
                // comes after earlier rows were already written by the loop's UPDATE. ROLLBACK
                // TRAN undoes those writes along with the rest of the transaction. If no stored
                // row matches @ARZ_ID, the SELECT into the _old variables assigns nothing, and
                // they keep the previous row's values, or NULL on the first row. An UPDATE that
                // matches no rows still fires the trigger, skips the loop and calls
                // spTZM_ZapiszZmiane once, unless its SET list names ARZ_ID.
                return result;
            }
        #endregion
    }
}
