/*
 * Describes RAU_RaportyUstawienia, where every column is non-null and each row is tied to an
 * OPR_Operatorzy row through RAU_OPRID and a DBForeignKey. Besides the clustered primary key on
 * RAU_ID, a second index covers RAU_NazwaRaportu.
 */
namespace GarleVia
{
  public class T_RAU
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "RAU_RaportyUstawienia";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "RAU_ID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAU_Nazwa";
      oC._type = DBTypes.NVARCHAR_50_;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAU_NazwaRaportu";
      oC._type = DBTypes.NVARCHAR_200_;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAU_OPRID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      // RAU_CzyPubliczny is required but, unlike the defaulted BIT flags in other tables, gets no
      // _default_value here.
      oC._name = "RAU_CzyPubliczny";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      // RAU_Ustawienie uses the unbounded NVARCHAR_MAX_ type and is required, unlike the 50- and
      // 200-character name columns.
      oC._name = "RAU_Ustawienie";
      oC._type = DBTypes.NVARCHAR_MAX_;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RAU_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      // This index sets only a name and one field, RAU_NazwaRaportu, leaving uniqueness,
      // clustering and fill factor at their DBIndex defaults.
      oI._name = "IX_RAU_Nazwa";
      oI.AddField(1, "RAU_NazwaRaportu", false, false);
      oT.AddIndex(oI);
      oI = new DBIndex();
      oI._name = "PK_RAU_RaportyUstawienia";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI.AddField(1, "RAU_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      oFK = new DBForeignKey();
      oFK._name = "FK_RAU_RaportyUstawienia_OPR_Operatorzy";
      oFK._parent_column = "RAU_OPRID";
      oFK._referenced_object = "OPR_Operatorzy";
      oFK._referenced_column = "OPR_ID";
      oT.AddForeignKey(oFK);
      return oT;
    }
  }
}
