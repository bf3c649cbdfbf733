/*
 * Describes the ULO_Ulotki table as a DBTable: seven columns, an index on the area column, a
 * clustered BIGINT primary key, and foreign keys to OBS_Obszary and OPR_Operatorzy. CreateTable
 * adds columns before the indexes and keys that name them.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_ULO
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"ULO_Ulotki";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"ULO_ID";  _col._type = DBTypes.BIGINT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"ULO_OBSID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // SMALLDATETIME stores values to the minute, so seconds are not kept.
            _col = new DBColumn(); _col._name = @"ULO_Data";  _col._type = DBTypes.SMALLDATETIME;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"ULO_OPRID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // The quantity is NOT NULL, but no check constraint limits it, so the schema accepts
            // zero or negative values.
            _col = new DBColumn(); _col._name = @"ULO_ILosc";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // An insert that omits this flag stores 0.
            _col = new DBColumn(); _col._name = @"ULO_CzyWyslane";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"ULO_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // Only ULO_OBSID gets an index. ULO_OPRID has a foreign key below but no index of its
            // own.
            _idx = new DBIndex(); _idx._name = "IX_ULOOBSID";
            _idx.AddField(1, "ULO_OBSID", false, false);
            _tbl.AddIndex(_idx);
            _idx = new DBIndex(); _idx._name = "PK_ULO_Ulotki";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "ULO_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            _fk = new DBForeignKey(); _fk._name = "FK_ULO_Ulotki_OBS_Obszary";  _fk._parent_column = "ULO_OBSID";  _fk._referenced_object = "OBS_Obszary";  _fk._referenced_column = "OBS_ID";
            _tbl.AddForeignKey(_fk);
            // Both foreign key columns are NOT NULL, so each row must match an existing OBS_ID and
            // OPR_ID.
            _fk = new DBForeignKey(); _fk._name = "FK_ULO_Ulotki_OPR_Operatorzy";  _fk._parent_column = "ULO_OPRID";  _fk._referenced_object = "OPR_Operatorzy";  _fk._referenced_column = "OPR_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
