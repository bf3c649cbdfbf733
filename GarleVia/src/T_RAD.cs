/*
 * Describes RAD_RaportyDevEx as a DBTable keyed by an INT RAD_ID under a clustered primary key,
 * with two required NVARCHAR_200_ columns, a required IMAGE column RAD_Plik and three BIT flags,
 * all of them non-null.
 */
namespace GarleVia
{
  public class T_RAD
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "RAD_RaportyDevEx";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "RAD_ID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAD_NazwaRaportu";
      oC._type = DBTypes.NVARCHAR_200_;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAD_Nazwa";
      oC._type = DBTypes.NVARCHAR_200_;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAD_Plik";
      // RAD_Plik uses the IMAGE type, a variable-length binary column, and is required, so every
      // row must carry binary data.
      oC._type = DBTypes.IMAGE;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      // The three BIT flags are non-null and default to ((0)), so a row inserted without them
      // starts with all three cleared.
      oC._name = "RAD_CzyDomyslny";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oC._default_value = "((0))";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAD_CzyWbudowany";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oC._default_value = "((0))";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAD_CzyUkryty";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oC._default_value = "((0))";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAD_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      oI._name = "PK_RAD_RaportyDevEx";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI.AddField(1, "RAD_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      // No foreign keys are added, so this table references no other table.
      return oT;
    }
  }
}
