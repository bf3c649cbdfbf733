/*
 * Describes the small TSF_TypySystemowFK table as a DBTable: an ID and a name, a clustered primary
 * key, and one check constraint. There are no foreign keys or timestamp column.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_TSF
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"TSF_TypySystemowFK";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"TSF_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "ID systemu F-K";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"TSF_Nazwa";  _col._type = DBTypes.NVARCHAR_50_;
            _col._friendly_name = "Nazwa systemu F-K";
		    _col._description = "Nazwa rodzaju systemu FK";
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            _idx = new DBIndex(); _idx._name = "PK_TSF_TypySystemowFK";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "TSF_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();
            // The check rejects any ID that is not positive. An ID of 0 or -3 fails, and 1 passes.
            _ck = new DBCheckConstraint(); _ck._name = "TSF_IDWiekszeODZera";  _ck._text = @"([TSF_ID]>(0))";
            _tbl.AddCheckConstraint(_ck);

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();

            return _tbl;
        }
    }
}
