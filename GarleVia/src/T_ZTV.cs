/*
 * Builds and returns the description of table ZTV_ZasobyTelewizory. It has a hidden integer key,
 * required name and identifier text, two integer reference columns and a hidden TIMESTAMP column.
 * ZTV_ZASID and ZTV_PODID are tied by foreign keys to ZAS_Zasoby and POD_PomieszczeniaDodatkowe.
 * Unlike the other columns, these two leave _is_nullable unset.
 */
using TortaDor;

namespace GarleVia
{
 public class T_ZTV
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "ZTV_ZasobyTelewizory";
    DBColumn column;
    column = new DBColumn();
    column._name = "ZTV_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = " ID rekordu";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZTV_Nazwa";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    column._friendly_name = "Nazwa";
    table.AddColumn(column);
    column = new DBColumn();
    // ZTV_Identyfikator is required, but no unique index covers it, so two rows may carry the same
    // value.
    column._name = "ZTV_Identyfikator";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    column._friendly_name = "Identyfkator";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZTV_ZASID";
    column._type = DBTypes.INT;
    column._friendly_name = "Zasób przypisany";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZTV_PODID";
    column._type = DBTypes.INT;
    column._friendly_name = "Pomieszczenie dodatkowe";
    table.AddColumn(column);
    
    column = new DBColumn();
    column._name = "ZTV_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    // In this table both the key and the TIMESTAMP use the HIDE prefix.
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = " Timestamp";
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    index._name = "PK_ZTV_ZasobyTelewizory";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "ZTV_ID", false, false);
    table.AddIndex(index);
    DBForeignKey fk;
    fk = new DBForeignKey();
    // Whenever a reference column holds a value, that value must match an existing key in its
    // target table, POD_ID or ZAS_ID.
    fk._name = "FK_ZTV_ZasobyTelewizory_POD_PomieszczeniaDodatkowe";
    fk._parent_column = "ZTV_PODID";
    fk._referenced_object = "POD_PomieszczeniaDodatkowe";
    fk._referenced_column = "POD_ID";
    table.AddForeignKey(fk);
    fk = new DBForeignKey();
    fk._name = "FK_ZTV_ZasobyTelewizory_ZAS_Zasoby";
    fk._parent_column = "ZTV_ZASID";
    fk._referenced_object = "ZAS_Zasoby";
    fk._referenced_column = "ZAS_ID";
    table.AddForeignKey(fk);
    return table;
   }
 }
}
