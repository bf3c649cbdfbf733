/*
 * Builds the schema description of the SNS_SpisyZNaturySuperaty table as a DBTable and returns it.
 * The static CreateTable sets the table name, adds nine columns, then four indexes, then one
 * foreign key. Nothing is shared between calls, so each call returns a new object. Indexes and the
 * foreign key name their columns only by string, so renaming a column means changing every string
 * that refers to it.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_SNS
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"SNS_SpisyZNaturySuperaty";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            // Each column starts from a new DBColumn, so nullability, defaults and other settings
            // from the previous column are not carried over. A column that never sets
            // _is_nullable, such as SNS_SNLID, keeps whatever DBColumn holds by default.
            _col = new DBColumn(); _col._name = @"SNS_ID";  _col._type = DBTypes.BIGINT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_DMNID";  _col._type = DBTypes.BIGINT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_SNLID";  _col._type = DBTypes.BIGINT;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_PTMID";  _col._type = DBTypes.BIGINT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_DSLID";  _col._type = DBTypes.BIGINT;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_DMLIDNadrzedny";  _col._type = DBTypes.BIGINT;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_IloscJMZ";  _col._type = DBTypes.DECIMAL_19_9_;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_CzyWyslane";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            // The default is stored as SQL expression text, so an insert that omits this flag
            // stores 0.
            _col._default_value = @"((0))";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SNS_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // A fill factor of 80 fills index pages to 80 percent when the index is built, leaving
            // 20 percent free for later inserts; the other indexes here leave it unset. The first
            // AddField argument is the field's position in the index key, counting from 1.
            _idx = new DBIndex(); _idx._name = "IX_SNS_PTMID";  _idx._index_fill_factor = 80;
            _idx.AddField(1, "SNS_PTMID", false, false);
            _tbl.AddIndex(_idx);
            _idx = new DBIndex(); _idx._name = "IX_SNSDMNID";
            _idx.AddField(1, "SNS_DMNID", false, false);
            _tbl.AddIndex(_idx);
            _idx = new DBIndex(); _idx._name = "IX_SNSSNLID";
            _idx.AddField(1, "SNS_SNLID", false, false);
            _tbl.AddIndex(_idx);
            _idx = new DBIndex(); _idx._name = "PK_SNS_SpisyZNaturySuperaty";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "SNS_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            // SNS_SNLID is the only column with a foreign key here. SNS_DMNID and SNS_PTMID are
            // indexed but get none. The database checks the key only when SNS_SNLID is not null.
            _fk = new DBForeignKey(); _fk._name = "FK_SNS_SpisyZNaturySuperaty_SNL_SpisyZNaturyLinijki";  _fk._parent_column = "SNS_SNLID";  _fk._referenced_object = "SNL_SpisyZNaturyLinijki";  _fk._referenced_column = "SNL_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
