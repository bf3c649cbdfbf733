/*
 * Builds a DBTable description of DAI_DaneZInwentaryzatorow, a flat table whose rows each hold a
 * session number, a date, a code and a quantity. The static CreateTable adds six columns and a
 * clustered primary key on DAI_ID, then returns the new object. It declares no other index, no
 * check constraint and no foreign key, so DAI_Sesja and DAI_Kod are plain values not tied to any
 * other table in this description.
 */
using System.Windows.Forms;
using ADONET = System.Data.SqlClient;

namespace GarleVia {
    public class T_DAI {
        #region CreateTable
        public static DBTable CreateTable() // structure for table DAI_DaneZInwentaryzatorow
        {
            DBTable _table_info = new DBTable();

            _table_info._Name = "DAI_DaneZInwentaryzatorow";

            DBColumn _dbcolumn = new DBColumn();

            {

                {
                    _dbcolumn = new DBColumn();
                    // DAI_ID is BIGINT. Unlike the INT keys of the price list and pair tables, it
                    // has no friendly name, no description and no HIDE prefix.
                    _dbcolumn._name = "DAI_ID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DAI_Sesja";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // Every data column is non-nullable with no default, so each insert must
                    // supply the session, date, code and quantity.
                    _dbcolumn._name = "DAI_Data";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DAI_Kod";
                    _dbcolumn._type = DBTypes.NVARCHAR_50_;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DAI_Ilosc";
                    _dbcolumn._type = DBTypes.DECIMAL_19_9_;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DAI_Timestamp";
                    _dbcolumn._type = DBTypes.TIMESTAMP;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }
            }

            DBIndex _dbindex = new DBIndex();

            {
                // This is the only index, keyed on DAI_ID, so lookups by session or code have no
                // dedicated index in this description.
                _dbindex = new DBIndex();
                _dbindex._name = "PK_DAI_DaneZInwentaryzatorow";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "DAI_ID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();

            DBForeignKey _dbForeignKey = new DBForeignKey();

            return _table_info;
        }
        #endregion
    }
}
