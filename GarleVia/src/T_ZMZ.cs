
/*
 * Builds and returns an in-memory DBTable describing ZMZ_ZmianyZalogi, with three non-nullable
 * columns (ID, Nazwa, Timestamp) and one index that is the table's clustered primary key on
 * ZMZ_ID. Nothing here touches a database; the caller receives the finished description.
 */
namespace GarleVia
{
  public class T_ZMZ
  {
    /// <summary>
    /// Each call builds a new DBTable, so callers never share or change one another's table
    /// description.
    /// </summary>
    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "ZMZ_ZmianyZalogi";
      DBColumn columnZMZ_ID = new DBColumn();
      columnZMZ_ID = new DBColumn();
      columnZMZ_ID._name = "ZMZ_ID";
      columnZMZ_ID._type = DBTypes.TINYINT;
      columnZMZ_ID._is_nullable = false;
      columnZMZ_ID._column_prefix = DBColumnPrefixes.HIDE;
      columnZMZ_ID._friendly_name = " ID";
      table.AddColumn(columnZMZ_ID);
      DBColumn columnZMZ_Nazwa = new DBColumn();
      columnZMZ_Nazwa = new DBColumn();
      columnZMZ_Nazwa._name = "ZMZ_Nazwa";
      columnZMZ_Nazwa._type = DBTypes.NVARCHAR_50_;
      columnZMZ_Nazwa._is_nullable = false;
      columnZMZ_Nazwa._friendly_name = "Nazwa";
      table.AddColumn(columnZMZ_Nazwa);
      DBColumn columnZMZ_Timestamp = new DBColumn();
      columnZMZ_Timestamp = new DBColumn();
      columnZMZ_Timestamp._name = "ZMZ_Timestamp";
      columnZMZ_Timestamp._type = DBTypes.TIMESTAMP;
      columnZMZ_Timestamp._is_nullable = false;
      table.AddColumn(columnZMZ_Timestamp);
      // One index is flagged as unique, primary key, clustered and constraint together, so the key
      // on ZMZ_ID is described as a single clustered primary-key constraint.
      DBIndex indexPK_ZMZ_ZmianyZalogi = new DBIndex();
      indexPK_ZMZ_ZmianyZalogi = new DBIndex();
      indexPK_ZMZ_ZmianyZalogi._name = "PK_ZMZ_ZmianyZalogi";
      indexPK_ZMZ_ZmianyZalogi._is_unique = true;
      indexPK_ZMZ_ZmianyZalogi._is_primary_key = true;
      indexPK_ZMZ_ZmianyZalogi._is_clustered = true;
      indexPK_ZMZ_ZmianyZalogi._is_constraint = true;
      // The index holds only ZMZ_ID, so uniqueness and row clustering both rest on that one
      // column.
      indexPK_ZMZ_ZmianyZalogi.AddField(1, "ZMZ_ID", false, false);
      table.AddIndex(indexPK_ZMZ_ZmianyZalogi);
      DBCheckConstraint checkPK_ZMZ_ZmianyZalogi = new DBCheckConstraint();
      DBForeignKey foreignZMZ_ZmianyZalogi = new DBForeignKey();
      // The table returns with its columns in the order they were added (ID, Nazwa, Timestamp),
      // one index and no foreign keys.
      return table;
    }

  }
}
