/*
 * Builds the DBTable for SXY_StoXOpr, where each row pairs one OPR_Operatorzy id with one
 * STO_Stoliki id. A unique index stops the same pair from being stored twice. Two foreign keys tie
 * each side to its parent table, and SXY_ID is the clustered primary key.
 */
namespace GarleVia
{
    public class T_SXY
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "SXY_StoXOpr";
            dbcolumn = new DBColumn();
            dbcolumn._name = "SXY_ID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            // The key and the operator column carry the HIDE prefix together with a friendly name.
            // SXY_STOID has only a friendly name.
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = "ID";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SXY_OPRID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = "Operator";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SXY_STOID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Stolik";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "SXY_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;
            dbcolumn._is_nullable = false;
            table.AddColumn(dbcolumn);
            // Unique on the ordered pair (SXY_OPRID, SXY_STOID). For example, operator 5 with
            // stolik 9 is accepted once and refused the second time, while operator 5 with stolik
            // 10 is still allowed.
            dbindex = new DBIndex();
            dbindex._name = "IX_SXY_OPR_STO";
            dbindex._is_unique = true;
            dbindex.AddField(1, "SXY_OPRID", false, false);
            dbindex.AddField(2, "SXY_STOID", false, false);

            table.AddIndex(dbindex);

            // Clustered primary key on SXY_ID, so the surrogate id, not the pair, decides the
            // physical row order.
            dbindex = new DBIndex();
            dbindex._name = "PK_SXY_StoXOpr";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "SXY_ID", false, false);
            table.AddIndex(dbindex);
            dbcheckconstraint = new DBCheckConstraint();

            // Each foreign key requires the referenced row to exist. An insert with an OPRID
            // missing from OPR_Operatorzy, or a STOID missing from STO_Stoliki, is refused.
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_SXY_StoXOpr_OPR_Operatorzy";
            dbforeignkey._parent_column = "SXY_OPRID";
            dbforeignkey._referenced_object = "OPR_Operatorzy";
            dbforeignkey._referenced_column = "OPR_ID";

            table.AddForeignKey(dbforeignkey);
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_SXY_StoXOpr_STO_Stoliki";
            dbforeignkey._parent_column = "SXY_STOID";
            dbforeignkey._referenced_object = "STO_Stoliki";
            dbforeignkey._referenced_column = "STO_ID";

            table.AddForeignKey(dbforeignkey);

            return table;
        }
    }
}
