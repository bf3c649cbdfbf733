/*
 * Builds and returns the description of table DIR_DlugoscInterwaluRezerwacji. It has four required
 * columns: an integer key, a fixed-length code, a name and the integer DIR_IloscMinut. It declares
 * no foreign keys, check constraints or TIMESTAMP column.
 */
using TortaDor;

namespace GarleVia
{
 public class T_DIR
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "DIR_DlugoscInterwaluRezerwacji";
    DBColumn column;
    column = new DBColumn();
    column._name = "DIR_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "DIR_Skrot";
    column._type = DBTypes.NCHAR_10_;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "DIR_Nazwa";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "DIR_IloscMinut";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    // This plain index covers the same single key column as the primary key below. It sets no
    // uniqueness, clustering or constraint flags.
    index = new DBIndex();
    index._name = "IX_DIR_DlugoscInterwaluRezerwacji";
    index.AddField(1, "DIR_ID", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    index._name = "PK_DIR_DlugoscInterwaluRezerwacji";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "DIR_ID", false, false);
    table.AddIndex(index);
    return table;
   }
 }
}
