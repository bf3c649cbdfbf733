/*
 * Builds the DBTable for LOT_LogTypy. It is a two-column lookup of a TINYINT id and a required
 * name, with a clustered primary key on LOT_ID and no check constraints or foreign keys.
 */
namespace GarleVia
{
  public class T_LOT
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "LOT_LogTypy";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      c1._name = "LOT_ID";
      // LOT_ID has no default, so each row's id is supplied at insert time. As a TINYINT it is
      // bounded to 0 through 255.
      c1._type = DBTypes.TINYINT;
      c1._is_nullable = false;
      c1._friendly_name = "Identyfikator typu wpisu do logu";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "LOT_TypLogu";
      c1._type = DBTypes.NVARCHAR_50_;
      // LOT_TypLogu is required, but no index here makes it unique, so two ids may carry the same
      // name.
      c1._is_nullable = false;
      c1._friendly_name = "Typ wpisu do logu - nazwa";
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      i1._name = "PK_LOT_LogTypy";
      i1._is_unique = true;
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      i1.AddField(1, "LOT_ID", false, false);
      table.AddIndex(i1);
      //---------------------------------------------//
      DBCheckConstraint ck1 = new DBCheckConstraint();
      //---------------------------------------------//
      DBForeignKey fk1 = new DBForeignKey();
      //---------------------------------------------//
      return table;
      //---------------------------------------------//
    }
  }
}
