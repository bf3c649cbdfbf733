
/*
 * Builds the DBTable description of INA_InformacjeAdresaci, six columns keyed by INA_ID. A row
 * ties INA_INFID to two optional recipient columns, INA_LOKIDOdbiorca and INA_OPRIDOdbiorca.
 * Besides the clustered primary key, no index, check constraint or foreign key is added, so this
 * definition places no rule on the id columns.
 */
namespace GarleVia
{
  public class T_INA
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "INA_InformacjeAdresaci"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "INA_ID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Klucz";
      one_column._description = "Klucz w tabeli adresatów informacji"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "INA_INFID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Informacja";
      one_column._description = "Informacja dla której ustawiono adresatów"; //4
      Structure.AddColumn(one_column);
      
      // The two recipient columns leave _is_nullable at the DBColumn default, while INA_ID and
      // INA_INFID are explicitly non-nullable. No check here requires either recipient column to
      // be filled.
      one_column = new DBColumn();
      one_column._name = "INA_LOKIDOdbiorca"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Lokal";
      one_column._description = "Lokal, do którego informacja jest adresowana"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "INA_OPRIDOdbiorca"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Operator";
      one_column._description = "Operator, do którego informacja jest adresowana"; //4
      Structure.AddColumn(one_column);
      
      // The ((0)) default supplies 0 when an insert omits this flag, which matters because the
      // column is non-nullable.
      one_column = new DBColumn();
      one_column._name = "INA_CzyWyslane"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "INA_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // The primary key is the only index. It is unique and clustered on INA_ID, so lookups by
      // INA_INFID have no supporting index in this definition.
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      one_index._name = "PK_INA_InformacjeAdresaci";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "INA_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
 one_foreign = new DBForeignKey();
      return Structure;
    }
  }
}
