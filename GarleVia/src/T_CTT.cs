/*
 * Assembles the DBTable definition for CTT_CentraleTelefoniczneTypy with four non-nullable columns
 * and a clustered primary key on CTT_ID, then returns it.
 */
namespace GarleVia
{
  public class T_CTT
  {
    public static DBTable CreateTable()
    {
      DBTable tab = new DBTable();
      tab ._Name = "CTT_CentraleTelefoniczneTypy";

      DBColumn col;

      col = new DBColumn();
      col._name = "CTT_ID";
      // TINYINT limits identifiers to 0–255, so at most 256 rows can exist under this key.
      col._type = DBTypes.TINYINT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "ID";
      col._description = "Identyfikator typu centrali";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CTT_Skrot";
      // NCHAR(10) is fixed-length, so shorter symbols are padded with spaces to ten characters
      // when stored.
      col._type = DBTypes.NCHAR_10_;
      col._is_nullable = false;
      col._friendly_name = "Symbol";
      col._description = "Symbol typu centrali";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CTT_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      col._friendly_name = "Nazwa";
      col._description = "Nazwa typu centrali";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CTT_CzyTCP";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._friendly_name = "Centrala TCP";
      col._description = "Czy ten rodzaj centrali podłączony jest przez port TCP";
      tab.AddColumn(col);

      DBIndex idx;

      // The primary key is the only index; CTT_Skrot and CTT_Nazwa carry no uniqueness rule, so
      // duplicate symbols or names are allowed.
      idx = new DBIndex();
      idx._name = "PK_CTT_CentraleTelefoniczneTypy";
      idx._is_unique = true;
      idx._is_primary_key = true;
      idx._is_clustered = true;
      idx._is_constraint = true;
      idx.AddField(1, "CTT_ID", false, false);
      tab.AddIndex(idx);


      return tab;
    }
  }
}
