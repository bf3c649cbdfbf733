/*
 * Builds an in-memory description of the ASY_Asygnaty table: ten columns, two lookup indexes on
 * the document IDs, a clustered primary key on ASY_ID, a check on those IDs and a foreign key to
 * ART_Artykuly.
 */
using TortaDor;

namespace GarleVia
{
  public class T_ASY
  {
    public static DBTable CreateTable()
    {
      DBTable t = new DBTable();
      t._Name = "ASY_Asygnaty";

      DBColumn c = new DBColumn();

      c = new DBColumn(); c._name = "ASY_ID";
      c._type = DBTypes.BIGINT;
      c._is_nullable = false;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_DSLID";
      c._type = DBTypes.BIGINT;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_DMLID";
      c._type = DBTypes.BIGINT;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_ARTID";
      c._type = DBTypes.INT;
      c._is_nullable = false;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_Ilosc";
      c._type = DBTypes.DECIMAL_19_9_;
      c._is_nullable = false;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_JM";
      c._type = DBTypes.NCHAR_3_;
      c._is_nullable = false;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_Koszt";
      c._type = DBTypes.DECIMAL_19_2_;
      c._is_nullable = false;
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_CzyNa1Porcje";
      c._type = DBTypes.BIT;
      c._is_nullable = false;
      // The default text is written in SQL Server's own parenthesised form, so new rows start with
      // CzyNa1Porcje set to 1.
      c._default_value = "((1))";
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_CzyWyslane";
      c._type = DBTypes.BIT;
      c._is_nullable = false;
      c._default_value = "((0))";
      t.AddColumn(c);

      c = new DBColumn(); c._name = "ASY_Timestamp";
      // The server sets timestamp (rowversion) values itself on every insert and update, so the
      // column needs no default.
      c._type = DBTypes.TIMESTAMP;
      c._is_nullable = false;
      t.AddColumn(c);

      //indexes
      DBIndex i = new DBIndex();

      i = new DBIndex(); i._name = "ASY_DMLIDIDX";
      // A fill factor of 75 leaves about a quarter of each leaf page free, so new rows for a
      // document ID cause fewer page splits.
      i._index_fill_factor = 75;
      i.AddField(1, "ASY_DMLID", false, false);
      t.AddIndex(i);

      i = new DBIndex(); i._name = "ASY_DSLIDIDX";
      i._index_fill_factor = 75;
      i.AddField(1, "ASY_DSLID", false, false);
      t.AddIndex(i);

      // The primary key is one object that acts as both the constraint and the clustered index.
      i = new DBIndex(); i._name = "PK_ASY_Asygnaty";
      i._is_unique = true;
      i._is_primary_key = true;
      i._is_clustered = true;
      i._is_constraint = true;
      i.AddField(1, "ASY_ID", false, false);
      t.AddIndex(i);

      //checks
      DBCheckConstraint cc = new DBCheckConstraint();

      cc = new DBCheckConstraint(); cc._name = "Asygnaty_JedenDokumentMusiBycNull";
      // Both document IDs may be null, but a row can't point at both: DMLID 5 with DSLID 7 fails,
      // while DMLID 5 with DSLID NULL passes.
      cc._text = "([ASY_DMLID] IS NULL OR [ASY_DSLID] IS NULL)";
      t.AddCheckConstraint(cc);

      //foreigns keys
      DBForeignKey fk = new DBForeignKey();

      fk = new DBForeignKey(); fk._name = "FK_ASY_Asygnaty_ART_Artykuly";
      fk._parent_column = "ASY_ARTID";
      fk._referenced_object = "ART_Artykuly";
      fk._referenced_column = "ART_ID";
      t.AddForeignKey(fk);

      return t;
    } // public static DBTable CreateTable ()
  } // public class T_ASY
}
