/*
 * Builds the DBTable for KTZ_KomunikacjaTypyZdarzen. It is a three-column lookup keyed by a
 * TINYINT KTZ_ID, with a clustered primary key and no check constraints or foreign keys. None of
 * its columns set a friendly name, description or prefix.
 */
namespace GarleVia
{
  public class T_KTZ
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "KTZ_KomunikacjaTypyZdarzen";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      c1._name = "KTZ_ID";
      // KTZ_ID is a TINYINT, so it allows 0 to 255 and the table holds at most 256 rows. It has no
      // default, so inserts supply it.
      c1._type = DBTypes.TINYINT;
      c1._is_nullable = false;
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KTZ_Nazwa";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KTZ_Opis";
      c1._type = DBTypes.NVARCHAR_MAX_;
      c1._is_nullable = false;
      // KTZ_Opis is non-nullable but defaults to an empty string, so an insert may omit it and the
      // column still gets a value.
      c1._default_value = "('')";
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      i1._name = "PK_KTZ_KomunikacjaTypyZdarzen";
      i1._is_unique = true;
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      i1.AddField(1, "KTZ_ID", false, false);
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
