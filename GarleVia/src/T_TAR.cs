/*
 * Builds the DBTable for TAR_Taryfy, which has a tiny key, a required name, a DECIMAL_9_4_ markup
 * column and a timestamp. The only index is the clustered primary key, and the table has no
 * foreign keys, so nothing here ties it to other tables.
 */
namespace GarleVia
{
    public class T_TAR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "TAR_Taryfy";
            dbcolumn = new DBColumn();
            dbcolumn._name = "TAR_ID";
            // In SQL Server TINYINT holds 0 to 255, so this key allows at most 256 distinct rows.
            // Any column elsewhere that references TAR_ID must use the same type.
            dbcolumn._type = DBTypes.TINYINT;
            dbcolumn._is_nullable = false;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = " ID Taryfy";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "TAR_Nazwa";
            dbcolumn._type = DBTypes.NVARCHAR_50_;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Nazwa taryfy";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "TAR_Narzut";
            // TAR_Narzut is non-nullable with no default, so every insert must supply a value.
            dbcolumn._type = DBTypes.DECIMAL_9_4_;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Narzut procentowy na rozmowy";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "TAR_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;
            dbcolumn._is_nullable = false;
            table.AddColumn(dbcolumn);

            dbindex = new DBIndex();
            dbindex._name = "PK_TAR_Taryfy";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "TAR_ID", false, false);
            table.AddIndex(dbindex);
            dbcheckconstraint = new DBCheckConstraint();
            dbforeignkey = new DBForeignKey();

            return table;
        }
    }
}
