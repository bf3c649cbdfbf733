/*
 * Builds and returns the description of table ZWY_ZasobyWyposazenie: a hidden integer key, a
 * required name and a TIMESTAMP column. The table is keyed by a clustered primary key on ZWY_ID.
 */
using TortaDor;

namespace GarleVia
{
 public class T_ZWY
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "ZWY_ZasobyWyposazenie";
    DBColumn column;
    column = new DBColumn();
    column._name = "ZWY_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    // HIDE marks only the key column. ZWY_Nazwa carries a friendly name, and ZWY_Timestamp has
    // neither a prefix nor a friendly name.
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = "ID";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZWY_Nazwa";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    column._friendly_name = "Nazwa";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZWY_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    index._name = "PK_ZWY_ZasobyWyposazenie";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "ZWY_ID", false, false);
    table.AddIndex(index);

    
    return table;
   }
 }
}
