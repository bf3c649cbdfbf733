
/*
 * Describes the FEL_FunkcjeEkranuListyRachunkow table as a DBTable with five columns, all set to
 * non-nullable, and a clustered primary key on FEL_ID. No check constraints or foreign keys are
 * added, so the returned structure carries only columns and that one index.
 */
namespace GarleVia
{
  public class T_FEL
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "FEL_FunkcjeEkranuListyRachunkow"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "FEL_ID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FEL_Nr"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // NCHAR_10_ names a fixed-length type. A shorter value is padded with spaces to 10
      // characters, so a 3-character value is stored as those 3 characters plus 7 spaces.
      one_column = new DBColumn();
      one_column._name = "FEL_Skrot"; //1
      one_column._type = DBTypes.NCHAR_10_; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // NVARCHAR_50_ names a variable-length type of up to 50 characters, stored without padding.
      one_column = new DBColumn();
      one_column._name = "FEL_Nazwa"; //1
      one_column._type = DBTypes.NVARCHAR_50_; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FEL_CzyZablokowane"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      // FEL_ID alone forms the unique clustered primary key. FEL_Nr has no index or uniqueness
      // rule here, so duplicate numbers are not rejected by this definition.
      one_index._name = "PK_FEL_FunkcjeEkranuListyRachunkow";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "FEL_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
 one_foreign = new DBForeignKey();
      return Structure;
    }
  }
}
