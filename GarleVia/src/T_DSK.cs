
/*
 * Builds and returns an in-memory DBTable that describes the DSK_DokumentySprzedazyKalkulacja
 * table, with six columns, three indexes and two foreign keys. CreateTable fills one DBTable step
 * by step. It reuses a single local variable for each kind of object but assigns a new instance
 * before every Add call, so each column, index and key starts from its type's defaults. Indexes
 * and foreign keys refer to columns only by name string, so renaming a column means changing every
 * string that repeats that name.
 */
namespace GarleVia
{
  public class T_DSK
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "DSK_DokumentySprzedazyKalkulacja"; // name of the table
      
      // Columns are added in the order they should appear. Any property not set for a column keeps
      // the value a fresh DBColumn starts with.
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "DSK_ID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "DSK_DSNID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // _is_nullable is never set for this column, so its nullability is whatever DBColumn
      // defaults to. The other five columns all set it to false.
      one_column._name = "DSK_ARCID"; //1
      one_column._type = DBTypes.SMALLINT; //2
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "DSK_Wartosc"; //1
      // DECIMAL_19_9_ names a precision of 19 with 9 fractional digits, which leaves 10 digits
      // before the decimal point.
      one_column._type = DBTypes.DECIMAL_19_9_; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "DSK_CzyWyslane"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "DSK_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // Each of the two foreign-key columns gets its own single-field index. Its unique, primary,
      // clustered and constraint flags are left at the DBIndex defaults.
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      one_index._name = "IX_DSK_ARCID";
      one_index.AddField(1, "DSK_ARCID");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "IX_DSK_DSNID";
      one_index.AddField(1, "DSK_DSNID");
      Structure.AddIndex(one_index);
      
      // Only this index sets the unique, primary-key, clustered and constraint flags together, so
      // DSK_ID alone orders and identifies the rows.
      one_index = new DBIndex();
      one_index._name = "PK_DSK_DokumentySprzedazyKalkulacja";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "DSK_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
      one_foreign = new DBForeignKey();
      // A foreign key pairs a column of this table with a referenced table and column, all by
      // name. The strings must match the names used in the referenced table's own definition.
      one_foreign._name = "FK_DSK_DokumentySprzedazyKalkulacja_ARC_ArtykulyCechy";
      one_foreign._parent_column = "DSK_ARCID";
      one_foreign._referenced_object = "ARC_ArtykulyCechy";
      one_foreign._referenced_column = "ARC_ID";
      Structure.AddForeignKey(one_foreign);
      
      one_foreign = new DBForeignKey();
      one_foreign._name = "FK_DSK_DokumentySprzedazyKalkulacja_DSN_DokumentySprzedazyNaglowki";
      one_foreign._parent_column = "DSK_DSNID";
      one_foreign._referenced_object = "DSN_DokumentySprzedazyNaglowki";
      one_foreign._referenced_column = "DSN_ID";
      Structure.AddForeignKey(one_foreign);
      
      return Structure;
    }
  }
}
