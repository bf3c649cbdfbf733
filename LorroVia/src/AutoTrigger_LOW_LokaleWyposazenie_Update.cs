/*
 * Produces the SQL script of a trigger that takes over every UPDATE on LOW_LokaleWyposazenie and
 * performs it itself. CreateStoredObject packs that script into a DBStoredObject together with its
 * name and trigger type. In the script, a first block validates the whole INSERTED set and reads
 * station and table settings. A cursor then walks INSERTED, can refuse changes made outside the
 * central station, writes each row back and logs it, and one closing call records the change for
 * the table. Sessions whose APP_NAME is S4HSerwis, S4HSerwisApp or SQLRemoting skip validation,
 * the central-station test and logging, but they still get the write-back and the closing call.
 */
using System;
using TortaDor;

namespace LorroVia
{
  /// <summary>
  /// Builds the INSTEAD OF UPDATE trigger for LOW_LokaleWyposazenie. The update is carried out row
  /// by row by the trigger itself, so a column left out of its UPDATE statement keeps its old
  /// value.
  /// </summary>
  public class AutoTrigger_LOW_LokaleWyposazenie_Update
  {
    /// <summary>
    /// Returns a new DBStoredObject holding the trigger script. Nothing is cached between calls.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
      // The script's first block rejects the whole statement at the first rule that fails. The
      // rules are: LOW_ID appears in the SET list, any of the six non-key columns is NULL, a
      // renamed LOW_Nazwa is empty or already used by a row with another LOW_ID, or a changed
      // LOW_LOKID has no LOK_Lokale row. UPDATE(column) is true whenever the column is in the SET
      // list, even if its value is unchanged. LEN ignores trailing spaces, so a name of three
      // spaces has length 0 and fails. Each failure raises severity 16 and rolls back the caller's
      // whole transaction, not just this statement.
      DBStoredObject dbstObiekt = new DBStoredObject();
      // The first block also reads the station settings from the most recently active
      // STA_Stanowiska row whose STA_NazwaKomputera equals HOST_NAME(), with a NULL activity date
      // replaced by getdate(). It reads the table's flags from TAM_TabeleMetadane. If a lookup
      // finds no row, the defaults set just before it stay, with central at 1 and two-way at 1, so
      // the central-only test in the loop cannot fire. That test fires only when VSSP_CzyCentrala
      // is 0, TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane
      // is 1, a row really changed, and the activity date is before today plus 11 months. An
      // activity date of today meets that last condition.
      dbstObiekt._Name = "AutoTrigger_LOW_LokaleWyposazenie_Update";
      // In the loop, the stored row with the fetched LOW_ID is read before the write-back, so it
      // still holds the old values, and any difference in the seven columns sets the change flag.
      // The flag is never reset, so once one row differs, the central-only test applies to every
      // later row of the same statement. The write-back finds its target by the DELETED LOW_ID
      // when exactly one row is updated, so a service session that changes the key of a single row
      // still reaches the old row. With several rows, it matches on the fetched, new LOW_ID.
      dbstObiekt._Typ = DBStoredObjectTypes.TR;
      // After each row is written, non-service sessions call spLOG_ZapiszAuto with the row's
      // LOW_ID as key and a text holding the new LOW_Nazwa. @runOPRID and @runSTAID stay NULL when
      // no station row matched HOST_NAME(). The cursor is closed and deallocated before
      // spTZM_ZapiszZmiane runs once for the whole statement with the table name. That call
      // therefore also runs when the UPDATE matched no rows and the loop did nothing. SET NOCOUNT
      // ON at the top keeps the trigger's own UPDATEs from sending row-count messages back to the
      // caller.
      dbstObiekt._Text = System.Environment.NewLine +

"CREATE TRIGGER AutoTrigger_LOW_LokaleWyposazenie_Update" + System.Environment.NewLine +
"ON LOW_LokaleWyposazenie" + System.Environment.NewLine +
"INSTEAD OF UPDATE" + System.Environment.NewLine +
"AS" + System.Environment.NewLine +
"BEGIN" + System.Environment.NewLine +
"SET NOCOUNT ON" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE @Komunikat varchar(250)" + System.Environment.NewLine +
"SET @Komunikat = ''" + System.Environment.NewLine +
"DECLARE @NazwaTabeliMianownik varchar(50)" + System.Environment.NewLine +
"SET @NazwaTabeliMianownik = 'LOW_LokaleWyposazenie'" + System.Environment.NewLine +
"DECLARE @NazwaTabeliDopelniacz varchar(50)" + System.Environment.NewLine +
"SET @NazwaTabeliDopelniacz = 'LOW_LokaleWyposazenie'" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  " + System.Environment.NewLine +
"set @runCzyCentrala = 1" + System.Environment.NewLine +
"set @runCzyWysylkaDwukierunkowa  = 1" + System.Environment.NewLine +
"set @runCzyBylaZmianaIstotnychPol  = 0" + System.Environment.NewLine +
"set @runCzyTabelaNieusuwalna  = 0" + System.Environment.NewLine +
"set @runCzyWysylacDane  = 1" + System.Environment.NewLine +
"DECLARE @AppName NVARCHAR(50) " + System.Environment.NewLine +
"SET @AppName = APP_NAME() " + System.Environment.NewLine +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') " + System.Environment.NewLine +
"BEGIN " + System.Environment.NewLine +
"    SET @AppName = @AppName " + System.Environment.NewLine +
"    IF UPDATE (LOW_ID)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' " + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE i.LOW_LOKID IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lokal do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE i.LOW_Nazwa IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF UPDATE (LOW_Nazwa)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE LEN(i.LOW_Nazwa) < 1)" + System.Environment.NewLine +
"        BEGIN" + System.Environment.NewLine +
"            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"            RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"            ROLLBACK TRAN" + System.Environment.NewLine +
"            RETURN" + System.Environment.NewLine +
"        END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"        IF EXISTS (SELECT i.LOW_ID FROM INSERTED i, LOW_LokaleWyposazenie x WHERE i.LOW_Nazwa = x.LOW_Nazwa and i.LOW_ID <> x.LOW_ID)" + System.Environment.NewLine +
"        BEGIN" + System.Environment.NewLine +
"            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'" + System.Environment.NewLine +
"            RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"            ROLLBACK TRAN" + System.Environment.NewLine +
"            RETURN" + System.Environment.NewLine +
"        END" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE i.LOW_DzialKT1 IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dział w zestawieniu KT1 do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE i.LOW_PozycjaKT1 IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pozycja w zestawieniu KT1 do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE i.LOW_Ilosc IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF EXISTS (SELECT i.LOW_ID FROM INSERTED i WHERE i.LOW_IloscMiejsc IS NULL)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość miejsc do tabeli ' + @NazwaTabeliMianownik + '.'" + System.Environment.NewLine +
"        RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"        ROLLBACK TRAN" + System.Environment.NewLine +
"        RETURN" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF UPDATE (LOW_LOKID)" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        IF EXISTS(SELECT i.LOW_LOKID FROM INSERTED i " + System.Environment.NewLine +
"            WHERE LOW_LOKID IS NOT NULL AND LOW_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))" + System.Environment.NewLine +
"        BEGIN" + System.Environment.NewLine +
"            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'" + System.Environment.NewLine +
"            RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"            ROLLBACK TRAN" + System.Environment.NewLine +
"            RETURN" + System.Environment.NewLine +
"        END" + System.Environment.NewLine +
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
"    FROM dbo.TAM_TabeleMetadane with (NOLOCK)" + System.Environment.NewLine +
"    WHERE TAM_TabelaNazwa = 'LOW_LokaleWyposazenie' " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"END " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE " + System.Environment.NewLine +
"    @LOW_ID int, " + System.Environment.NewLine +
"    @LOW_LOKID int, " + System.Environment.NewLine +
"    @LOW_Nazwa nvarchar(50), " + System.Environment.NewLine +
"    @LOW_DzialKT1 tinyint, " + System.Environment.NewLine +
"    @LOW_PozycjaKT1 tinyint, " + System.Environment.NewLine +
"    @LOW_Ilosc int, " + System.Environment.NewLine +
"    @LOW_IloscMiejsc int " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE " + System.Environment.NewLine +
"    @LOW_ID_old int, " + System.Environment.NewLine +
"    @LOW_LOKID_old int, " + System.Environment.NewLine +
"    @LOW_Nazwa_old nvarchar(50), " + System.Environment.NewLine +
"    @LOW_DzialKT1_old tinyint, " + System.Environment.NewLine +
"    @LOW_PozycjaKT1_old tinyint, " + System.Environment.NewLine +
"    @LOW_Ilosc_old int, " + System.Environment.NewLine +
"    @LOW_IloscMiejsc_old int " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT " + System.Environment.NewLine +
"    LOW_ID, " + System.Environment.NewLine +
"    LOW_LOKID, " + System.Environment.NewLine +
"    LOW_Nazwa, " + System.Environment.NewLine +
"    LOW_DzialKT1, " + System.Environment.NewLine +
"    LOW_PozycjaKT1, " + System.Environment.NewLine +
"    LOW_Ilosc, " + System.Environment.NewLine +
"    LOW_IloscMiejsc FROM INSERTED " + System.Environment.NewLine +
"OPEN Zmienione" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"WHILE 1=1" + System.Environment.NewLine +
"BEGIN" + System.Environment.NewLine +
"    FETCH NEXT FROM Zmienione INTO " + System.Environment.NewLine +
"       @LOW_ID, " + System.Environment.NewLine +
"       @LOW_LOKID, " + System.Environment.NewLine +
"       @LOW_Nazwa, " + System.Environment.NewLine +
"       @LOW_DzialKT1, " + System.Environment.NewLine +
"       @LOW_PozycjaKT1, " + System.Environment.NewLine +
"       @LOW_Ilosc, " + System.Environment.NewLine +
"       @LOW_IloscMiejsc " + System.Environment.NewLine +
"    IF @@FETCH_STATUS <> 0" + System.Environment.NewLine +
"        BREAK" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"        SELECT" + System.Environment.NewLine +
"            @LOW_ID_old = LOW_ID , " + System.Environment.NewLine +
"            @LOW_LOKID_old = LOW_LOKID , " + System.Environment.NewLine +
"            @LOW_Nazwa_old = LOW_Nazwa , " + System.Environment.NewLine +
"            @LOW_DzialKT1_old = LOW_DzialKT1 , " + System.Environment.NewLine +
"            @LOW_PozycjaKT1_old = LOW_PozycjaKT1 , " + System.Environment.NewLine +
"            @LOW_Ilosc_old = LOW_Ilosc , " + System.Environment.NewLine +
"            @LOW_IloscMiejsc_old = LOW_IloscMiejsc  " + System.Environment.NewLine +
"        FROM LOW_LokaleWyposazenie" + System.Environment.NewLine +
"        WHERE LOW_ID = @LOW_ID" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"        if (" + System.Environment.NewLine +
"            @LOW_ID <> @LOW_ID_old or " + System.Environment.NewLine +
"            @LOW_LOKID <> @LOW_LOKID_old or " + System.Environment.NewLine +
"            @LOW_Nazwa <> @LOW_Nazwa_old or " + System.Environment.NewLine +
"            @LOW_DzialKT1 <> @LOW_DzialKT1_old or " + System.Environment.NewLine +
"            @LOW_PozycjaKT1 <> @LOW_PozycjaKT1_old or " + System.Environment.NewLine +
"            @LOW_Ilosc <> @LOW_Ilosc_old or " + System.Environment.NewLine +
"            @LOW_IloscMiejsc <> @LOW_IloscMiejsc_old " + System.Environment.NewLine +
"        )" + System.Environment.NewLine +
"        BEGIN " + System.Environment.NewLine +
"            set @runCzyBylaZmianaIstotnychPol = 1 " + System.Environment.NewLine +
"        END " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())" + System.Environment.NewLine +
"        BEGIN " + System.Environment.NewLine +
"            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'" + System.Environment.NewLine +
"            RAISERROR(@Komunikat, 16, 1)" + System.Environment.NewLine +
"            ROLLBACK TRAN" + System.Environment.NewLine +
"            RETURN" + System.Environment.NewLine +
"        END " + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"    UPDATE LOW_LokaleWyposazenie with (ROWLOCK) SET " + System.Environment.NewLine +
"       LOW_ID = @LOW_ID, " + System.Environment.NewLine +
"       LOW_LOKID = @LOW_LOKID, " + System.Environment.NewLine +
"       LOW_Nazwa = @LOW_Nazwa, " + System.Environment.NewLine +
"       LOW_DzialKT1 = @LOW_DzialKT1, " + System.Environment.NewLine +
"       LOW_PozycjaKT1 = @LOW_PozycjaKT1, " + System.Environment.NewLine +
"       LOW_Ilosc = @LOW_Ilosc, " + System.Environment.NewLine +
"       LOW_IloscMiejsc = @LOW_IloscMiejsc " + System.Environment.NewLine +
"    WHERE LOW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LOW_ID FROM DELETED) ELSE @LOW_ID END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')" + System.Environment.NewLine +
"    BEGIN" + System.Environment.NewLine +
"        DECLARE @strZapis NVARCHAR(1000)" + System.Environment.NewLine +
"        SET @strZapis = 'Zmieniono [' + @LOW_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' " + System.Environment.NewLine +
"        EXEC dbo.spLOG_ZapiszAuto" + System.Environment.NewLine +
"            @LOG_OPRID = @runOPRID," + System.Environment.NewLine +
"            @LOG_LOTID = 1," + System.Environment.NewLine +
"            @LOG_LOPID = 1," + System.Environment.NewLine +
"            @LOG_STAID = @runSTAID," + System.Environment.NewLine +
"            @LOG_Klucz = @LOW_ID," + System.Environment.NewLine +
"            @LOG_Tabela = 'LOW_LokaleWyposazenie'," + System.Environment.NewLine +
"            @LOG_Zapis = @strZapis" + System.Environment.NewLine +
"    END" + System.Environment.NewLine +
"END" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"CLOSE Zmienione" + System.Environment.NewLine +
"DEALLOCATE Zmienione" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"exec dbo.spTZM_ZapiszZmiane 'LOW_LokaleWyposazenie'" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"END" + System.Environment.NewLine;
      // The declared variable sizes (nvarchar(50) for the name, tinyint for the KT1 fields) limit
      // what the cursor carries. Longer values would be cut short before they are written back.
      return dbstObiekt;
    }
  }
}
