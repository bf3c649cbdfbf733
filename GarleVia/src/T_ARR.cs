/*
 * Builds an in-memory description of the ARR_ArtykulyRodzaje table: three non-nullable columns and
 * a clustered primary key on ARR_ID. No timestamp column, check constraint or foreign key is
 * added. Each call returns a new DBTable.
 */
namespace GarleVia
{
  public class T_ARR {

    public static DBTable CreateTable () {
      DBTable db_table = new DBTable();  
      db_table._Name = "ARR_ArtykulyRodzaje";                                     
      DBColumn db_column = new DBColumn();

      db_column = new DBColumn();
      db_column._name      = "ARR_ID";
      // In SQL Server a TINYINT holds 0 to 255, so this key allows at most 256 distinct rows.
      db_column._type      = DBTypes.TINYINT;
      db_column._is_nullable = false;
      db_column._column_prefix = DBColumnPrefixes.HIDE;
      db_column._friendly_name = "Indeks";
      db_column._description   = "Klucz w tabeli rodzajów artykułów.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ARR_Skrot";
      // NCHAR is fixed-length, so a symbol shorter than ten characters is stored padded with
      // trailing spaces.
      db_column._type      = DBTypes.NCHAR_10_;  
      db_column._is_nullable = false;
      db_column._friendly_name = "Symbol";
      db_column._description   = " Symbol rodzaju artykułu.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ARR_Nazwa";
      db_column._type      = DBTypes.NVARCHAR_50_;  
      db_column._is_nullable = false;
      db_column._friendly_name = "Nazwa";
      db_column._description   = " Nazwa rodzaju artykułu.";
      db_table.AddColumn(db_column);

      DBIndex db_index = new DBIndex();
      db_index = new DBIndex();
      // The primary key is the only index here, so ARR_Skrot and ARR_Nazwa have no index and no
      // uniqueness rule.
      db_index._name           = "PK_ARR_ArtykulyRodzaje";
      db_index._is_unique      = true;
      db_index._is_primary_key = true;
      db_index._is_clustered   = true;
      db_index._is_constraint  = true;
      db_index.AddField(1, "ARR_ID", false, false);
      db_table.AddIndex(db_index);
  	  
      DBCheckConstraint db_checkConstraint = new DBCheckConstraint();
  		
      DBForeignKey db_foreignKey = new DBForeignKey();
  				
      return db_table;
    }
  }
}
