/*
 * Builds an in-memory description of the AIZ_ArtykulyIndeksyZewnetrzne table and returns it. The
 * table has five non-nullable columns, three indexes and a foreign key to ART_Artykuly. No
 * database is touched here. Each call creates a new DBTable that shares no state with other calls,
 * and the caller decides how to use it.
 */
namespace GarleVia
{
  public class T_AIZ {

    public static DBTable CreateTable () {
      DBTable db_table = new DBTable();  
      db_table._Name = "AIZ_ArtykulyIndeksyZewnetrzne";                                     
      DBColumn db_column = new DBColumn();

      // A fresh DBColumn is created before each column so that fields set for one column, such as
      // its type, do not carry over into the next column added.
      db_column = new DBColumn();
      db_column._name      = "AIZ_ID";
      db_column._type      = DBTypes.INT;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AIZ_ARTID";
      db_column._type      = DBTypes.INT;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AIZ_TypKodu";
      db_column._type      = DBTypes.TINYINT;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AIZ_Kod";
      db_column._type      = DBTypes.VARCHAR_50_;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AIZ_Timestamp";
      // With SQL Server's timestamp type, the server sets this value on every insert and update,
      // so code writing rows does not supply it.
      db_column._type      = DBTypes.TIMESTAMP;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      DBIndex db_index = new DBIndex();
      db_index = new DBIndex();
      // Unique on the pair (AIZ_ARTID, AIZ_TypKodu). Article 5 may have one row with TypKodu 1 and
      // another with TypKodu 2, but a second row for article 5 with TypKodu 1 is rejected. Only
      // this index sets a fill factor; the others keep the DBIndex default.
      db_index._name           = "AIZ_UnikalnoscKodu";
      db_index._is_unique      = true;
      db_index._index_fill_factor = 75;
      db_index.AddField(1, "AIZ_ARTID", false, false);
      db_index.AddField(2, "AIZ_TypKodu", false, false);
      db_table.AddIndex(db_index);

      db_index = new DBIndex();
      // This index does not set _is_unique, so it adds no uniqueness rule of its own on AIZ_Kod.
      db_index._name = "IX_AIZ_KOD";
      db_index.AddField(1, "AIZ_Kod", false, false);
      db_table.AddIndex(db_index);

      db_index = new DBIndex();
      db_index._name           = "PK_AIZ_ArtykulyIndeksyZewnetrzne";
      db_index._is_unique      = true;
      db_index._is_primary_key = true;
      db_index._is_clustered   = true;
      db_index._is_constraint  = true;
      db_index.AddField(1, "AIZ_ID", false, false);
      db_table.AddIndex(db_index);
  	  
      DBCheckConstraint db_checkConstraint = new DBCheckConstraint();
  		
      DBForeignKey db_foreignKey = new DBForeignKey();
      db_foreignKey = new DBForeignKey();
      // Every AIZ_ARTID must match an existing ART_ID in ART_Artykuly, so the referenced table and
      // row must exist before a row is inserted here.
      db_foreignKey._name              = "FK_CD_AIZ_ArtykulyIndeksyZewnetrzne_ART_Artykuly";
      db_foreignKey._parent_column     = "AIZ_ARTID";
      db_foreignKey._referenced_object = "ART_Artykuly";
      db_foreignKey._referenced_column = "ART_ID";
      db_table.AddForeignKey(db_foreignKey);
  				
      return db_table;
    }
  }
}
