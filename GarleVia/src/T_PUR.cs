
/*
 * Builds the DBTable description of PUR_PulpityRodzajeObiektow, a two-column table with a
 * non-nullable INT id as the clustered primary key and a non-nullable NVARCHAR_50_ name. It
 * declares no other index, check constraint or foreign key.
 */
namespace GarleVia
{
  public class T_PUR
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "PUR_PulpityRodzajeObiektow"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "PUR_ID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PUR_Nazwa"; //1
      // The name has no unique index, so two rows may carry the same PUR_Nazwa.
      one_column._type = DBTypes.NVARCHAR_50_; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      // PUR_ID is the only key column and is unique, so each id appears at most once.
      one_index._name = "PK_PUR_PulpityRodzajeObiektow";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "PUR_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
 one_foreign = new DBForeignKey();
      return Structure;
    }
  }
}
