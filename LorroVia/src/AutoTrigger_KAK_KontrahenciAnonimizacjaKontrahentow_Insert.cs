/*
 * Builds the stored-object description of an INSTEAD OF INSERT trigger on
 * KAK_KontrahenciAnonimizacjaKontrahentow that validates new rows and writes them itself. The
 * static method returns a new DBStoredObject holding the name, type and script. Inside the script,
 * validation runs first, then a cursor inserts the rows one at a time with an assigned ID, and
 * finally dbo.spTZM_ZapiszZmiane records the change.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Insert
    {
        /// <summary>
        /// Returns a new object whose script assigns IDs row by row. Inserted rows are copied into
        /// #KAK_Dodane with a ROW_NUMBER used only to address each row. The cursor then keeps a
        /// positive KAK_ID and asks spPodajIDDlaTabeli for one when KAK_ID is NULL, zero or
        /// negative. For example, rows with KAK_ID 0 and 42 are stored as a newly issued ID and as
        /// 42.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // Matches the trigger name inside the script text; change both together.
            dbObj._Name = "AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // For connections whose APP_NAME() is not in the listed three, checks run in this
            // order: any inserted KAK_ID already in the table, any NULL KAK_KONID, any NULL
            // KAK_UIDBazy, then the central-workstation test also used by the HCS delete trigger.
            // The first failing check raises severity 16, rolls back and returns before any row is
            // written. Listed applications skip every check but still get ID assignment and the
            // change log call.
            dbObj._Text = 
            /* ************************************************************************************* */                        
            /* Insert                                                                                */
            /* ************************************************************************************* */                        
"\r\nCREATE TRIGGER AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Insert\r\nON KAK_KontrahenciAnonimizacjaKontrahentow\r\nINSTEAD OF INSERT\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'KAK_KontrahenciAnonimizacjaKontrahentow'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'KAK_KontrahenciAnonimizacjaKontrahentow'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime\r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    IF EXISTS (SELECT i.KAK_ID FROM INSERTED i, KAK_KontrahenciAnonimizacjaKontrahentow x WHERE i.KAK_ID = x.KAK_ID)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.KAK_ID FROM INSERTED i WHERE i.KAK_KONID IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KAK_KONID.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    IF EXISTS (SELECT i.KAK_ID FROM INSERTED i WHERE i.KAK_UIDBazy IS NULL)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola KAK_UIDBazy.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n\r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'KAK_KontrahenciAnonimizacjaKontrahentow' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\n\r\nDECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT \r\nSELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KAK_Dodane FROM INSERTED \r\nDECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KAK_ID FROM #KAK_Dodane \r\nOPEN Dodane\r\n\r\nWHILE 1=1\r\nBEGIN\r\n    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id\r\n    IF @@FETCH_STATUS <> 0\r\n        BREAK\r\n\r\n    SET @ustalony_id = NULL\r\n    IF ISNULL(@id,0) <= 0\r\n    BEGIN\r\n        EXEC spPodajIDDlaTabeli 'KAK_KontrahenciAnonimizacjaKontrahentow', @ustalony_id OUTPUT \r\n    END\r\n    ELSE\r\n    BEGIN\r\n        SET @ustalony_id = @id\r\n    END\r\n\r\n    INSERT INTO KAK_KontrahenciAnonimizacjaKontrahentow with (ROWLOCK) (\r\n       KAK_ID, \r\n       KAK_KONID, \r\n       KAK_UIDBazy ) \r\n    SELECT\r\n       @ustalony_id, \r\n       KAK_KONID, \r\n       KAK_UIDBazy \r\n    FROM #KAK_Dodane \r\n    WHERE NrWiersza_Dodane = @nr_wiersza\r\n\r\n    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n    BEGIN\r\n        DECLARE @strObiekt NVARCHAR(100)\r\n        set @strObiekt = ''\r\n    END\r\nEND\r\n\r\nCLOSE Dodane\r\nDEALLOCATE Dodane\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'KAK_KontrahenciAnonimizacjaKontrahentow'\r\n\r\nEND\r\n";

            return dbObj;
        }
    }
}
