/*
 * Returns a new DBTable describing POP_PowodyPrzyjazduDoHotelu. It holds an integer key, a
 * required name of up to 50 characters and a timestamp column, uses the key as its clustered
 * primary key, and has no foreign keys.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_POP
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "POP_PowodyPrzyjazduDoHotelu";

            DBColumn _DBColumn;
            
            _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "POP_ID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._column_prefix = DBColumnPrefixes.HIDE;
            _DBColumn._friendly_name = " ID";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "POP_Nazwa";
            _DBColumn._type = DBTypes.NVARCHAR_50_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Nazwa";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // POP_Timestamp is non-nullable and, unlike the two columns above, gets no friendly
            // name.
            _DBColumn._name = "POP_Timestamp";
            _DBColumn._type = DBTypes.TIMESTAMP;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;

            // The primary key is a unique, clustered constraint index on POP_ID alone. Its field
            // name is a string, so it must stay equal to the column name given above.
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_POP_PowodyPrzyjazduDoHotelu";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "POP_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            return _DBTable;
        }
    }
}
