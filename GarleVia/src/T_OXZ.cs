/*
 * Builds and returns an in-memory definition of the OXZ_OprXZas table. It has five columns, two
 * single-column lookup indexes, a clustered primary key, and two foreign keys, so each row ties
 * one OPR_Operatorzy row to one ZAS_Zasoby row. Columns are added first, then the indexes and
 * foreign keys, which refer to those columns only by string. A renamed column must therefore be
 * renamed in every later string that mentions it, because nothing in this method checks that they
 * match. Each call creates a new DBTable.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_OXZ
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "OXZ_OprXZas";

            DBColumn _DBColumn;
            
            _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "OXZ_ID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._column_prefix = DBColumnPrefixes.HIDE;
            _DBColumn._friendly_name = "<H>";
            _DBTable.AddColumn(_DBColumn);

            // The two descriptions say this column holds the operator to be linked and OXZ_ZASID
            // holds the resource that operator uses. Both are non-nullable, so a link row cannot
            // be stored with either side missing.
            _DBColumn = new DBColumn();
            _DBColumn._name = "OXZ_OPRID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Operator";
            _DBColumn._description = "Operator do powiązania z zasobem";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "OXZ_ZASID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Zasób";
            _DBColumn._description = "Zasób używany przez danego operatora";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "OXZ_Opis";
            _DBColumn._type = DBTypes.NVARCHAR_1000_;
            _DBColumn._friendly_name = "Opis";
            _DBColumn._description = "Dodatkowy opis powiązania operatora z zasobem";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "OXZ_Timestamp";
            _DBColumn._type = DBTypes.TIMESTAMP;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;

            // Neither lookup index sets _is_unique, and no index spans OXZ_OPRID and OXZ_ZASID
            // together. These definitions alone therefore allow the same operator and resource
            // pair to appear in more than one row.
            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_OXZ_OPRID";
            _DBIndex.AddField(1, "OXZ_OPRID", false, false);
            _DBTable.AddIndex(_DBIndex);

            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_OXZ_ZASID";
            _DBIndex.AddField(1, "OXZ_ZASID", false, false);
            _DBTable.AddIndex(_DBIndex);

            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_OXZ_OprXZas";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "OXZ_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            // ForeignKeys
            DBForeignKey _DBForeignKey;

            // The referenced table and column are given as plain strings, so they must match the
            // names the OPR_Operatorzy definition actually uses.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_CD_OXZ_OprXZas_OPR_Operatorzy";
            _DBForeignKey._parent_column = "OXZ_OPRID";
            _DBForeignKey._referenced_object = "OPR_Operatorzy";
            _DBForeignKey._referenced_column = "OPR_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_CD_OXZ_OprXZas_ZAS_Zasoby";
            _DBForeignKey._parent_column = "OXZ_ZASID";
            _DBForeignKey._referenced_object = "ZAS_Zasoby";
            _DBForeignKey._referenced_column = "ZAS_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            return _DBTable;
        }
    }
}
