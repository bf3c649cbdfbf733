/*
 * Describes the SXL_SspXFel table as a DBTable. Each row pairs an SSP_StanowiskaSprzedazy row with
 * an FEL_FunkcjeEkranuListyRachunkow row and carries an order number and a parameter string. Both
 * link columns are indexed and constrained by foreign keys, and the clustered primary key is a
 * separate SXL_ID column.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_SXL
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"SXL_SspXFel";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            // The friendly name and the HIDE prefix are stored on the DBColumn exactly as given.
            _col = new DBColumn(); _col._name = @"SXL_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._column_prefix = DBColumnPrefixes.HIDE;
            _col._friendly_name = "<H>";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SXL_SSPID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Stanowisko sprzedaży";
		    _col._description = "Identyfikator stanowiska sprzedaży, do którego przypisana jest funkcja rachunku";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SXL_FELID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Funkcja listy rachunków";
		    _col._description = "Identyfikator funkcji listy rachunków, która przypisana jest do stanowiska.";
            _tbl.AddColumn(_col);
            // No index covers SXL_Kolejnosc, so two rows may hold the same order number or none at
            // all, if DBColumn's default nullability allows it.
            _col = new DBColumn(); _col._name = @"SXL_Kolejnosc";  _col._type = DBTypes.INT;
            _col._friendly_name = "Kolejność";
		    _col._description = " Liczba porządkowa okreslająca kolejność wyświetlanych funkcji.";
            _tbl.AddColumn(_col);
            // The parameters are up to 1000 characters of text with no default. Like SXL_ID, the
            // column carries the HIDE prefix.
            _col = new DBColumn(); _col._name = @"SXL_Parametry";  _col._type = DBTypes.NVARCHAR_1000_;
            _col._column_prefix = DBColumnPrefixes.HIDE;
            _col._friendly_name = "Parametry";
		    _col._description = "Dodatkowe parametry dla funkcji listy rachunków";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"SXL_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // There is a separate single-column index for each side of the pair, so lookups
            // starting from either an FEL row or an SSP row can seek.
            _idx = new DBIndex(); _idx._name = "IX_SXL_FELID";
            _idx.AddField(1, "SXL_FELID", false, false);
            _tbl.AddIndex(_idx);
            _idx = new DBIndex(); _idx._name = "IX_SXL_SSPID";
            _idx.AddField(1, "SXL_SSPID", false, false);
            _tbl.AddIndex(_idx);
            // The key is the surrogate SXL_ID, not the SSPID and FELID pair, so the schema allows
            // the same function to be assigned to the same station more than once.
            _idx = new DBIndex(); _idx._name = "PK_SXL_SspXFel";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "SXL_ID", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();
            // Both link columns are NOT NULL, so every row must match existing FEL_ID and SSP_ID
            // values.
            _fk = new DBForeignKey(); _fk._name = "FK_CD_SXL_SspXFel_FEL_FunkcjeEkranuListyRachunkow";  _fk._parent_column = "SXL_FELID";  _fk._referenced_object = "FEL_FunkcjeEkranuListyRachunkow";  _fk._referenced_column = "FEL_ID";
            _tbl.AddForeignKey(_fk);
            _fk = new DBForeignKey(); _fk._name = "FK_CD_SXL_SspXFel_SSP_StanowiskaSprzedazy";  _fk._parent_column = "SXL_SSPID";  _fk._referenced_object = "SSP_StanowiskaSprzedazy";  _fk._referenced_column = "SSP_ID";
            _tbl.AddForeignKey(_fk);

            return _tbl;
        }
    }
}
