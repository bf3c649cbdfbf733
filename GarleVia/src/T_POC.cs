/*
 * Builds a fresh DBTable description of POC_PoleceniaCentral on each call by adding five DBColumn
 * objects, then one DBIndex that is the clustered primary key on POC_ID.
 */
namespace GarleVia
{
  public class T_POC
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "POC_PoleceniaCentral";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "POC_ID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      // POC_Typ is non-null with a default expression of ((0)), so a row inserted without a type
      // gets 0.
      oC._name = "POC_Typ";
      oC._type = DBTypes.TINYINT;
      oC._is_nullable = false;
      oC._default_value = "((0))";
      oT.AddColumn(oC);
      oC = new DBColumn();
      // POC_Dane, POC_Wykonane and POC_Odpowiedz leave _is_nullable at whatever DBColumn sets by
      // default.
      oC._name = "POC_Dane";
      oC._type = DBTypes.NVARCHAR_1000_;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "POC_Wykonane";
      oC._type = DBTypes.SMALLDATETIME;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "POC_Odpowiedz";
      oC._type = DBTypes.NVARCHAR_1000_;
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      oI._name = "PK_POC_PoleceniaCentral";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      // Position 1 makes POC_ID the key's only field.
      oI.AddField(1, "POC_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      return oT;
    }
  }
}
