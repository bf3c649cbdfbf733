/*
 * Builds and returns the description of table ZCE_ZasobyCechy: a hidden integer key, a required
 * name and a TIMESTAMP column. ZCE_ID is the clustered primary key, and the table has no foreign
 * keys or check constraints.
 */
using TortaDor;

namespace GarleVia
{
 public class T_ZCE
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "ZCE_ZasobyCechy";
    DBColumn column;
    column = new DBColumn();
    column._name = "ZCE_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    // Only the key gets the HIDE prefix; ZCE_Nazwa is given just a friendly name.
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = "ZCE_ID";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZCE_Nazwa";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    column._friendly_name = "Nazwa";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZCE_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    column._friendly_name = "Nazwa cechy zasobu";
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    index._name = "PK_ZCE_ZasobyCechy";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "ZCE_ID", false, false);
    table.AddIndex(index);

    
    return table;
   }
 }
}
