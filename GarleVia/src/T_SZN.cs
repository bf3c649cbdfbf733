/*
 * Describes the SZN_SchematyZywieniaNaglowki table as a DBTable: seven columns with friendly
 * names, a clustered primary key on SZN_ID, and a foreign key from the diet column to
 * ZDI_ZywienieDiety. The method is called without any setup and returns a new object each time.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_SZN
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"SZN_SchematyZywieniaNaglowki";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"SZN_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Indeks";
		    _col._description = " Identyfikator tabeli nagłówków schematów żywienia.";
            _tbl.AddColumn(_col);
            // SZN_Skrot and SZN_Nazwa are NOT NULL, but no unique index covers them, so duplicates
            // are not rejected.
            _col = new DBColumn(); _col._name = @"SZN_Skrot";  _col._type = DBTypes.NCHAR_10_;  _col._is_nullable = false;
            _col._friendly_name = "Skrót";
		    _col._description = "Skrót nazwy - symbol - schematu żywienia.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SZN_Nazwa";  _col._type = DBTypes.NVARCHAR_50_;  _col._is_nullable = false;
            _col._friendly_name = "Nazwa";
		    _col._description = "Nazwa schematu żywienia.";
            _tbl.AddColumn(_col);
            // This is a SMALLINT foreign key. SQL Server requires its type to match the referenced
            // ZDI_ID column, so the two must change together.
            _col = new DBColumn(); _col._name = @"SZN_ZDIID";  _col._type = DBTypes.SMALLINT;
            _col._friendly_name = "Dieta";
		    _col._description = "Identyfikator diety, relacja do tabeli diety.";
            _tbl.AddColumn(_col);
            // No nullability or default is set, so both follow DBColumn's defaults.
            _col = new DBColumn(); _col._name = @"SZN_Opis";  _col._type = DBTypes.NVARCHAR_1000_;
            _col._friendly_name = "Opis";
		    _col._description = "Opis schematu żywienia.";
            _tbl.AddColumn(_col);
            // An insert that omits this flag stores 0. Because it is NOT NULL, null is never
            // stored.
            _col = new DBColumn(); _col._name = @"SZN_CzyDoZamawianaSurowcow";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _col._friendly_name = "Czy do zamawiania surowców ?";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SZN_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            _idx = new DBIndex(); _idx._name = "PK_SZN_SchematyZywieniaNaglowki";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "SZN_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            // Unless SZN_ZDIID is null, it must equal an existing ZDI_ID.
            _fk = new DBForeignKey(); _fk._name = "FK_SZN_SchematyZywieniaNaglowki_ZDI_ZywienieDiety";  _fk._parent_column = "SZN_ZDIID";  _fk._referenced_object = "ZDI_ZywienieDiety";  _fk._referenced_column = "ZDI_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
