/*
 * Describes PXL_PpnXZpl, where each row pairs a ZPL_ZamowieniaProdukcjiLinijki row with a
 * PPN_ProcesyProdukcyjneNaglowki row through two non-null BIGINT columns, each backed by a
 * DBForeignKey. A unique index on the pair and one index per link column sit beside the clustered
 * primary key on PXL_ID.
 */
namespace GarleVia
{
  public class T_PXL
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "PXL_PpnXZpl";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "PXL_ID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "PXL_ZPLID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "PXL_PPNID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "PXL_CzyWyslane";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "PXL_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      // Fields 1 and 2 form a composite unique key, so each ZPL and PPN pair can be stored only
      // once: PXL_ZPLID 7 with PXL_PPNID 3 may appear in a single row, while 7 with 4 is still
      // allowed.
      oI._name = "IX_PXL_Unikalny";
      oI._is_unique = true;
      // A fill factor of 75 asks for leaf pages to be filled to 75 percent when the index is
      // built, leaving a quarter free for later inserts; every index in this table uses it.
      oI._index_fill_factor = 75;
      oI.AddField(1, "PXL_ZPLID", false, false);
      oI.AddField(2, "PXL_PPNID", false, false);
      oT.AddIndex(oI);
      oI = new DBIndex();
      oI._name = "IX_PXLPPN";
      oI._index_fill_factor = 75;
      oI.AddField(1, "PXL_PPNID", false, false);
      oT.AddIndex(oI);
      oI = new DBIndex();
      oI._name = "IX_PXLPZLID";
      oI._index_fill_factor = 75;
      oI.AddField(1, "PXL_ZPLID", false, false);
      oT.AddIndex(oI);
      oI = new DBIndex();
      oI._name = "PK_PXL_PpnXZpl";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI._index_fill_factor = 75;
      oI.AddField(1, "PXL_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      oFK = new DBForeignKey();
      oFK._name = "FK_PXL_PpnXZpl_PPN_ProcesyProdukcyjneNaglowki";
      oFK._parent_column = "PXL_PPNID";
      oFK._referenced_object = "PPN_ProcesyProdukcyjneNaglowki";
      oFK._referenced_column = "PPN_ID";
      oT.AddForeignKey(oFK);
      oFK = new DBForeignKey();
      oFK._name = "FK_PXL_PpnXZpl_ZPL_ZamowieniaProdukcjiLinijki";
      oFK._parent_column = "PXL_ZPLID";
      oFK._referenced_object = "ZPL_ZamowieniaProdukcjiLinijki";
      oFK._referenced_column = "ZPL_ID";
      oT.AddForeignKey(oFK);
      return oT;
    }
  }
}
