/*
 * Each class builds a DBStoredObject holding one trigger's name, its trigger type and its full
 * CREATE TRIGGER script, so a caller can install it; no class keeps state between calls. The
 * scripts come in three shapes. AFTER DELETE scripts record removed IDs in URE_UsunieteRekordy and
 * clear matching KMR_KomunikacjaRekordy rows. AFTER INSERT and UPDATE scripts only clear KMR rows
 * for the IDs in Inserted. INSTEAD OF scripts check the session and workstation, validate rows or
 * refuse the change, perform the insert or delete themselves, and then call spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    #region AutoTrigger_SXF_SspXFpl_Delete_Komunikacja

    /// <summary>
    /// Supplies the installable AFTER DELETE trigger script for SXF_SspXFpl together with its name
    /// and object type.
    /// </summary>
    public class AutoTrigger_SXF_SspXFpl_Delete_Komunikacja
    {
        /// <summary>
        /// Returns a new object on each call; _Name must equal the trigger name inside _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object is filled one field at a time and nothing here compares _Name with the
            // name written in the script, so a mismatch is passed on as it stands.
            DBStoredObject obiekt = new DBStoredObject();
            obiekt._Name = "AutoTrigger_SXF_SspXFpl_Delete_Komunikacja";
            // In the script set below, IF EXISTS has no BEGIN/END, so it guards only the INSERT;
            // the KMR DELETE after it runs on every firing, and with an empty Deleted table it
            // simply matches nothing.
            obiekt._Typ = DBStoredObjectTypes.TR;
            // The delete is logged in URE_UsunieteRekordy with URE_CzyWyslane = 0 so it is sent to
            // other branches. Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            obiekt._Text = "\r\nCREATE TRIGGER AutoTrigger_SXF_SspXFpl_Delete_Komunikacja \r\n    ON SXF_SspXFpl AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SXF_SspXFpl', \r\n        SXF_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXF_SspXFpl' and URE_TabelaID = SXF_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'SXF' AND KMR_TabelaID = SXF_ID\r\n\r\nEND\r\n";
            // Example: deleting rows with SXF_ID 5 and 6 while URE already holds ('SXF_SspXFpl',
            // 5) adds only ('SXF_SspXFpl', 6, 0), then removes every KMR row keyed ('SXF', 5) or
            // ('SXF', 6).
            return obiekt;
        }
    }

    #endregion
    #region AutoTrigger_SXE_SspXFep_Update_Komunikacja

    /// <summary>
    /// Supplies the AFTER UPDATE trigger script for SXE_SspXFep.
    /// </summary>
    public class AutoTrigger_SXE_SspXFep_Update_Komunikacja
    {
        /// <summary>
        /// Builds a fresh object on each call, like every class here; the script needs no empty-set
        /// guard because a join on an empty Inserted table deletes nothing.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obiekt = new DBStoredObject();
            obiekt._Name = "AutoTrigger_SXE_SspXFep_Update_Komunikacja";
            obiekt._Typ = DBStoredObjectTypes.TR;
            // Clearing the KMR markers for every updated SXE row marks it as changed, so it is
            // sent again. The join uses Inserted, so each row is matched by its ID after the
            // update.
            obiekt._Text = "\r\nCREATE TRIGGER AutoTrigger_SXE_SspXFep_Update_Komunikacja \r\n    ON SXE_SspXFep AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXE' AND KMR_TabelaID = SXE_ID\r\n\r\nEND\r\n";
            // Nothing is executed against a database here; the script only takes effect once a
            // caller installs it.
            return obiekt;
        }
    }

    #endregion
    #region AutoTrigger_SXE_SspXFep_Insert_Komunikacja

    /// <summary>
    /// Supplies the AFTER INSERT trigger script for SXE_SspXFep.
    /// </summary>
    public class AutoTrigger_SXE_SspXFep_Insert_Komunikacja
    {
        /// <summary>
        /// The insert script starts directly with CREATE TRIGGER, without the leading line break
        /// the update script has; both forms are valid T-SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obiekt = new DBStoredObject();
            obiekt._Name = "AutoTrigger_SXE_SspXFep_Insert_Komunikacja";
            obiekt._Typ = DBStoredObjectTypes.TR;
            // Same marker clearing as the update trigger, so newly inserted SXE rows are also
            // picked up for sending.
            obiekt._Text = "CREATE TRIGGER AutoTrigger_SXE_SspXFep_Insert_Komunikacja \r\n    ON SXE_SspXFep AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXE' AND KMR_TabelaID = SXE_ID\r\n\r\nEND\r\n";
            // The update and insert triggers for SXE share the same DELETE, so a change to the KMR
            // key or prefix has to be made in both.
            return obiekt;
        }
    }

    #endregion
    #region AutoTrigger_SXC_SspXCen_Delete

    /// <summary>
    /// Supplies the INSTEAD OF DELETE trigger script for SXC_SspXCen, which enforces the
    /// headquarters-only rule.
    /// </summary>
    public class AutoTrigger_SXC_SspXCen_Delete
    {
        /// <summary>
        /// Unlike the SSL insert trigger below, this script does no per-row validation; its only
        /// check is whether the change is allowed at this site.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obiekt = new DBStoredObject();
            obiekt._Name = "AutoTrigger_SXC_SspXCen_Delete";
            // In the script, sessions whose APP_NAME() is one of three listed application names
            // skip the site check and go straight to the DELETE and the spTZM_ZapiszZmiane call.
            obiekt._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF DELETE replaces the delete itself, so the final DELETE inside the script
            // is what actually removes the rows; spTZM_ZapiszZmiane is then called once per
            // statement, not per row.
            obiekt._Text = "\r\nCREATE TRIGGER AutoTrigger_SXC_SspXCen_Delete\r\nON SXC_SspXCen\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SXC_SspXCen'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SXC_SspXCen'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'SXC_SspXCen' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM SXC_SspXCen WHERE SXC_ID IN (SELECT d.SXC_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'SXC_SspXCen'\r\n\r\nEND\r\n";
            // The site check reads the most recently active workstation whose STA_NazwaKomputera
            // equals HOST_NAME(). If none matches, @runCzyCentrala keeps its default 1 and the
            // delete proceeds. If TAM_TabeleMetadane has no row for the table,
            // @runCzyWysylkaDwukierunkowa stays 1, which also lets it through. Refusal needs all
            // six conditions at once; a null last-activity date becomes getdate(), which is always
            // earlier than now plus 11 months. A refusal raises severity 16 and rolls back the
            // transaction the DELETE ran in.
            return obiekt;
        }
    }

    #endregion
    #region AutoTrigger_STO_Stoliki_Delete_Komunikacja

    /// <summary>
    /// Supplies the AFTER DELETE trigger script for STO_Stoliki.
    /// </summary>
    public class AutoTrigger_STO_Stoliki_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the STO_Stoliki deletion trigger; the URE insert keeps at most one row per table
        /// name and ID, whatever URE_CzyWyslane holds in a row that already exists.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obiekt = new DBStoredObject();
            obiekt._Name = "AutoTrigger_STO_Stoliki_Delete_Komunikacja";
            obiekt._Typ = DBStoredObjectTypes.TR;
            // Same pattern as the SXF delete trigger: the row is logged in URE by full table name,
            // and its KMR markers are cleared by the prefix 'STO'.
            obiekt._Text = "\r\nCREATE TRIGGER AutoTrigger_STO_Stoliki_Delete_Komunikacja \r\n    ON STO_Stoliki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'STO_Stoliki', \r\n        STO_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'STO_Stoliki' and URE_TabelaID = STO_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'STO' AND KMR_TabelaID = STO_ID\r\n\r\nEND\r\n";
            // The KMR cleanup runs even when every deleted ID was already in URE, because it does
            // not depend on the INSERT before it.
            return obiekt;
        }
    }

    #endregion
    #region AutoTrigger_SSL_SchematySurowcowLinijki_Insert

    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger script for SSL_SchematySurowcowLinijki, which checks
    /// new rows and assigns their IDs.
    /// </summary>
    public class AutoTrigger_SSL_SchematySurowcowLinijki_Insert
    {
        /// <summary>
        /// Builds the script that takes over every INSERT into SSL_SchematySurowcowLinijki, checks
        /// the rows and writes them with final IDs.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obiekt = new DBStoredObject();
            obiekt._Name = "AutoTrigger_SSL_SchematySurowcowLinijki_Insert";
            // Validation runs only for sessions outside the three listed application names, in
            // this order: an ID already in the table; nulls in the SSN link, article, warehouse
            // group number, quantity, content and description; links to a missing SSN header or
            // ART_Artykuly row; and last the site check. The first failure raises severity 16,
            // rolls back and returns, so no row of a multi-row insert is written. SSL_Cena,
            // SSL_JMM and SSL_WielkoscOpakowania are not checked and pass through as given.
            obiekt._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF INSERT means no row reaches SSL_SchematySurowcowLinijki unless this
            // script inserts it, so every added column must also appear in the INSERT column list
            // and SELECT list at the end, or its value is silently dropped.
            obiekt._Text = "\r\nCREATE TRIGGER AutoTrigger_SSL_SchematySurowcowLinijki_Insert\r\nON SSL_SchematySurowcowLinijki\r\nINSTEAD OF INSERT\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SSL_SchematySurowcowLinijki'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SSL_SchematySurowcowLinijki'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime\r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i, SSL_SchematySurowcowLinijki x WHERE i.SSL_ID = x.SSL_ID)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i WHERE i.SSL_SSNID IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> Powiąznie do nagłówka.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i WHERE i.SSL_ARTID IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i WHERE i.SSL_NumerGrupyMagazynow IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer grupy magazynów.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i WHERE i.SSL_Ilosc IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Ilość.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i WHERE i.SSL_Zawartosc IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zawartość.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.SSL_ID FROM INSERTED i WHERE i.SSL_Opis IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS(SELECT i.SSL_SSNID FROM INSERTED i \r\n        WHERE SSL_SSNID IS NOT NULL AND SSL_SSNID NOT IN (SELECT SSN_ID FROM SSN_SchematySurowcowNaglowki))\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSN_SchematySurowcowNaglowki.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS(SELECT i.SSL_ARTID FROM INSERTED i \r\n        WHERE SSL_ARTID IS NOT NULL AND SSL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n\r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'SSL_SchematySurowcowLinijki' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\n\r\nDECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT \r\nSELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SSL_Dodane FROM INSERTED \r\nDECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SSL_ID FROM #SSL_Dodane \r\nOPEN Dodane\r\n\r\nWHILE 1=1\r\nBEGIN\r\n    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id\r\n    IF @@FETCH_STATUS <> 0\r\n        BREAK\r\n\r\n    SET @ustalony_id = NULL\r\n    IF ISNULL(@id,0) <= 0\r\n    BEGIN\r\n        EXEC spPodajIDDlaTabeli 'SSL_SchematySurowcowLinijki', @ustalony_id OUTPUT \r\n    END\r\n    ELSE\r\n    BEGIN\r\n        SET @ustalony_id = @id\r\n    END\r\n\r\n    INSERT INTO SSL_SchematySurowcowLinijki with (ROWLOCK) (\r\n       SSL_ID, \r\n       SSL_SSNID, \r\n       SSL_ARTID, \r\n       SSL_NumerGrupyMagazynow, \r\n       SSL_Ilosc, \r\n       SSL_Zawartosc, \r\n       SSL_Cena, \r\n       SSL_Opis, \r\n       SSL_JMM, \r\n       SSL_WielkoscOpakowania ) \r\n    SELECT\r\n       @ustalony_id, \r\n       SSL_SSNID, \r\n       SSL_ARTID, \r\n       SSL_NumerGrupyMagazynow, \r\n       SSL_Ilosc, \r\n       SSL_Zawartosc, \r\n       SSL_Cena, \r\n       SSL_Opis, \r\n       SSL_JMM, \r\n       SSL_WielkoscOpakowania \r\n    FROM #SSL_Dodane \r\n    WHERE NrWiersza_Dodane = @nr_wiersza\r\n\r\n    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')\r\n    BEGIN\r\n        DECLARE @strObiekt NVARCHAR(100)\r\n        set @strObiekt = ''\r\n    END\r\nEND\r\n\r\nCLOSE Dodane\r\nDEALLOCATE Dodane\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'SSL_SchematySurowcowLinijki'\r\n\r\nEND\r\n";
            // Rows are copied into #SSL_Dodane with a ROW_NUMBER so each can be fetched back by
            // position, even when several share SSL_ID 0 or null. An ID that is null or not above
            // zero is replaced by one from spPodajIDDlaTabeli, and a positive ID is kept. Example:
            // inserting two rows with SSL_ID 0 and one with 42 calls spPodajIDDlaTabeli twice and
            // stores 42 unchanged. Service sessions also reach this loop, because only the checks
            // are skipped for them. spTZM_ZapiszZmiane runs once, after the cursor is closed.
            return obiekt;
        }
    }

    #endregion
}
