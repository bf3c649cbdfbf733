/*
 * Describes the STY_Strony table as a DBTable: ten columns, a clustered primary key on STY_ID, and
 * foreign keys to OBR_Obrazki and STA_Stanowiska. CreateTable builds a new object on each call and
 * adds columns before the key definitions that name them.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_STY
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"STY_Strony";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"STY_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"STY_Nazwa";  _col._type = DBTypes.NVARCHAR_50_;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // STY_Slug has no unique index, so the schema does not reject two rows with the same
            // value.
            _col = new DBColumn(); _col._name = @"STY_Slug";  _col._type = DBTypes.NVARCHAR_200_;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // STY_CzyWidoczna is NOT NULL but has no default, so every insert must give it a
            // value.
            _col = new DBColumn(); _col._name = @"STY_CzyWidoczna";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // Nullability is left at DBColumn's default. The foreign key to OBR_ID is checked only
            // when a value is present.
            _col = new DBColumn(); _col._name = @"STY_OBRID";  _col._type = DBTypes.INT;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"STY_KodDodatkowy";  _col._type = DBTypes.NVARCHAR_MAX_;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"STY_STAID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _tbl.AddColumn(_col);
            // TINYINT holds 0 to 255. An insert that omits STY_Rodzaj stores 0.
            _col = new DBColumn(); _col._name = @"STY_Rodzaj";  _col._type = DBTypes.TINYINT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _tbl.AddColumn(_col);
            // There is no default here, so the value is only what inserts and updates supply.
            _col = new DBColumn(); _col._name = @"STY_DataModyfikacji";  _col._type = DBTypes.DATETIME;
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"STY_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            _idx = new DBIndex(); _idx._name = "PK_STY_Strony";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "STY_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            _fk = new DBForeignKey(); _fk._name = "FK_STY_Strony_OBR_Obrazki";  _fk._parent_column = "STY_OBRID";  _fk._referenced_object = "OBR_Obrazki";  _fk._referenced_column = "OBR_ID";
            _tbl.AddForeignKey(_fk);
            // STY_STAID is NOT NULL, so each row must reference an existing STA_ID.
            _fk = new DBForeignKey(); _fk._name = "FK_STY_Strony_STA_Stanowiska";  _fk._parent_column = "STY_STAID";  _fk._referenced_object = "STA_Stanowiska";  _fk._referenced_column = "STA_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
