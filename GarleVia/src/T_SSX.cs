/*
 * Describes the SSX_SchematySurowcowPowiazania table as a DBTable: five columns, a clustered
 * primary key, and two foreign keys. Together they tie each row to one
 * SSN_SchematySurowcowNaglowki header and one LOK_Lokale location. The foreign keys are added
 * after the columns they name.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_SSX
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"SSX_SchematySurowcowPowiazania";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"SSX_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._column_prefix = DBColumnPrefixes.HIDE;
            _col._friendly_name = " ID rekordu";
            _tbl.AddColumn(_col);
            // This column is NOT NULL and hidden through DBColumnPrefixes.HIDE. Through the
            // foreign key below, it must match an existing SSN_ID.
            _col = new DBColumn(); _col._name = @"SSX_SSNID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._column_prefix = DBColumnPrefixes.HIDE;
            _col._friendly_name = " powiązanie do nagłowka";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SSX_LOKID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Lokal";
            _tbl.AddColumn(_col);
            // This description is NOT NULL and has no default, so every insert must supply it.
            // This differs from the other Opis columns in this set, which are nullable.
            _col = new DBColumn(); _col._name = @"SSX_Opis";  _col._type = DBTypes.NVARCHAR_1000_;  _col._is_nullable = false;
            _col._friendly_name = "Opis";
            _tbl.AddColumn(_col);
            // Unlike the timestamp columns in most of these tables, this one does not set
            // _is_nullable, so it keeps DBColumn's default.
            _col = new DBColumn(); _col._name = @"SSX_Timestamp";  _col._type = DBTypes.TIMESTAMP;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // The primary key is the only index. SSX_SSNID and SSX_LOKID get no index of their
            // own, and nothing stops the same header and location pair from repeating.
            _idx = new DBIndex(); _idx._name = "PK_SSX_SchematySurowcowPowiazania";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "SSX_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            _fk = new DBForeignKey(); _fk._name = "FK_SSX_SchematySurowcowPowiazania_LOK_Lokale";  _fk._parent_column = "SSX_LOKID";  _fk._referenced_object = "LOK_Lokale";  _fk._referenced_column = "LOK_ID";
            _tbl.AddForeignKey(_fk);
            // With both foreign keys in place, a header or location row cannot be deleted while an
            // SSX row still points at it, unless the key is set up to cascade.
            _fk = new DBForeignKey(); _fk._name = "FK_SSX_SchematySurowcowPowiazania_SSN_SchematySurowcowNaglowki";  _fk._parent_column = "SSX_SSNID";  _fk._referenced_object = "SSN_SchematySurowcowNaglowki";  _fk._referenced_column = "SSN_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
