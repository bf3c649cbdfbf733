/*
 * Returns a TortaDor.DBStoredObject whose text is a T-SQL INSTEAD OF UPDATE trigger for
 * ZCE_ZasobyCechy. The script's validation, station lookup and logging run only when APP_NAME() is
 * none of 'S4HSerwis', 'S4HSerwisApp' or 'SQLRemoting'. The station data comes from the
 * STA_Stanowiska row whose STA_NazwaKomputera equals HOST_NAME(), newest activity first. The
 * per-table flags come from TAM_TabeleMetadane; both lookups overwrite defaults declared earlier.
 * A cursor then walks INSERTED, checks each row, writes it back with a row lock and logs it, and
 * dbo.spTZM_ZapiszZmiane runs once after the cursor is closed.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ZCE_ZasobyCechy, which rejects key changes and
    /// empty names, blocks branch edits of centrally managed rows and logs each change.
    /// </summary>
    public class AutoTrigger_ZCE_ZasobyCechy_Update
    {
        /// <summary>
        /// Returns a new object on every call; the script text has no parameters, so each result is
        /// identical.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are set on the new object, so any other field keeps
            // whatever default DBStoredObject gives it.
            TortaDor.DBStoredObject s4HdbStoredObject = new TortaDor.DBStoredObject();
            // This value repeats the trigger name written inside the CREATE TRIGGER statement in
            // _Text; nothing substitutes one into the other, so a rename must change both strings.
            s4HdbStoredObject._Name = "AutoTrigger_ZCE_ZasobyCechy_Update";
            // TR marks the object as a trigger, matching the script assigned next. In that script
            // a row change is refused only when every flag lines up. For example, a station with
            // VSSP_CzyCentrala 0 hits the error and rollback when the TAM row gives bidirectional
            // sending 0, non-deletable 0 and send-data 1, the ID or name differs from the stored
            // row, and the last activity is before now plus 11 months. If no TAM row exists,
            // bidirectional keeps its default 1 and the edit passes. If no station row exists, the
            // central flag keeps its default 1 and the edit also passes.
            s4HdbStoredObject._Typ = 
            TortaDor.DBStoredObjectTypes.TR;


            // INSTEAD OF means the table is changed only by the UPDATE inside the cursor loop
            // below; a row that reaches no iteration is never written.
            s4HdbStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_ZCE_ZasobyCechy_Update\r\nON ZCE_ZasobyCechy\r\nINSTEAD OF UPDATE" +

"\r\nAS" +
"\r\nBEGIN" +


"\r\nSET NOCOUNT ON" +


"\r\n" +


"\r\nDECLARE @Komunikat varchar(250)" +
"\r\nSET @Komunikat = ''" +

"\r\nDECLARE @NazwaTabeliMianownik varchar(50)" +
"\r\nSET @NazwaTabeliMianownik = 'ZCE_ZasobyCechy'" +


"\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)" +
"\r\nSET @NazwaTabeliDopelniacz = 'ZCE_ZasobyCechy'" +


"\r\n" +


"\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  " +
"\r\nset @runCzyCentrala = 1" +
"\r\nset @runCzyWysylkaDwukierunkowa  = 1" +
"\r\nset @runCzyBylaZmianaIstotnychPol  = 0" +
"\r\nset @runCzyTabelaNieusuwalna  = 0" +
"\r\nset @runCzyWysylacDane  = 1" +

"\r\nDECLARE @AppName NVARCHAR(50) " +
"\r\nSET @AppName = APP_NAME() " +

"\r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') " +

"\r\nBEGIN " +

"\r\n    SET @AppName = @AppName " +

"\r\n    IF UPDATE (ZCE_ID)" +
"\r\n    BEGIN" +
"\r\n        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' " +
"\r\n        RAISERROR(@Komunikat, 16, 1)" +
"\r\n        ROLLBACK TRAN" +
"\r\n        RETURN" +
"\r\n    END" +

"\r\n" +
"\r\n    IF EXISTS (SELECT i.ZCE_ID FROM INSERTED i WHERE i.ZCE_Nazwa IS NULL)" +
"\r\n    BEGIN" +
"\r\n        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'" +
"\r\n        RAISERROR(@Komunikat, 16, 1)" +
"\r\n        ROLLBACK TRAN" +
"\r\n        RETURN" +
"\r\n    END" +

"\r\n" +
"\r\n    IF UPDATE (ZCE_Nazwa)" +
"\r\n    BEGIN" +
"\r\n        IF EXISTS (SELECT i.ZCE_ID FROM INSERTED i WHERE LEN(i.ZCE_Nazwa) < 1)" +
"\r\n        BEGIN" +
"\r\n            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'" +
"\r\n            RAISERROR(@Komunikat, 16, 1)" +
"\r\n            ROLLBACK TRAN" +
"\r\n            RETURN" +
"\r\n        END" +

"\r\n" +
"\r\n    END" +

"\r\n" +
"\r\n" +
"\r\n    SELECT TOP 1 " +
"\r\n        @runCzyCentrala = VSSP_CzyCentrala, " +
"\r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, " +
"\r\n        @runSTAID = STA_ID, " +
"\r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) " +
"\r\n    FROM dbo.STA_Stanowiska with (NOLOCK) " +
"\r\n        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID " +
"\r\n    WHERE STA_NazwaKomputera = HOST_NAME() " +
"\r\n    ORDER BY STA_DataOstatniejAktywnosci desc " +
"\r\n" +
"\r\n    SELECT TOP 1 " +
"\r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa " +
"\r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna " +
"\r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane" +
"\r\n    FROM dbo.TAM_TabeleMetadane with (NOLOCK)" +
"\r\n    WHERE TAM_TabelaNazwa = 'ZCE_ZasobyCechy' " +

"\r\n" +
"\r\nEND " +
"\r\n" +


"\r\nDECLARE " +
"\r\n    @ZCE_ID int, " +
"\r\n    @ZCE_Nazwa nvarchar(50) " +
"\r\n" +
"\r\nDECLARE " +
"\r\n    @ZCE_ID_old int, " +
"\r\n    @ZCE_Nazwa_old nvarchar(50) " +


"\r\n" +
"\r\nDECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT " +
"\r\n    ZCE_ID, " +
"\r\n    ZCE_Nazwa FROM INSERTED " +
"\r\nOPEN Zmienione" +

"\r\n" +
"\r\nWHILE 1=1" +
"\r\nBEGIN" +

"\r\n    FETCH NEXT FROM Zmienione INTO " +
"\r\n       @ZCE_ID, " +
"\r\n       @ZCE_Nazwa " +
"\r\n    IF @@FETCH_STATUS <> 0" +
"\r\n        BREAK" +

"\r\n" +
"\r\n    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')" +
"\r\n    BEGIN" +

"\r\n" +
"\r\n        SELECT" +
"\r\n            @ZCE_ID_old = ZCE_ID , " +
"\r\n            @ZCE_Nazwa_old = ZCE_Nazwa  " +
"\r\n        FROM ZCE_ZasobyCechy" +
"\r\n        WHERE ZCE_ID = @ZCE_ID" +
"\r\n" +
"\r\n        if (" +
"\r\n            @ZCE_ID <> @ZCE_ID_old or " +
"\r\n            @ZCE_Nazwa <> @ZCE_Nazwa_old " +
"\r\n        )" +
"\r\n        BEGIN " +
"\r\n            set @runCzyBylaZmianaIstotnychPol = 1 " +
"\r\n        END " +
"\r\n" +
"\r\n        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())" +
"\r\n        BEGIN " +
"\r\n            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'" +
"\r\n            RAISERROR(@Komunikat, 16, 1)" +
"\r\n            ROLLBACK TRAN" +
"\r\n            RETURN" +
"\r\n        END " +
"\r\n    END" +
"\r\n    UPDATE ZCE_ZasobyCechy with (ROWLOCK) SET " +
"\r\n       ZCE_ID = @ZCE_ID, " +
"\r\n       ZCE_Nazwa = @ZCE_Nazwa " +
"\r\n    WHERE ZCE_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZCE_ID FROM DELETED) ELSE @ZCE_ID END" +


"\r\n" +
"\r\n    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')" +
"\r\n    BEGIN" +
"\r\n        DECLARE @strZapis NVARCHAR(1000)" +
"\r\n        SET @strZapis = 'Zmieniono [' + @ZCE_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' " +
"\r\n        EXEC dbo.spLOG_ZapiszAuto" +
"\r\n            @LOG_OPRID = @runOPRID,"+
"\r\n            @LOG_LOTID = 1,"+
"\r\n            @LOG_LOPID = 1,"+
"\r\n            @LOG_STAID = @runSTAID,"+
"\r\n            @LOG_Klucz = @ZCE_ID,"+
"\r\n            @LOG_Tabela = 'ZCE_ZasobyCechy',"+
"\r\n            @LOG_Zapis = @strZapis" +
"\r\n    END" +

"\r\nEND" +


"\r\n" +
"\r\nCLOSE Zmienione" +
"\r\nDEALLOCATE Zmienione" +


"\r\n" +
"\r\nexec dbo.spTZM_ZapiszZmiane 'ZCE_ZasobyCechy'" +


"\r\n" +
"\r\nEND" +
"\r\n";
            // Callers receive the script text only; nothing is executed against the database here.
            return s4HdbStoredObject;
        }
    }
}
