/*
 * Builds and returns the description of link table ZXZ_ZdiXZgz. Each row joins one
 * ZGZ_ZywienieGrupyZywieniowe row to one ZDI_ZywienieDiety row through two required reference
 * columns. Each reference column has its own plain index and its own foreign key.
 */
using TortaDor;

namespace GarleVia
{
 public class T_ZXZ
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "ZXZ_ZdiXZgz";
    DBColumn column;
    column = new DBColumn();
    column._name = "ZXZ_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = "<H>";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZXZ_ZGZID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    column._friendly_name = "Grupa żywionych";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZXZ_ZDIID";
    // This column is a SMALLINT to match ZGZ_ZDIID, which references the same ZDI_ID. ZXZ_ZGZID
    // stays INT like ZGZ_ID.
    column._type = DBTypes.SMALLINT;
    column._is_nullable = false;
    column._friendly_name = "Dieta";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZXZ_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    // There is one plain index per reference column, and no unique index spans the pair. The same
    // ZGZID and ZDIID may therefore be linked by more than one row, each with its own ZXZ_ID.
    index._name = "IX_ZXZ_ZDIID";
    index.AddField(1, "ZXZ_ZDIID", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    index._name = "IX_ZXZ_ZGZID";
    index.AddField(1, "ZXZ_ZGZID", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    index._name = "PK_ZXZ_ZdiXZgz";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "ZXZ_ID", false, false);
    table.AddIndex(index);
    DBForeignKey fk;
    fk = new DBForeignKey();
    fk._name = "FK_CD_ZXZ_ZdiXZgz_ZDI_ZywienieDiety";
    fk._parent_column = "ZXZ_ZDIID";
    fk._referenced_object = "ZDI_ZywienieDiety";
    fk._referenced_column = "ZDI_ID";
    table.AddForeignKey(fk);
    fk = new DBForeignKey();
    fk._name = "FK_CD_ZXZ_ZdiXZgz_ZGZ_ZywienieGrupyZywieniowe";
    fk._parent_column = "ZXZ_ZGZID";
    fk._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
    fk._referenced_column = "ZGZ_ID";
    table.AddForeignKey(fk);
    return table;
   }
 }
}
