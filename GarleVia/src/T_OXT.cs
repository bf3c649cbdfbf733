/*
 * Builds a DBTable for OXT_OprXOpt. Its two required columns each carry a foreign key, one to
 * OPR_Operatorzy and one to OPT_OperatorzyTypy, so every row pairs one row from each. Along with
 * storage types, the columns carry display metadata: friendly names, descriptions and a column
 * prefix.
 */
namespace GarleVia
{
  public class T_OXT
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "OXT_OprXOpt";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "OXT_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      // OXT_ID is the one column given the HIDE prefix; the remaining columns get readable
      // friendly names and descriptions instead.
      column._column_prefix = DBColumnPrefixes.HIDE;
      column._friendly_name = "<H>";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OXT_OPRID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      column._friendly_name = "Operator";
      column._description = "Operator powiązany z typem zadania";
      table.AddColumn(column);

      column = new DBColumn();
      // OXT_OPTID is TINYINT, so OPT_ID must also be TINYINT for the foreign key to be valid, and
      // at most 256 distinct type values can be referenced.
      column._name = "OXT_OPTID";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      column._friendly_name = "Typ zadania";
      column._description = "Typ zadania do powiązania z operatorem";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OXT_Timestamp";
      // Unlike the other columns, OXT_Timestamp does not set _is_nullable, so it keeps the
      // DBColumn default.
      column._type = DBTypes.TIMESTAMP;
      table.AddColumn(column);

      var index = new DBIndex();
      index = new DBIndex();
      index._name = "IX_OXT_OPRID";
      index.AddField(1, "OXT_OPRID", false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "PK_OXT_OprXOpt";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "OXT_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_OXT_OprXOpt_OPR_Operatorzy";
      foreignKey._parent_column = "OXT_OPRID";
      foreignKey._referenced_object = "OPR_Operatorzy";
      foreignKey._referenced_column = "OPR_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_OXT_OprXOpt_OPT_OperatorzyTypy";
      foreignKey._parent_column = "OXT_OPTID";
      foreignKey._referenced_object = "OPT_OperatorzyTypy";
      foreignKey._referenced_column = "OPT_ID";
      table.AddForeignKey(foreignKey);

      return table;
    }
  }
}
