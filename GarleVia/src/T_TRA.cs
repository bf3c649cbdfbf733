/*
 * Builds the DBTable for TRA_Trasy. It holds a hidden INT key, a number, a required name, a BIT
 * flag and a hidden timestamp, with a clustered primary key on TRA_ID. Nothing here makes TRA_Nr
 * or TRA_Nazwa unique, so several rows may share a number or a name.
 */
namespace GarleVia
{
    public class T_TRA
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "TRA_Trasy";
            dbcolumn = new DBColumn();
            dbcolumn._name = "TRA_ID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = " ID";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // Non-nullable with a default of 0. Rows inserted without a number all get 0, and
            // since no unique index exists they do not collide.
            dbcolumn._name = "TRA_Nr";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            dbcolumn._default_value = "((0))";
            dbcolumn._friendly_name = "Numer trasy";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "TRA_Nazwa";
            dbcolumn._type = DBTypes.NVARCHAR_50_;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Nazwa trasy";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // Non-nullable BIT defaulting to 0, so an insert that omits the flag stores 0 rather
            // than failing.
            dbcolumn._name = "TRA_CzyZablokowany";
            dbcolumn._type = DBTypes.BIT;
            dbcolumn._is_nullable = false;
            dbcolumn._default_value = "((0))";
            dbcolumn._friendly_name = "Czy zablokowana ?";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // The timestamp column is hidden like the key. Unlike the other columns, its
            // nullability is not set here.
            dbcolumn._name = "TRA_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = " Timestamp";
            table.AddColumn(dbcolumn);

            dbindex = new DBIndex();
            dbindex._name = "PK_TRA_Trasy";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "TRA_ID", false, false);
            table.AddIndex(dbindex);
            dbcheckconstraint = new DBCheckConstraint();
            dbforeignkey = new DBForeignKey();

            return table;
        }
    }
}
