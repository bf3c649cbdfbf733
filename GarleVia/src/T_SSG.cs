/*
 * Describes the SSG_StanowiskaSprzedazyGrupy table as a DBTable with nine columns, an index on the
 * location column, a clustered primary key and one foreign key. Besides the name, type and
 * nullability, most columns also carry a friendly name and description text on their DBColumn.
 * Columns must be added before the indexes and the foreign key, which refer to them by name.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_SSG
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"SSG_StanowiskaSprzedazyGrupy";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            // SMALLINT limits the key to at most 32,767. HIDE is set only on this column in this
            // table.
            _col = new DBColumn(); _col._name = @"SSG_ID";  _col._type = DBTypes.SMALLINT;  _col._is_nullable = false;
            _col._column_prefix = DBColumnPrefixes.HIDE;
            _col._friendly_name = "Indeks";
		    _col._description = "Identyfikator grupy stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SSG_Nr";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Numer";
		    _col._description = "Numer grupy stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SSG_Skrot";  _col._type = DBTypes.NCHAR_10_;  _col._is_nullable = false;
            _col._friendly_name = "Skrót";
		    _col._description = "Skrót nazwy grupy stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SSG_Nazwa";  _col._type = DBTypes.NVARCHAR_50_;  _col._is_nullable = false;
            _col._friendly_name = "Nazwa";
		    _col._description = "Nazwa grupy stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SSG_LOKID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Lokal";
		    _col._description = "Identyfikator lokalu do którego należy grupa stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            // Both bit flags default to 0, so an insert that omits them stores 0. Because they are
            // NOT NULL, an explicit null is rejected.
            _col = new DBColumn(); _col._name = @"SSG_CzyZablokowana";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _col._friendly_name = "Zablokowana";
		    _col._description = "Flaga określająca blokadę grupy stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            
            _col = new DBColumn(); _col._name = @"SSG_CzyOperacjeAutomatyczneWHoteluNaOtwarcieZmiany";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _col._friendly_name = "Operacje automatyczne w hotelu przy otwarciu zmiany";
            _col._description = "Przy otwieraniu zmiany, zostaną uruchomione zadania związane z Housekeepingiem";
            _tbl.AddColumn(_col);
            
            // Nullability is not set here, so it follows DBColumn's default. The default
            // expression applies only when an insert leaves the column out.
            _col = new DBColumn(); _col._name = @"SSG_Opis";  _col._type = DBTypes.NVARCHAR_1000_;
            _col._default_value = @"('')";
            _col._friendly_name = "Opis";
		    _col._description = "Opis grupy stanowisk sprzedaży.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SSG_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // This is a non-unique index on the foreign key column. It lets finding the groups of
            // one LOK_Lokale row, and checking the key on delete, use an index seek.
            _idx = new DBIndex(); _idx._name = "IX_SSG_LOKID";
            _idx.AddField(1, "SSG_LOKID", false, false);
            _tbl.AddIndex(_idx);
            // The primary key is unique, clustered and created as a constraint on SSG_ID alone. It
            // is the only unique index, so SSG_Nr and SSG_Skrot may repeat.
            _idx = new DBIndex(); _idx._name = "PK_SSG_StanowiskaSprzedazyGrupy";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "SSG_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            // SSG_LOKID is NOT NULL, so every row must point at an existing LOK_ID.
            _fk = new DBForeignKey(); _fk._name = "FK_SSG_StanowiskaSprzedazyGrupy_LOK_Lokale";  _fk._parent_column = "SSG_LOKID";  _fk._referenced_object = "LOK_Lokale";  _fk._referenced_column = "LOK_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
