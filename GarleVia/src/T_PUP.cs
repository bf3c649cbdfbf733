/*
 * Builds a DBTable for PUP_PulpityPowiazania: sixteen columns, a clustered primary key on PUP_ID,
 * an index on PUP_PUSID and three foreign keys. Each row must reference a PUS_PulpitySterowania
 * row. Its references to OPG_OperatorzyGrupy and STA_Stanowiska leave nullability to the DBColumn
 * default. The rest of the row is eight bit flags, a SMALLINT starting value and a pair of dates.
 */
namespace GarleVia
{
  public class T_PUP
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "PUP_PulpityPowiazania";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "PUP_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_PUSID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      // PUP_OPGID and PUP_STAID leave _is_nullable at its default. If that allows NULL, a row can
      // leave either reference empty, and the matching foreign key is then not checked for it.
      column = new DBColumn();
      column._name = "PUP_OPGID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_STAID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      // Eight BIT flags follow, each NOT NULL with default ((1)), so a row inserted without them
      // has all eight set to 1.
      column = new DBColumn();
      column._name = "PUP_CzyPn";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzyWt";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzySr";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzyCz";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzyPt";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzySo";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzyNi";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_CzySw";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      column._default_value = "((1))";
      table.AddColumn(column);

      // PUP_OdGodz is SMALLINT with default ((0)), so it holds -32768 to 32767, and an insert that
      // omits it stores 0.
      column = new DBColumn();
      column._name = "PUP_OdGodz";
      column._type = DBTypes.SMALLINT;
      column._is_nullable = false;
      column._default_value = "((0))";
      table.AddColumn(column);

      // PUP_OdDnia and PUP_DoDnia are SMALLDATETIME without explicit nullability. The table
      // declares no check constraint relating the two, so nothing here forces PUP_OdDnia to come
      // before PUP_DoDnia.
      column = new DBColumn();
      column._name = "PUP_OdDnia";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_DoDnia";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PUP_Timestamp";
      column._type = DBTypes.TIMESTAMP;
      column._is_nullable = false;
      table.AddColumn(column);

      var index = new DBIndex();
      index = new DBIndex();
      // The only secondary index is on PUP_PUSID, the one required foreign-key column; the OPG and
      // STA foreign-key columns get no index here.
      index._name = "IX_PUP_PUSID";
      index.AddField(1, "PUP_PUSID", false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "PK_PUP_PulpityPowiazania";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "PUP_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_PUP_PulpityPowiazania_OPG_OperatorzyGrupy";
      foreignKey._parent_column = "PUP_OPGID";
      foreignKey._referenced_object = "OPG_OperatorzyGrupy";
      foreignKey._referenced_column = "OPG_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_PUP_PulpityPowiazania_PUS_PulpitySterowania";
      foreignKey._parent_column = "PUP_PUSID";
      foreignKey._referenced_object = "PUS_PulpitySterowania";
      foreignKey._referenced_column = "PUS_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_PUP_PulpityPowiazania_STA_Stanowiska";
      foreignKey._parent_column = "PUP_STAID";
      foreignKey._referenced_object = "STA_Stanowiska";
      foreignKey._referenced_column = "STA_ID";
      table.AddForeignKey(foreignKey);

      return table;
    }
  }
}
