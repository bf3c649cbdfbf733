/*
 * Returns a new DBTable describing RXF_RZNxFVN, a link table whose rows pair an
 * RZN_RezerwacjeNaglowki row with an FVN_FakturyVATNaglowki row. The pairing uses two required
 * BIGINT columns, and each row also has a sent flag and a timestamp. Indexes are added before
 * foreign keys, and both refer to columns only by their string names.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_RXF
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "RXF_RZNxFVN";

            DBColumn _DBColumn;

            _DBColumn = new DBColumn();
            _DBColumn._name = "RXF_ID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RXF_RZNID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RXF_FVNID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RXF_CzyWyslane";
            _DBColumn._type = DBTypes.BIT;
            _DBColumn._is_nullable = false;
            // ((0)) is the default expression, so a row inserted without RXF_CzyWyslane starts
            // with the flag at zero.
            _DBColumn._default_value = "((0))";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RXF_Timestamp";
            _DBColumn._type = DBTypes.TIMESTAMP;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;
            // The fields are numbered 1 and 2 in the calls, with RXF_RZNID leading. Such an index
            // serves lookups by RXF_RZNID alone or by the pair, but not by RXF_FVNID alone. It
            // does not set _is_unique, so as far as this index goes the same pair may occur in
            // several rows.
            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_RXF_DOdatkowy";
            _DBIndex.AddField(1, "RXF_RZNID", false, false);
            _DBIndex.AddField(2, "RXF_FVNID", false, false);
            _DBTable.AddIndex(_DBIndex);

            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_RXF_RZNxFVN";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "RXF_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            // ForeignKeys
            DBForeignKey _DBForeignKey;

            // Both link columns are BIGINT, so the referenced FVN_ID and RZN_ID must also be
            // BIGINT for these foreign keys to match types.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RXF_RZNxFVN_FVN_FakturyVATNaglowki";
            _DBForeignKey._parent_column = "RXF_FVNID";
            _DBForeignKey._referenced_object = "FVN_FakturyVATNaglowki";
            _DBForeignKey._referenced_column = "FVN_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RXF_RZNxFVN_RZN_RezerwacjeNaglowki";
            _DBForeignKey._parent_column = "RXF_RZNID";
            _DBForeignKey._referenced_object = "RZN_RezerwacjeNaglowki";
            _DBForeignKey._referenced_column = "RZN_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            return _DBTable;
        }
    }
}
