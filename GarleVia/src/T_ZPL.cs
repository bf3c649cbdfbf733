
/*
 * Produces the schema definition of the production order lines table: CreateTable builds a new
 * DBTable, adds fourteen columns, three single-column non-unique indexes, a clustered primary key
 * on ZPL_ID and four foreign keys, then returns it. No state is kept between calls, so each caller
 * gets its own definition, and the method itself creates nothing in a database.
 */
namespace GarleVia
{
  /// <summary>
  /// Builds the table of production order lines. Each line belongs to one order header (ZPN) and
  /// names one article.
  /// </summary>
  public class T_ZPL
  {
    /// <summary>
    /// Column and index order follows the order of the Add calls.
    /// </summary>
    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "ZPL_ZamowieniaProdukcjiLinijki";
      DBColumn columnZPL_ID = new DBColumn();
      columnZPL_ID = new DBColumn();
      columnZPL_ID._name = "ZPL_ID";
      // BIGINT allows ids up to 9223372036854775807, far beyond the INT range used by the article,
      // recipe and warehouse columns.
      columnZPL_ID._type = DBTypes.BIGINT;
      columnZPL_ID._is_nullable = false;
      // The key column defaults to 0 and has no identity set here, so each insert must give its
      // own unique id. Otherwise a second insert that relies on the default fails on the primary
      // key.
      columnZPL_ID._default_value = "((0))";
      table.AddColumn(columnZPL_ID);
      DBColumn columnZPL_ZPNID = new DBColumn();
      columnZPL_ZPNID = new DBColumn();
      columnZPL_ZPNID._name = "ZPL_ZPNID";
      // BIGINT, so ZPN_ID in ZPN_ZamowieniaProdukcjiNaglowki must be BIGINT too, or the foreign
      // key added at the end cannot be created.
      columnZPL_ZPNID._type = DBTypes.BIGINT;
      columnZPL_ZPNID._is_nullable = false;
      table.AddColumn(columnZPL_ZPNID);
      DBColumn columnZPL_ARTID = new DBColumn();
      columnZPL_ARTID = new DBColumn();
      columnZPL_ARTID._name = "ZPL_ARTID";
      columnZPL_ARTID._type = DBTypes.INT;
      // Required and bound to ART_Artykuly by a foreign key, so a line cannot be saved without an
      // existing article.
      columnZPL_ARTID._is_nullable = false;
      table.AddColumn(columnZPL_ARTID);
      // Recipe and warehouse are nullable, so a line may leave them unset. When set, each must
      // match an existing row through the foreign keys below.
      DBColumn columnZPL_RENID = new DBColumn();
      columnZPL_RENID = new DBColumn();
      columnZPL_RENID._name = "ZPL_RENID";
      columnZPL_RENID._type = DBTypes.INT;
      table.AddColumn(columnZPL_RENID);
      DBColumn columnZPL_MAGID = new DBColumn();
      columnZPL_MAGID = new DBColumn();
      columnZPL_MAGID._name = "ZPL_MAGID";
      columnZPL_MAGID._type = DBTypes.INT;
      table.AddColumn(columnZPL_MAGID);
      DBColumn columnZPL_Ilosc = new DBColumn();
      columnZPL_Ilosc = new DBColumn();
      columnZPL_Ilosc._name = "ZPL_Ilosc";
      columnZPL_Ilosc._type = DBTypes.DECIMAL_9_3_;
      // Required with no default, so every insert must give a quantity. Example: 1500.250 fits,
      // while 1000000 has seven digits before the point and does not.
      columnZPL_Ilosc._is_nullable = false;
      table.AddColumn(columnZPL_Ilosc);
      // DECIMAL(9,3) holds at most 999999.999, and storing a larger quantity overflows. The
      // content per unit defaults to 1.
      DBColumn columnZPL_Zawartosc = new DBColumn();
      columnZPL_Zawartosc = new DBColumn();
      columnZPL_Zawartosc._name = "ZPL_Zawartosc";
      columnZPL_Zawartosc._type = DBTypes.DECIMAL_9_3_;
      columnZPL_Zawartosc._is_nullable = false;
      // The default is SQL text, not a C# number; the doubled parentheses match how SQL Server
      // writes default expressions. An insert that leaves the column out stores 1.
      columnZPL_Zawartosc._default_value = "((1))";
      table.AddColumn(columnZPL_Zawartosc);
      // The realised quantity and the quantity to send are nullable, so code reading them must
      // handle NULL as well as zero.
      DBColumn columnZPL_IloscZrealizowana = new DBColumn();
      columnZPL_IloscZrealizowana = new DBColumn();
      columnZPL_IloscZrealizowana._name = "ZPL_IloscZrealizowana";
      // Has no default, so a new line that does not set it starts as NULL rather than 0.
      columnZPL_IloscZrealizowana._type = DBTypes.DECIMAL_9_3_;
      table.AddColumn(columnZPL_IloscZrealizowana);
      DBColumn columnZPL_Opis = new DBColumn();
      columnZPL_Opis = new DBColumn();
      columnZPL_Opis._name = "ZPL_Opis";
      // Holds up to 1000 characters; with ANSI_WARNINGS on, SQL Server rejects a longer string
      // with a truncation error.
      columnZPL_Opis._type = DBTypes.NVARCHAR_1000_;
      table.AddColumn(columnZPL_Opis);
      DBColumn columnZPL_DMLID = new DBColumn();
      columnZPL_DMLID = new DBColumn();
      columnZPL_DMLID._name = "ZPL_DMLID";
      // Indexed by IX_ZPLDMLID below but given no foreign key, so the database does not check the
      // value against any other table.
      columnZPL_DMLID._type = DBTypes.BIGINT;
      table.AddColumn(columnZPL_DMLID);
      DBColumn columnZPL_IloscDoWyslania = new DBColumn();
      columnZPL_IloscDoWyslania = new DBColumn();
      columnZPL_IloscDoWyslania._name = "ZPL_IloscDoWyslania";
      columnZPL_IloscDoWyslania._type = DBTypes.DECIMAL_9_3_;
      table.AddColumn(columnZPL_IloscDoWyslania);
      DBColumn columnZPL_ZOLID = new DBColumn();
      columnZPL_ZOLID = new DBColumn();
      columnZPL_ZOLID._name = "ZPL_ZOLID";
      // Has neither an index nor a foreign key in this definition, so a search by offer line scans
      // the table and the value is not checked.
      columnZPL_ZOLID._type = DBTypes.BIGINT;
      table.AddColumn(columnZPL_ZOLID);
      DBColumn columnZPL_Timestamp = new DBColumn();
      columnZPL_Timestamp = new DBColumn();
      columnZPL_Timestamp._name = "ZPL_Timestamp";
      // TIMESTAMP is SQL Server's rowversion: the server sets a new value on every insert and
      // update, so inserts must not write it, and a changed value shows the row was modified.
      columnZPL_Timestamp._type = DBTypes.TIMESTAMP;
      columnZPL_Timestamp._is_nullable = false;
      table.AddColumn(columnZPL_Timestamp);
      // This column is NOT NULL and has no default, so every insert must supply it.
      DBColumn columnZPL_CzyWyslane = new DBColumn();
      columnZPL_CzyWyslane = new DBColumn();
      columnZPL_CzyWyslane._name = "ZPL_CzyWyslane";
      columnZPL_CzyWyslane._type = DBTypes.BIT;
      columnZPL_CzyWyslane._is_nullable = false;
      table.AddColumn(columnZPL_CzyWyslane);
      // ZPL_ZPNID, ZPL_ARTID and ZPL_DMLID each get their own non-unique index.
      DBIndex indexIX_ZPL_ZPNID = new DBIndex();
      indexIX_ZPL_ZPNID = new DBIndex();
      indexIX_ZPL_ZPNID._name = "IX_ZPL_ZPNID";
      // The first argument is the column's position in the index key, as the two-column indexes in
      // other definitions show with 1 and 2.
      indexIX_ZPL_ZPNID.AddField(1, "ZPL_ZPNID", false, false);
      // Lets the lines of one order header be found without a scan, and lets the header foreign
      // key be checked quickly when a header is deleted.
      table.AddIndex(indexIX_ZPL_ZPNID);
      DBIndex indexIX_ZPLARTID = new DBIndex();
      indexIX_ZPLARTID = new DBIndex();
      indexIX_ZPLARTID._name = "IX_ZPLARTID";
      indexIX_ZPLARTID.AddField(1, "ZPL_ARTID", false, false);
      table.AddIndex(indexIX_ZPLARTID);
      DBIndex indexIX_ZPLDMLID = new DBIndex();
      indexIX_ZPLDMLID = new DBIndex();
      indexIX_ZPLDMLID._name = "IX_ZPLDMLID";
      indexIX_ZPLDMLID.AddField(1, "ZPL_DMLID", false, false);
      table.AddIndex(indexIX_ZPLDMLID);
      DBIndex indexPK_ZPL_ZamowieniaProdukcjiLinijki = new DBIndex();
      indexPK_ZPL_ZamowieniaProdukcjiLinijki = new DBIndex();
      indexPK_ZPL_ZamowieniaProdukcjiLinijki._name = "PK_ZPL_ZamowieniaProdukcjiLinijki";
      indexPK_ZPL_ZamowieniaProdukcjiLinijki._is_unique = true;
      indexPK_ZPL_ZamowieniaProdukcjiLinijki._is_primary_key = true;
      // Clustered, so rows are stored in ZPL_ID order; a table has only one clustered index, so
      // the three indexes above are non-clustered.
      indexPK_ZPL_ZamowieniaProdukcjiLinijki._is_clustered = true;
      indexPK_ZPL_ZamowieniaProdukcjiLinijki._is_constraint = true;
      indexPK_ZPL_ZamowieniaProdukcjiLinijki.AddField(1, "ZPL_ID", false, false);
      table.AddIndex(indexPK_ZPL_ZamowieniaProdukcjiLinijki);
      // This check constraint object is never configured or added to the table.
      DBCheckConstraint checkPK_ZPL_ZamowieniaProdukcjiLinijki = new DBCheckConstraint();
      // None of the four foreign keys sets a delete or update action, so under SQL Server's
      // default a referenced article, warehouse, recipe or order header cannot be deleted while a
      // line still points at it.
      DBForeignKey foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly._name = "FK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly._parent_column = "ZPL_ARTID";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly._referenced_object = "ART_Artykuly";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly._referenced_column = "ART_ID";
      table.AddForeignKey(foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ART_Artykuly);
      DBForeignKey foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny._name = "FK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny._parent_column = "ZPL_MAGID";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny._referenced_object = "MAG_Magazyny";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny._referenced_column = "MAG_ID";
      table.AddForeignKey(foreignFK_ZPL_ZamowieniaProdukcjiLinijki_MAG_Magazyny);
      DBForeignKey foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki._name = "FK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki._parent_column = "ZPL_RENID";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki._referenced_object = "REN_RecepturyNaglowki";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki._referenced_column = "REN_ID";
      table.AddForeignKey(foreignFK_ZPL_ZamowieniaProdukcjiLinijki_REN_RecepturyNaglowki);
      // This key ties each line to its order: with ZPL_ZPNID required, every line has exactly one
      // header, and a header's lines must be deleted before the header itself.
      DBForeignKey foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki = new DBForeignKey();
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki._name = "FK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki._parent_column = "ZPL_ZPNID";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki._referenced_object = "ZPN_ZamowieniaProdukcjiNaglowki";
      foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki._referenced_column = "ZPN_ID";
      table.AddForeignKey(foreignFK_ZPL_ZamowieniaProdukcjiLinijki_ZPN_ZamowieniaProdukcjiNaglowki);
      return table;
    }

  }
}
