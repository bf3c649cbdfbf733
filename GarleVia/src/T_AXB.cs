/*
 * Builds the description of table AXB_ArtXBra and returns it to the caller. The table has an
 * integer key, two required integer reference columns and a TIMESTAMP column. Columns, then
 * indexes, then foreign keys are attached to one DBTable instance, and the method itself sends
 * nothing to a database.
 */
using TortaDor;

namespace GarleVia
{
 public class T_AXB
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "AXB_ArtXBra";
    DBColumn column;
    column = new DBColumn();
    column._name = "AXB_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXB_ARTID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXB_BRAID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXB_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    // This unique index lets each (AXB_ARTID, AXB_BRAID) pair be stored only once. For example,
    // ARTID 7 with BRAID 3 may appear once, while 7 with 4 is a separate, allowed row.
    index._name = "IX_AXBARTIDBRAID";
    index._is_unique = true;
    index.AddField(1, "AXB_ARTID", false, false);
    index.AddField(2, "AXB_BRAID", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    index._name = "PK_AXB_ArtXBra";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "AXB_ID", false, false);
    table.AddIndex(index);
    DBForeignKey fk;
    fk = new DBForeignKey();
    // Each foreign key names a column of this table and the column it must match. AXB_BRAID must
    // equal an existing BRA_ID, and AXB_ARTID below must equal an existing ART_ID.
    fk._name = "FK_AXB_ArtXBra_BRA_Bramki";
    fk._parent_column = "AXB_BRAID";
    fk._referenced_object = "BRA_Bramki";
    fk._referenced_column = "BRA_ID";
    table.AddForeignKey(fk);
    
    fk = new DBForeignKey();
    fk._name = "FK_CD_AXB_ArtXBra_ART_Artykuly";
    fk._parent_column = "AXB_ARTID";
    fk._referenced_object = "ART_Artykuly";
    fk._referenced_column = "ART_ID";
    table.AddForeignKey(fk);

    
    return table;
   }
 }
}
