/*
 * Builds, in memory, the description of the DSO_DokumentySprzedazyOdczytyLicznikow table. The
 * description has nine columns, a plain index on the DSO_DSNID link, a clustered primary key on
 * DSO_ID and four foreign keys. CreateTable is static and keeps no state, so each call returns a
 * new DBTable that the caller owns. Nothing here opens a connection or runs SQL. The shared
 * variables c, i and fk get a fresh object before every entry, so each column, index and key is a
 * separate instance added to the table once.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_DSO
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "DSO_DokumentySprzedazyOdczytyLicznikow";
            DBColumn c;

            c = new DBColumn();
            c._name = "DSO_ID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "DSO_DSNID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "DSO_ARTID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "DSO_STAID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // Both quantity columns use DECIMAL_9_3_ and the default text "((0))". The doubled
            // parentheses are the form in which SQL Server reports default expressions, and the
            // value is kept here as a string, not a number.
            c._name = "DSO_IloscPorcji";
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable = false;
            c._default_value = "((0))";

            t.AddColumn(c);

            // This quantity never sets _is_nullable, unlike DSO_IloscPorcji, so its nullability is
            // whatever DBColumn starts with.
            c = new DBColumn();
            c._name = "DSO_IloscLitrow";
            c._type = DBTypes.DECIMAL_9_3_;
            c._default_value = "((0))";

            t.AddColumn(c);

            c = new DBColumn();
            // Of the four link columns, only DSO_LAWID leaves _is_nullable unset; DSN, ART and STA
            // links are required.
            c._name = "DSO_LAWID";
            c._type = DBTypes.TINYINT;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "DSO_CzyWyslane";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "DSO_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i;

            // This index sets none of the unique, key or clustered flags, so its behaviour on
            // those points rests on DBIndex's own defaults.
            i = new DBIndex();
            i._name = "IX_DSO_DSNID";

            i.AddField(1, "DSO_DSNID", false, false);

            t.AddIndex(i);

            i = new DBIndex();
            // The primary key is flagged unique, clustered and a constraint on DSO_ID alone; the
            // leading 1 passed to AddField is the same value used by every index field in these
            // tables.
            i._name = "PK_DSO_DokumentySprzedazyOdczytyLicznikow";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "DSO_ID", false, false);

            t.AddIndex(i);

            DBForeignKey fk;

            // One foreign key per link column (ARTID, STAID, DSNID, LAWID). Each pairs a parent
            // column here with an *_ID column of the named table. The name strings are taken
            // verbatim, including their differing FK_ and FK_CD_ starts.
            fk = new DBForeignKey();
            fk._name = "FK_CD_DSO_DokumentySprzedazyOdczytyLicznikow_ART_Artykuly";
            fk._parent_column = "DSO_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_DSO_DokumentySprzedazyOdczytyLicznikow_STA_Stanowiska";
            fk._parent_column = "DSO_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSO_DokumentySprzedazyOdczytyLicznikow_DSN_DokumentySprzedazyNaglowki";
            fk._parent_column = "DSO_DSNID";
            fk._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            fk._referenced_column = "DSN_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSO_DokumentySprzedazyOdczytyLicznikow_LAW_LicznikiAlkoholiWielkosciPorcji";
            fk._parent_column = "DSO_LAWID";
            fk._referenced_object = "LAW_LicznikiAlkoholiWielkosciPorcji";
            fk._referenced_column = "LAW_ID";	

            t.AddForeignKey(fk);

            return t;
        }
    }
}
