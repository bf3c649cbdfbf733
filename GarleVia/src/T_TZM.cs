/*
 * Describes the TZM_TabeleZmiany table as a DBTable. It has no surrogate ID, so its clustered
 * primary key is the table name column itself. It also has a change date, a computer name, and
 * three sync counters with 0 defaults.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_TZM
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"TZM_TabeleZmiany";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            // VARCHAR rather than NVARCHAR, so names are stored in a non-Unicode code page. The
            // 100-character limit also caps the key.
            _col = new DBColumn(); _col._name = @"TZM_NazwaTabeli";  _col._type = DBTypes.VARCHAR_100_;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"TZM_DataZmiany";  _col._type = DBTypes.DATETIME;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"TZM_NazwaKomputera";  _col._type = DBTypes.NVARCHAR_100_;
            _tbl.AddColumn(_col);
            // The three sync columns default to 0 when omitted. TZM_SyncS and TZM_SyncM are
            // BIGINT, while TZM_SyncT is TINYINT, holding only 0 to 255.
            _col = new DBColumn(); _col._name = @"TZM_SyncS";  _col._type = DBTypes.BIGINT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"TZM_SyncM";  _col._type = DBTypes.BIGINT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"TZM_SyncT";  _col._type = DBTypes.TINYINT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // Keying on the name allows only one row per table name. A second insert with the same
            // name is rejected, so later changes must update that row.
            _idx = new DBIndex(); _idx._name = "PK_TZM_TabeleZmiany";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "TZM_NazwaTabeli", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();

            return _tbl;
        }
    }
}
