/*
 * Describes the URU_UstFiltrowRapUniwPOS table as a DBTable: an ID and name, six unbounded text
 * columns, an hour range, a day-of-week text, and a timestamp. There is a clustered primary key
 * and no foreign keys or checks. Each call returns a new object.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_URU
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"URU_UstFiltrowRapUniwPOS";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"URU_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_Nazwa";  _col._type = DBTypes.NVARCHAR_50_;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // The six columns U1 to U6 are NVARCHAR_MAX with no default or nullability set. The
            // schema puts no length limit or structure on their contents.
            _col = new DBColumn(); _col._name = @"URU_U1";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_U2";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_U3";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_U4";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_U5";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_U6";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            // No check constraint covers URU_GodzOd or URU_GodzDo, so the schema does not enforce
            // a range or that one is below the other.
            _col = new DBColumn(); _col._name = @"URU_GodzOd";  _col._type = DBTypes.INT;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_GodzDo";  _col._type = DBTypes.INT;
            _tbl.AddColumn(_col);
            // The days are kept as up to 50 characters of text, which the schema does not
            // validate.
            _col = new DBColumn(); _col._name = @"URU_DniTygodnia";  _col._type = DBTypes.NVARCHAR_50_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"URU_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // The primary key is the only index, so URU_Nazwa is not kept unique.
            _idx = new DBIndex(); _idx._name = "PK_URU_UstFiltrowRapUniwPOS";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "URU_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();

            return _tbl;
        }
    }
}
