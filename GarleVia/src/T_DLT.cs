/*
 * Builds a DBTable description of DLT_DokumentySprzedazyLinijkiTypyPozycji, a small lookup table
 * of position types with a TINYINT key, a symbol and a type name. The static CreateTable adds
 * three columns and a clustered primary key on DLT_ID, then returns the new object. It declares no
 * check constraint, no foreign key and, unlike the other tables here, no Timestamp column.
 */
using System.Windows.Forms;
using ADONET = System.Data.SqlClient;

namespace GarleVia {
    public class T_DLT {
        public static DBTable CreateTable()//structure for table DLT_DokumentySprzedazyLinijkiTypyPozycji
        {
            DBTable _table_info = new DBTable();

            _table_info._Name = "DLT_DokumentySprzedazyLinijkiTypyPozycji";

            DBColumn _dbcolumn = new DBColumn();

            {
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DLT_ID";
                    // The key is a TINYINT hidden through the HIDE prefix. No check constraint
                    // bounds it, so this description does not reject 0.
                    _dbcolumn._type = DBTypes.TINYINT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
                    _dbcolumn._friendly_name = "Indeks";
                    _dbcolumn._description = "Identyfikator tabeli określającej typy sprzedanych artykułów (klucz główny) .";
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DLT_Skrot";
                    _dbcolumn._type = DBTypes.NCHAR_10_;
                    // The symbol and the type name are both required and have no default. Neither
                    // has a unique index, so two types may share a symbol or a name.
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Symbol";
                    _dbcolumn._description = " Symbol lub skrót typu pozycji dokumentu sprzedaży.";
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DLT_TypPozycji";
                    _dbcolumn._type = DBTypes.NVARCHAR_50_;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Typ pozycji";
                    _dbcolumn._description = " Rodzaj linijki dokumentu sprzedaży.";
                    _table_info.AddColumn(_dbcolumn);
                }
            }

            DBIndex _dbindex = new DBIndex();

            {
                _dbindex = new DBIndex();
                // This clustered primary key is the table's only index, so lookups by symbol have
                // no dedicated index here.
                _dbindex._name = "PK_DLT_DokumentySprzedazyLinijkiTypyPozycji";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "DLT_ID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();

            DBForeignKey _dbForeignKey = new DBForeignKey();

            return _table_info;
        }
    }
}
