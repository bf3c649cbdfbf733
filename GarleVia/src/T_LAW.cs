/*
 * Builds the DBTable for LAW_LicznikiAlkoholiWielkosciPorcji. It is a two-column lookup: a hidden
 * TINYINT LAW_ID and a required name. The only index is a clustered primary key on LAW_ID, and no
 * check constraints or foreign keys are added.
 */
namespace GarleVia
{
  public class T_LAW
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "LAW_LicznikiAlkoholiWielkosciPorcji";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      c1._name = "LAW_ID";
      // LAW_ID is a TINYINT with no default, so inserts supply it and at most 256 distinct values
      // from 0 to 255 fit. It carries the HIDE prefix.
      c1._type = DBTypes.TINYINT;
      c1._is_nullable = false;
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Indeks";
      c1._description = "Numer wielkości porcji";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "LAW_Nazwa";
      // LAW_Nazwa is non-nullable with no default, so every row needs a name. Nothing here makes
      // it unique, so two rows may share a name.
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      c1._friendly_name = "Wielkość porcji";
      c1._description = "Nazwa wielkości porcji";
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      i1._name = "PK_LAW_LicznikiAlkoholiWielkosciPorcji";
      i1._is_unique = true;
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      i1.AddField(1, "LAW_ID", false, false);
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
