/*
 * Builds and returns a fresh DBTable describing SWG_StanyWartosciGraniczne. The code fills each
 * column, index and foreign key object completely before the matching Add call hands it to the
 * table. Columns come first, then the indexes, then the foreign keys. Each call builds new
 * objects, so there is nothing shared between callers.
 */
namespace GarleVia
{
    public class T_SWG
    {
        /// <summary>
        /// Returns the table description only; whatever consumes the DBTable decides how it becomes
        /// real schema.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "SWG_StanyWartosciGraniczne";
            dbcolumn = new DBColumn();
            dbcolumn._name = "SWG_ID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SWG_ARTID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SWG_MAGID";
            dbcolumn._type = DBTypes.INT;

            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // Both limits use DECIMAL_9_3_, are non-nullable and default to "((0))", the
            // parenthesised form SQL Server uses for default expressions. An insert that omits
            // them therefore stores 0 for both.
            dbcolumn._name = "SWG_Maksymalny";
            dbcolumn._type = DBTypes.DECIMAL_9_3_;
            dbcolumn._is_nullable = false;
            dbcolumn._default_value = "((0))";

            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SWG_Minimalny";
            dbcolumn._type = DBTypes.DECIMAL_9_3_;
            dbcolumn._is_nullable = false;
            dbcolumn._default_value = "((0))";

            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SWG_Polozenie";
            dbcolumn._type = DBTypes.NVARCHAR_50_;

            dbcolumn._friendly_name = "Kod położenia";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SWG_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;

            table.AddColumn(dbcolumn);
            // Non-unique composite index with SWG_ARTID as key 1 and SWG_MAGID as key 2. Because
            // of that order, a seek can use it for SWG_ARTID alone or for both columns, but not
            // for SWG_MAGID alone. Several rows may share the same pair.
            dbindex = new DBIndex();
            dbindex._name = "IX_SWG_ARTIDMAGID";
            dbindex.AddField(1, "SWG_ARTID", false, false);
            dbindex.AddField(2, "SWG_MAGID", false, false);

            table.AddIndex(dbindex);

            // Clustered primary key on SWG_ID, marked as a constraint, so rows are stored in
            // SWG_ID order.
            dbindex = new DBIndex();
            dbindex._name = "PK_SWG_StanyWartosciGraniczne";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "SWG_ID", false, false);
            table.AddIndex(dbindex);
            dbcheckconstraint = new DBCheckConstraint();

            // Links SWG_ARTID to ART_Artykuly.ART_ID and SWG_MAGID to MAG_Magazyny.MAG_ID. SQL
            // Server can create these constraints only when the referenced tables and key columns
            // already exist.
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_CD_SWG_StanyWartosciGraniczne_ART_Artykuly";
            dbforeignkey._parent_column = "SWG_ARTID";
            dbforeignkey._referenced_object = "ART_Artykuly";
            dbforeignkey._referenced_column = "ART_ID";

            table.AddForeignKey(dbforeignkey);
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_CD_SWG_StanyWartosciGraniczne_MAG_Magazyny";
            dbforeignkey._parent_column = "SWG_MAGID";
            dbforeignkey._referenced_object = "MAG_Magazyny";
            dbforeignkey._referenced_column = "MAG_ID";

            table.AddForeignKey(dbforeignkey);

            return table;
        }
    }
}
