/*
 * Builds and returns a DBTable describing the RXA_RenXArc table. It has five non-nullable columns,
 * a secondary index on RXA_RENID and a clustered primary key on RXA_ID. Two foreign keys tie
 * RXA_ARCID to ARC_ArtykulyCechy and RXA_RENID to REN_RecepturyNaglowki. Each call to CreateTable
 * builds a new DBTable, so callers get independent objects.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_RXA  
  {

    #region RXA_RenXArc

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "RXA_RenXArc";

      // Each column object is filled field by field and then passed to AddColumn. Reassigning col
      // afterwards leaves the object already passed untouched, so one variable serves for every
      // column.
      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "RXA_ID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXA_RENID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      table.AddColumn(col);
      // The foreign key to ARC_ID further down requires this column's type to match the referenced
      // column in SQL Server. Change this SMALLINT only together with ARC_ID.
      col = new DBColumn();
      col._name = "RXA_ARCID";
      col._type = DBTypes.SMALLINT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXA_Wartosc";
      col._type = DBTypes.DECIMAL_19_6_;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXA_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      // This index is not unique, so many rows may share one RXA_RENID. That column is also the
      // foreign-key column to REN_RecepturyNaglowki.
      index = new DBIndex();
      index._name = "IX_RXA_RENID";
      index.AddField(1, "RXA_RENID", false, false);
      table.AddIndex(index);

      // The four flags together make RXA_ID the clustered primary-key constraint, so RXA_ID values
      // must be unique.
      index = new DBIndex();
      index._name = "PK_RXA_RenXArc";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "RXA_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RXA_RenXArc_ARC_ArtykulyCechy";
      foreignKey._parent_column = "RXA_ARCID";
      foreignKey._referenced_object = "ARC_ArtykulyCechy";
      foreignKey._referenced_column = "ARC_ID";
      table.AddForeignKey(foreignKey);
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RXA_RenXArc_REN_RecepturyNaglowki";
      foreignKey._parent_column = "RXA_RENID";
      foreignKey._referenced_object = "REN_RecepturyNaglowki";
      foreignKey._referenced_column = "REN_ID";
      table.AddForeignKey(foreignKey);
      return table;
    }

    #endregion RXA_RenXArc
  }
}
