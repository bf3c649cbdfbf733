/*
 * Builds a DBTable describing OCP_OperatorzyCzasPracy. It holds seven columns, a clustered primary
 * key on OCP_ID, a non-unique index on OCP_OPRID, and foreign keys to OPR_Operatorzy and
 * SPO_StanowiskaPracyOperatorow. The method only assembles the objects; applying them to a
 * database is left to the caller.
 */
namespace GarleVia
{
  public class T_OCP
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "OCP_OperatorzyCzasPracy";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "OCP_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OCP_OPRID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // OCP_SPOID is the only column here without an explicit _is_nullable, so whether its foreign
      // key may be left empty depends on the DBColumn default.
      column._name = "OCP_SPOID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      // SMALLDATETIME stores values to the minute, so seconds in the start and end times are
      // rounded: 08:15:29 becomes 08:15 and 08:15:30 becomes 08:16.
      column._name = "OCP_RozpoczeciePracy";
      column._type = DBTypes.SMALLDATETIME;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OCP_ZakonczeniePracy";
      column._type = DBTypes.SMALLDATETIME;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OCP_CzyWyslane";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OCP_Timestamp";
      column._type = DBTypes.TIMESTAMP;
      column._is_nullable = false;
      table.AddColumn(column);

      // This index on OCP_OPRID backs the OPR foreign key below. SQL Server does not create
      // indexes for foreign keys on its own, so without it, lookups by operator would scan the
      // table.
      var index = new DBIndex();
      index = new DBIndex();
      index._name = "IX_OCP_OPRID";
      index.AddField(1, "OCP_OPRID", false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "PK_OCP_OperatorzyCzasPracy";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "OCP_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_OCP_OperatorzyCzasPracy_OPR_Operatorzy";
      foreignKey._parent_column = "OCP_OPRID";
      foreignKey._referenced_object = "OPR_Operatorzy";
      foreignKey._referenced_column = "OPR_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_OCP_OperatorzyCzasPracy_SPO_StanowiskaPracyOperatorow";
      foreignKey._parent_column = "OCP_SPOID";
      foreignKey._referenced_object = "SPO_StanowiskaPracyOperatorow";
      foreignKey._referenced_column = "SPO_ID";
      table.AddForeignKey(foreignKey);

      return table;
    }
  }
}
