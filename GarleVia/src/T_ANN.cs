/*
 * Builds an in-memory description of the ANN_AnkietyNaglowki table and returns it. The table has
 * eight columns, including three BIT flags that default to 0, and a primary key on ANN_ID. A
 * single foreign key links ANN_LOKID to LOK_Lokale. No check constraint is added. Each call
 * produces an independent DBTable.
 */
namespace GarleVia
{
  public class T_ANN {

    public static DBTable CreateTable () {
      DBTable db_table = new DBTable();  
      db_table._Name = "ANN_AnkietyNaglowki";                                     
      DBColumn db_column = new DBColumn();

      db_column = new DBColumn();
      db_column._name      = "ANN_ID";
      db_column._type      = DBTypes.INT;
      db_column._is_nullable = false;
      // This is the only column in the table that sets _column_prefix.
      db_column._column_prefix = DBColumnPrefixes.HIDE;
      db_column._friendly_name = "ID";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ANN_Nazwa";
      db_column._type      = DBTypes.NVARCHAR_50_;  
      db_column._is_nullable = false;
      db_column._friendly_name = "Nazwa";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ANN_Opis";
      db_column._type      = DBTypes.NVARCHAR_1000_;  
      db_column._is_nullable = false;
      db_column._friendly_name = "Tekst nagłówka";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ANN_CzyZablokowana";
      db_column._type      = DBTypes.BIT;  
      db_column._is_nullable = false; 
      // "((0))" is SQL Server default-expression text, so an insert that omits this flag stores 0.
      // The two flags below use the same default.
      db_column._default_value = "((0))"; 
      db_column._friendly_name = "Czy zablokowana?";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ANN_CzyWysylacPoWymeldowaniu";
      db_column._type      = DBTypes.BIT;  
      db_column._is_nullable = false; 
      db_column._default_value = "((0))"; 
      db_column._friendly_name = "Wysyłać po wymeldowaniu z hotelu?";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ANN_CzyPokazywacKlientowi";
      db_column._type      = DBTypes.BIT;  
      db_column._is_nullable = false; 
      db_column._default_value = "((0))"; 
      db_column._friendly_name = "Czy pokazywać klientowi?";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      // ANN_LOKID leaves _is_nullable at the DBColumn default. If that default allows null, a row
      // with no ANN_LOKID passes the foreign key below, because SQL foreign keys do not check null
      // values.
      db_column._name      = "ANN_LOKID";
      db_column._type      = DBTypes.INT;  
      db_column._friendly_name = "Lokal w jakim obowiązuje";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "ANN_Timestamp";
      // As a SQL Server timestamp, this column is filled by the server on every insert and update.
      db_column._type      = DBTypes.TIMESTAMP;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      DBIndex db_index = new DBIndex();
      db_index = new DBIndex();
      // The clustered primary key on ANN_ID is the table's only index. No secondary index is
      // defined, so lookups by ANN_LOKID or ANN_Nazwa have no index of their own.
      db_index._name           = "PK_ANN_AnkietyNaglowki";
      db_index._is_unique      = true;
      db_index._is_primary_key = true;
      db_index._is_clustered   = true;
      db_index._is_constraint  = true;
      db_index.AddField(1, "ANN_ID", false, false);
      db_table.AddIndex(db_index);
  	  
      DBCheckConstraint db_checkConstraint = new DBCheckConstraint();
  		
      DBForeignKey db_foreignKey = new DBForeignKey();
      db_foreignKey = new DBForeignKey();
      // Each non-null ANN_LOKID must match an LOK_ID in LOK_Lokale.
      db_foreignKey._name              = "FK_ANN_AnkietyNaglowki_LOK_Lokale";
      db_foreignKey._parent_column     = "ANN_LOKID";
      db_foreignKey._referenced_object = "LOK_Lokale";
      db_foreignKey._referenced_column = "LOK_ID";
      db_table.AddForeignKey(db_foreignKey);
  				
      return db_table;
    }
  }
}
