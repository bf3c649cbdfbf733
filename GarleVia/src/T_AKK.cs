/*
 * Builds an in-memory description of the AKK_ArtykulyKodyKreskowe table and returns it. The table
 * has ten columns, five indexes, three check constraints and two foreign keys. Most columns also
 * carry a Polish friendly name and description. Columns, indexes, constraints and keys are each
 * added through their own DBTable method, one fresh object at a time. Every call returns a new
 * DBTable.
 */
namespace GarleVia
{
  public class T_AKK {

    public static DBTable CreateTable () {
      DBTable db_table = new DBTable();  
      db_table._Name = "AKK_ArtykulyKodyKreskowe";                                     
      DBColumn db_column = new DBColumn();
      
      // Each column gets its own new DBColumn so that a friendly name, description or prefix set
      // on one column is not inherited by the next. Of all the columns, only this one sets
      // _column_prefix.
      db_column = new DBColumn();
      db_column._name      = "AKK_ID";
      db_column._type      = DBTypes.INT;
      db_column._is_nullable  = false;
      db_column._column_prefix = DBColumnPrefixes.HIDE;
      db_column._friendly_name = " Indeks";
      db_column._description   = " Identyfikator tabeli z kodami kreskowymi artykułów.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_ARTID";
      db_column._type      = DBTypes.INT;
      db_column._is_nullable  = false;
      db_column._friendly_name = "Artykuł";
      db_column._description   = "Identyfikator artykułu, do którego przypisany jest kod kreskowy.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_AKTID";
      db_column._type      = DBTypes.TINYINT;
      db_column._is_nullable  = false;
      db_column._friendly_name = "Rodzaj podziału";
      db_column._description   = " Określa jaki jest schemat kodowania kodu kreskowego.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_Zawartosc";
      db_column._type      = DBTypes.DECIMAL_9_3_;
      db_column._is_nullable  = false;
      db_column._friendly_name = "Zawartość";
      db_column._description   = " Zawartość opakowania w jednostkach miary zawartości.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_Kod";
      db_column._type      = DBTypes.NVARCHAR_50_;
      db_column._is_nullable  = false;
      db_column._friendly_name = "Kod";
      db_column._description   = "Cyfry odczytane z kodu kreskowego.";
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_WagaOpakowania";
      db_column._type      = DBTypes.DECIMAL_9_3_;
      db_column._is_nullable  = false;
      db_column._friendly_name = "Tara";
      db_column._description   = " Informacja o wadze opakowania związanego z kodem kreskowym.";
      db_table.AddColumn(db_column);

      // AKK_CechaR, AKK_CechaK and AKK_Opis set no _is_nullable, friendly name or description, so
      // they keep the DBColumn defaults. Every other column sets _is_nullable to false.
      db_column = new DBColumn();
      db_column._name      = "AKK_CechaR";
      db_column._type      = DBTypes.NVARCHAR_25_;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_CechaK";
      db_column._type      = DBTypes.NVARCHAR_25_;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      db_column._name      = "AKK_Opis";
      db_column._type      = DBTypes.NVARCHAR_50_;
      db_table.AddColumn(db_column);

      db_column = new DBColumn();
      // As a SQL Server timestamp, this value is generated by the server on each insert and update
      // rather than written by callers.
      db_column._name      = "AKK_Timestamp";
      db_column._type      = DBTypes.TIMESTAMP;
      db_column._is_nullable = false;
      db_table.AddColumn(db_column);

      DBIndex db_index = new DBIndex();
      db_index = new DBIndex();
      db_index._name = "IX_AKK_ARTID";
      db_index.AddField(1, "AKK_ARTID", false, false);
      db_table.AddIndex(db_index);
      
      db_index = new DBIndex();
      // Key order matters here. Because AKK_AKTID comes first, a lookup by AKK_Kod within one
      // AKTID can seek this index, but a lookup by AKK_Kod alone cannot use it for a seek.
      db_index._name = "IX_AKK_KOD";
      db_index.AddField(1, "AKK_AKTID", false, false);
      db_index.AddField(2, "AKK_Kod", false, false);
      db_table.AddIndex(db_index);

      db_index = new DBIndex();
      db_index._name = "IX_AKK_KOMPLEX";
      db_index.AddField(1, "AKK_ARTID", false, false);
      db_index.AddField(2, "AKK_AKTID", false, false);
      db_table.AddIndex(db_index);

      db_index = new DBIndex();
      // This index extends (AKK_ARTID, AKK_AKTID) with AKK_Zawartosc, so rows for one article and
      // AKTID are ordered by Zawartosc within the index.
      db_index._name = "IX_AKK_KOmplexZawartosc";
      db_index.AddField(1, "AKK_ARTID", false, false);
      db_index.AddField(2, "AKK_AKTID", false, false);
      db_index.AddField(3, "AKK_Zawartosc", false, false);
      db_table.AddIndex(db_index);

      db_index = new DBIndex();
      // Only this index is unique in this table. The four indexes above set neither _is_unique nor
      // a fill factor.
      db_index._name = "PK_AKK_ArtykulyKodyKreskowe";   
      db_index._is_unique      = true;
      db_index._is_primary_key = true;
      db_index._is_clustered   = true;
      db_index._is_constraint  = true;
      db_index.AddField(1, "AKK_ID", false, false);
      db_table.AddIndex(db_index);
  	
      DBCheckConstraint db_checkConstraint = new DBCheckConstraint();
      db_checkConstraint = new DBCheckConstraint();
      db_checkConstraint._name  = "CK_AKK_DlugoscKoduWiekszaODZera";
      // Leading spaces are trimmed before the length is taken, so both an empty code and an
      // all-space code are rejected. For example, '   ' trims to '' with length 0 and fails, while
      // ' 123' trims to '123' with length 3 and passes.
      db_checkConstraint._text  = "(len(ltrim([AKK_KOD]))>(0))";
      db_table.AddCheckConstraint(db_checkConstraint);
      db_checkConstraint = new DBCheckConstraint();
      db_checkConstraint._name  = "CK_AKK_IDWiekszeOdZera";
      // Rejects rows whose AKK_ID is 0 or negative, so keys start at 1.
      db_checkConstraint._text  = "([AKK_ID]>(0))";
      db_table.AddCheckConstraint(db_checkConstraint);
      db_checkConstraint = new DBCheckConstraint();
      db_checkConstraint._name  = "CK_AKK_ZawartoscWiekszaOdZera";
      // Uses >=, so a Zawartosc of 0 is accepted and only negative values are rejected.
      db_checkConstraint._text  = "([AKK_Zawartosc]>=(0))";
      db_table.AddCheckConstraint(db_checkConstraint);
  		
      DBForeignKey db_foreignKey = new DBForeignKey();
      db_foreignKey = new DBForeignKey();
      // Each AKK_AKTID must exist as AKT_ID in AKT_ArtykulyKodyKreskoweTypy, and each AKK_ARTID
      // must exist as ART_ID in ART_Artykuly. The referenced tables must exist, with matching
      // rows, before rows can be inserted here.
      db_foreignKey._name              = "FK_AKK_ArtykulyKodyKreskowe_AKT_ArtykulyKodyKreskoweTypy";
      db_foreignKey._parent_column     = "AKK_AKTID";
      db_foreignKey._referenced_object = "AKT_ArtykulyKodyKreskoweTypy";
      db_foreignKey._referenced_column = "AKT_ID";
      db_table.AddForeignKey(db_foreignKey);
      db_foreignKey = new DBForeignKey();
      db_foreignKey._name              = "FK_CD_AKK_ArtykulyKodyKreskowe_ART_Artykuly";
      db_foreignKey._parent_column     = "AKK_ARTID";
      db_foreignKey._referenced_object = "ART_Artykuly";
      db_foreignKey._referenced_column = "ART_ID";
      db_table.AddForeignKey(db_foreignKey);

      return db_table;
    }
  }
}
