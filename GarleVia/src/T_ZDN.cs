/*
 * Builds the DBTable for ZDN_ZywienieDietyNazwy. Each row gives a name to one ZDI_ZywienieDiety
 * row in one JEZ_Jezyki language. Two foreign keys enforce those parents, a composite index speeds
 * lookups by the pair, and ZDN_ID is the clustered primary key.
 */
namespace GarleVia
{
    public class T_ZDN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "ZDN_ZywienieDietyNazwy";
            dbcolumn = new DBColumn();
            dbcolumn._name = "ZDN_ID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = "<H>";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZDN_ZDIID";
            // SMALLINT here and TINYINT for ZDN_JEZID. SQL Server requires a foreign key column to
            // have the same type as the column it references, so these types must match ZDI_ID and
            // JEZ_ID.
            dbcolumn._type = DBTypes.SMALLINT;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Dieta";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZDN_JEZID";
            dbcolumn._type = DBTypes.TINYINT;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Język";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZDN_Nazwa";
            dbcolumn._type = DBTypes.NVARCHAR_50_;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Nazwa";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZDN_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;
            dbcolumn._is_nullable = false;
            table.AddColumn(dbcolumn);
            // Composite index with ZDIID first and JEZID second. It is not unique, so nothing here
            // stops two names for the same diet and language.
            dbindex = new DBIndex();
            dbindex._name = "IX_ZDN_ZDIIDJEZID";
            dbindex.AddField(1, "ZDN_ZDIID", false, false);
            dbindex.AddField(2, "ZDN_JEZID", false, false);
            table.AddIndex(dbindex);

            // Clustered primary key on the hidden surrogate ZDN_ID.
            dbindex = new DBIndex();
            dbindex._name = "PK_ZDN_ZywienieDietyNazwy";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "ZDN_ID", false, false);
            table.AddIndex(dbindex);
            dbcheckconstraint = new DBCheckConstraint();

            // The language key is added before the diet key. Either constraint refuses a row whose
            // parent id does not exist.
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_ZDN_ZywienieDietyNazwy_JEZ_Jezyki";
            dbforeignkey._parent_column = "ZDN_JEZID";
            dbforeignkey._referenced_object = "JEZ_Jezyki";
            dbforeignkey._referenced_column = "JEZ_ID";

            table.AddForeignKey(dbforeignkey);
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_ZDN_ZywienieDietyNazwy_ZDI_ZywienieDiety";
            dbforeignkey._parent_column = "ZDN_ZDIID";
            dbforeignkey._referenced_object = "ZDI_ZywienieDiety";
            dbforeignkey._referenced_column = "ZDI_ID";

            table.AddForeignKey(dbforeignkey);

            return table;
        }
    }
}
