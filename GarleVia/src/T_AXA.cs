/*
 * Builds and returns a DBTable description of the AXA_ArtXArc table. Each row links one
 * ART_Artykuly row to one ARC_ArtykulyCechy row and holds a numeric value and a text value for
 * that pair. CreateTable is static and keeps no state, so every call fills a new object. It sets
 * the table name, adds six columns in the order written, then two indexes, two check constraints
 * and two foreign keys, and hands the object back to the caller.
 */
using System.Windows.Forms;
using ADONET = System.Data.SqlClient;

namespace GarleVia {
    public class T_AXA {

        /// <summary>
        /// All names, types and rules come from literals inside this method, so changing the table
        /// layout means editing these blocks.
        /// </summary>
        public static DBTable CreateTable() {
            DBTable _table_info = new DBTable();

            _table_info._Name = "AXA_ArtXArc";

            DBColumn _dbcolumn = new DBColumn();

            {
                // Each block starts from a fresh DBColumn. Settings from the previous column, such
                // as _is_nullable or _default_value, therefore cannot leak into this one.
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXA_ID";
                _dbcolumn._type = DBTypes.INT;
                _dbcolumn._is_nullable = false;
                // AXA_ID carries the HIDE prefix and is also the clustered primary key below. The
                // first check constraint requires it to be greater than zero.
                _dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
                _dbcolumn._friendly_name = "Indeks";
                _dbcolumn._description = "Klucz główny w tabeli powiązań artykułów z ich cechami.";
                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXA_ARTID";
                _dbcolumn._type = DBTypes.INT;
                _dbcolumn._is_nullable = false;
                _dbcolumn._friendly_name = "Artykuł";
                _dbcolumn._description = " Wskazanie na artykuł, któremu przypisywana jest wartość cechy.";
                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXA_ARCID";
                // AXA_ARCID is SMALLINT while AXA_ARTID is INT. It is the parent column of the
                // foreign key to ARC_ArtykulyCechy.ARC_ID below, so its values must exist there.
                _dbcolumn._type = DBTypes.SMALLINT;
                _dbcolumn._is_nullable = false;
                _dbcolumn._friendly_name = "Cecha artykułu";
                _dbcolumn._description = " Wskazanie na cechę artykułu, której przypisywana jest wartość.";
                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXA_Wartosc";
                _dbcolumn._type = DBTypes.DECIMAL_19_6_;
                _dbcolumn._is_nullable = false;
                // The default of 0 lies inside the non-negative check declared below, so an insert
                // that omits the value still passes it.
                _dbcolumn._default_value = "((0))";
                _dbcolumn._friendly_name = "Wartość cechy";
                _dbcolumn._description = " Wartość danej cechy przypisanej do artykułu.";
                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXA_WartoscText";
                // The text value does not set _is_nullable, so it keeps whatever a new DBColumn
                // starts with, unlike the other data columns here.
                _dbcolumn._type = DBTypes.NVARCHAR_100_;
                _dbcolumn._friendly_name = "Wartość tekstowa";
                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXA_Timestamp";
                _dbcolumn._type = DBTypes.TIMESTAMP;
                _dbcolumn._is_nullable = false;
                _table_info.AddColumn(_dbcolumn);
            }

            DBIndex _dbindex = new DBIndex();
            {

                _dbindex = new DBIndex();
                _dbindex._name = "IX_AXA_ArtXArc";
                // This index is unique over AXA_ARTID and AXA_ARCID together, so an article can
                // hold a given feature at most once. For example, a second row for article 5 with
                // feature 2 is rejected, while article 5 with feature 3 is accepted.
                _dbindex._is_unique = true;
                _dbindex._is_constraint = true;
                // The field numbers 1 and 2 set the order of the two key columns within the index.
                _dbindex.AddField(1, "AXA_ARTID", false, false);
                _dbindex.AddField(2, "AXA_ARCID", false, false);
                _table_info.AddIndex(_dbindex);
            }
            {
                _dbindex = new DBIndex();
                _dbindex._name = "PK_AXA_ArtXArc";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "AXA_ID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();

            {
                _checkConstraint = new DBCheckConstraint();
                _checkConstraint._name = "CK_AXA_IDWiekszeODZera";
                // The comparison is strict, so an AXA_ID of 0 fails and 1 passes.
                _checkConstraint._text = "([AXA_ID]>(0))";
                _table_info.AddCheckConstraint(_checkConstraint);
            }

            {
                _checkConstraint = new DBCheckConstraint();
                _checkConstraint._name = "CK_AXA_WartoscCechNieujemna";
                // The comparison is non-strict, so 0 passes while any negative value, such as
                // -0.5, is rejected.
                _checkConstraint._text = "([AXA_Wartosc]>=(0))";
                _table_info.AddCheckConstraint(_checkConstraint);
            }

            DBForeignKey _dbForeignKey = new DBForeignKey();

            {
                _dbForeignKey = new DBForeignKey();
                // Both foreign keys run from this table's reference columns to the ID column of
                // the referenced table, so a row can only name an existing feature and an existing
                // article.
                _dbForeignKey._name = "FK_CD_AXA_ArtXArc_ARC_ArtykulyCechy";
                _dbForeignKey._parent_column = "AXA_ARCID";
                _dbForeignKey._referenced_object = "ARC_ArtykulyCechy";
                _dbForeignKey._referenced_column = "ARC_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_CD_AXA_ArtXArc_ART_Artykuly";
                _dbForeignKey._parent_column = "AXA_ARTID";
                _dbForeignKey._referenced_object = "ART_Artykuly";
                _dbForeignKey._referenced_column = "ART_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            return _table_info;
        }
    }
}
