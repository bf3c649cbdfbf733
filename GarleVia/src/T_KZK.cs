
/*
 * Builds the DBTable description of KZK_KontrahenciZamianaKontrahentow: four non-nullable columns
 * and a clustered primary key on KZK_ID. Each row holds two INT contractor ids, KZK_KONIDUsuwany
 * and KZK_KONIDZastepujacy. No index, check constraint or foreign key is declared for them, so
 * this definition neither requires them to differ nor ties them to another table.
 */
namespace GarleVia
{
  public class T_KZK
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "KZK_KontrahenciZamianaKontrahentow"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "KZK_ID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KZK_KONIDUsuwany"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // Both id columns are non-nullable INT, so every row must carry both values.
      one_column = new DBColumn();
      one_column._name = "KZK_KONIDZastepujacy"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KZK_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      // KZK_ID is the sole key column. Nothing here stops two rows from naming the same pair of
      // contractor ids.
      one_index._name = "PK_KZK_KontrahenciZamianaKontrahentow";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "KZK_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
 one_foreign = new DBForeignKey();
      return Structure;
    }
  }
}
