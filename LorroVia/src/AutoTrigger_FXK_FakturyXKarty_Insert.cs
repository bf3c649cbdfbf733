namespace LorroVia
{
  public class AutoTrigger_FXK_FakturyXKarty_Insert
  {
    /// <summary>
    /// Builds an INSTEAD OF INSERT trigger on FXK_FakturyXKarty, so rows are written only by the
    /// statements inside it.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_FXK_FakturyXKarty_Insert";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      // The first INSERT copies every row from Inserted in one pass. The cursor loop then
      // re-inserts each row only if no row with all four matching columns exists. Because the bulk
      // insert has already run, that check finds the copied rows, and the loop adds nothing. The
      // check treats two nulls in a column as equal, so rows with null values are found as well.
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_FXK_FakturyXKarty_Insert \r\n" +
"    ON FXK_FakturyXKarty INSTEAD OF INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"    INSERT INTO FXK_FakturyXKarty with (ROWLOCK) ( \r\n" +
"        FXK_ID, \r\n" +
"        FXK_FAKID,\r\n" +
"        FXK_LOGNumer,\r\n" +
"        FXK_CESID\r\n" +
"        ) SELECT\r\n" +
"        FXK_ID, \r\n" +
"        FXK_FAKID,\r\n" +
"        FXK_LOGNumer,\r\n" +
"        FXK_CESID\r\n" +
"    FROM Inserted \r\n" +
"\r\n" +
"    -- SET NOCOUNT ON added to prevent extra result sets from -- interfering with SELECT statements.\r\n" +
"    SET NOCOUNT ON;\r\n" +
"\r\n" +
"DECLARE @AppName NVARCHAR(50) \r\n" +
"SET @AppName = APP_NAME() \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    SET @AppName = @AppName \r\n" +
"END \r\n" +
"\r\n" +
"DECLARE \r\n" +
"    @FXK_ID bigint, \r\n" +
"    @FXK_FAKID bigint, \r\n" +
"    @FXK_LOGNumer nvarchar(10), \r\n" +
"    @FXK_CESID bigint \r\n" +
"\r\n" +
"DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n" +
"    FXK_ID, \r\n" +
"    FXK_FAKID, \r\n" +
"    FXK_LOGNumer, \r\n" +
"    FXK_CESID FROM INSERTED\r\n" +
"OPEN Zmienione\r\n" +
"\r\n" +
"WHILE 1=1\r\n" +
"BEGIN\r\n" +
"    FETCH NEXT FROM Zmienione INTO \r\n" +
"       @FXK_ID, \r\n" +
"       @FXK_FAKID, \r\n" +
"       @FXK_LOGNumer, \r\n" +
"       @FXK_CESID \r\n" +
"    IF @@FETCH_STATUS <> 0\r\n" +
"        BREAK\r\n" +
"\r\n" +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
"    BEGIN\r\n" +
"        SET @AppName = @AppName\r\n" +
"    END\r\n" +
"    IF NOT EXISTS (SELECT * FROM FXK_FakturyXKarty F WHERE\r\n" +
"        (F.FXK_ID= @FXK_ID OR (F.FXK_ID IS NULL AND @FXK_ID IS NULL)) AND \r\n" +
"        (F.FXK_FAKID= @FXK_FAKID OR (F.FXK_FAKID IS NULL AND @FXK_FAKID IS NULL)) AND \r\n" +
"        (F.FXK_LOGNumer= @FXK_LOGNumer OR (F.FXK_LOGNumer IS NULL AND @FXK_LOGNumer IS NULL)) AND \r\n" +
"        (F.FXK_CESID= @FXK_CESID OR (F.FXK_CESID IS NULL AND @FXK_CESID IS NULL)) )\r\n" +
"    INSERT INTO FXK_FakturyXKarty with (ROWLOCK) ( \r\n" +
"        FXK_ID, \r\n" +
"        FXK_FAKID, \r\n" +
"        FXK_LOGNumer, \r\n" +
"        FXK_CESID \r\n" +
"    ) VALUES ( \r\n" +
"        @FXK_ID, \r\n" +
"        @FXK_FAKID, \r\n" +
"        @FXK_LOGNumer, \r\n" +
"        @FXK_CESID  \r\n" +
"    ) \r\n" +
"END\r\n" +
"\r\n" +
"CLOSE Zmienione\r\n" +
"DEALLOCATE Zmienione\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
