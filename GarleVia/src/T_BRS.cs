/*
 * Builds an in-memory DBTable description of the BRS_BramkiStrefy table and returns it to the
 * caller; nothing here touches a database. Columns are added first, then a unique index on the
 * name and the clustered primary key on BRS_ID.
 */
namespace GarleVia
{
  public class T_BRS
  {
    public static DBTable CreateTable()
    {
      DBTable tab = new DBTable();
      tab ._Name = "BRS_BramkiStrefy";

      DBColumn col;

      col = new DBColumn();
      col._name = "BRS_ID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "<H>";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "BRS_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      col._friendly_name = "Nazwa strefy bramek";
      col._description = "Nazwa strfy bramek";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "BRS_CzyWpuszcza";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      // The default is stored as a SQL expression string, so rows inserted without this column get
      // 1.
      col._default_value = "((1))";
      col._friendly_name = "Czy strefa początkowa ? ";
      col._description = " Informacja czy strefa może wpuszczać klientów nie będących w żadnej strefie";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "BRS_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      tab.AddColumn(col);

      DBIndex idx;

      // Being unique, this index rejects a second zone row whose BRS_Nazwa matches an existing
      // one.
      idx = new DBIndex();
      idx._name = "BRS_UnikalnaNazwa";
      idx._is_unique = true;
      idx.AddField(1, "BRS_Nazwa", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "PK_BRS_BramkiStrefy";
      idx._is_unique = true;
      idx._is_primary_key = true;
      idx._is_clustered = true;
      idx._is_constraint = true;
      idx.AddField(1, "BRS_ID", false, false);
      tab.AddIndex(idx);


      return tab;
    }
  }
}
