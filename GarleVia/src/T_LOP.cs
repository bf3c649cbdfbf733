
/*
 * Builds the DBTable description of LOP_LogPoziomyInformacji, a two-column table. A TINYINT id is
 * the clustered primary key, and a non-nullable VARCHAR_50_ name is the only other column.
 */
namespace GarleVia
{
  public class T_LOP
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "LOP_LogPoziomyInformacji"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "LOP_ID"; //1
      // TINYINT limits the key to 0 through 255, so the table can hold at most 256 rows.
      one_column._type = DBTypes.TINYINT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "LOP_Nazwa"; //1
      // VARCHAR_50_ names a non-Unicode type, unlike the NVARCHAR columns used elsewhere, so it
      // holds up to 50 single-byte-code-page characters.
      one_column._type = DBTypes.VARCHAR_50_; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      one_index._name = "PK_LOP_LogPoziomyInformacji";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "LOP_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
 one_foreign = new DBForeignKey();
      return Structure;
    }
  }
}
