
/*
 * Builds a DBTable describing ZXC_ZasXZce, a link table whose rows each join one ZAS_Zasoby row to
 * one ZCE_ZasobyCechy row through two non-nullable INT columns backed by foreign keys. It also has
 * a surrogate INT ID and a timestamp column, with a clustered primary key on the ID. The only
 * unique index is on ZXC_ID, so this description does not stop the same resource and feature pair
 * from appearing in more than one row.
 */
namespace GarleVia
{
  public class T_ZXC
  {
    /// <summary>
    /// Each call returns a new DBTable.
    /// </summary>
    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "ZXC_ZasXZce";
      DBColumn columnZXC_ID = new DBColumn();
      columnZXC_ID = new DBColumn();
      columnZXC_ID._name = "ZXC_ID";
      columnZXC_ID._type = DBTypes.INT;
      columnZXC_ID._is_nullable = false;
      columnZXC_ID._column_prefix = DBColumnPrefixes.HIDE;
      columnZXC_ID._friendly_name = "<H>";
      table.AddColumn(columnZXC_ID);
      // This column is non-nullable and is the parent column of the first foreign key, so every
      // row must carry an existing ZAS_ID.
      DBColumn columnZXC_ZASID = new DBColumn();
      columnZXC_ZASID = new DBColumn();
      columnZXC_ZASID._name = "ZXC_ZASID";
      columnZXC_ZASID._type = DBTypes.INT;
      columnZXC_ZASID._is_nullable = false;
      columnZXC_ZASID._friendly_name = "Zasób";
      table.AddColumn(columnZXC_ZASID);
      // Like ZXC_ZASID, this column is required and is tied by the second foreign key, here to
      // ZCE_ZasobyCechy.ZCE_ID.
      DBColumn columnZXC_ZCEID = new DBColumn();
      columnZXC_ZCEID = new DBColumn();
      columnZXC_ZCEID._name = "ZXC_ZCEID";
      columnZXC_ZCEID._type = DBTypes.INT;
      columnZXC_ZCEID._is_nullable = false;
      columnZXC_ZCEID._friendly_name = "Cecha zasobu";
      table.AddColumn(columnZXC_ZCEID);
      DBColumn columnZXC_Timestamp = new DBColumn();
      columnZXC_Timestamp = new DBColumn();
      columnZXC_Timestamp._name = "ZXC_Timestamp";
      columnZXC_Timestamp._type = DBTypes.TIMESTAMP;
      columnZXC_Timestamp._is_nullable = false;
      table.AddColumn(columnZXC_Timestamp);
      DBIndex indexPK_ZXC_ZasXZce = new DBIndex();
      indexPK_ZXC_ZasXZce = new DBIndex();
      indexPK_ZXC_ZasXZce._name = "PK_ZXC_ZasXZce";
      indexPK_ZXC_ZasXZce._is_unique = true;
      indexPK_ZXC_ZasXZce._is_primary_key = true;
      indexPK_ZXC_ZasXZce._is_clustered = true;
      indexPK_ZXC_ZasXZce._is_constraint = true;
      // The primary key covers only the surrogate ZXC_ID and not the pair of linked IDs.
      indexPK_ZXC_ZasXZce.AddField(1, "ZXC_ID", false, false);
      table.AddIndex(indexPK_ZXC_ZasXZce);
      DBCheckConstraint checkPK_ZXC_ZasXZce = new DBCheckConstraint();
      DBForeignKey foreignFK_ZXC_ZasXZce_ZAS_Zasoby = new DBForeignKey();
      foreignFK_ZXC_ZasXZce_ZAS_Zasoby = new DBForeignKey();
      // A foreign key is matched by name strings alone: _parent_column must equal a column
      // declared above (here "ZXC_ZASID"), and the referenced table and column must exist where
      // the schema is applied. A misspelled name is not caught here.
      foreignFK_ZXC_ZasXZce_ZAS_Zasoby._name = "FK_ZXC_ZasXZce_ZAS_Zasoby";
      foreignFK_ZXC_ZasXZce_ZAS_Zasoby._parent_column = "ZXC_ZASID";
      foreignFK_ZXC_ZasXZce_ZAS_Zasoby._referenced_object = "ZAS_Zasoby";
      foreignFK_ZXC_ZasXZce_ZAS_Zasoby._referenced_column = "ZAS_ID";
      table.AddForeignKey(foreignFK_ZXC_ZasXZce_ZAS_Zasoby);
      DBForeignKey foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy = new DBForeignKey();
      foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy = new DBForeignKey();
      foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy._name = "FK_ZXC_ZasXZce_ZCE_ZasobyCechy";
      foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy._parent_column = "ZXC_ZCEID";
      foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy._referenced_object = "ZCE_ZasobyCechy";
      foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy._referenced_column = "ZCE_ID";
      table.AddForeignKey(foreignFK_ZXC_ZasXZce_ZCE_ZasobyCechy);
      // The table returns with four columns, one index and two foreign keys.
      return table;
    }

  }
}
