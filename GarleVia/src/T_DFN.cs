/*
 * Builds a DBTable description of DFN_DrukarkiFiskalneNaglowkiRozkazow, where each row holds a
 * command text, a taken flag, two dates, a result text and a computer name. The static CreateTable
 * adds eight columns, a non-unique index on the flag and a clustered primary key on DFN_ID. It
 * then returns the new object without any check constraint or foreign key.
 */
using System.Windows.Forms;
using ADONET = System.Data.SqlClient;

namespace GarleVia {
    public class T_DFN {
        public static DBTable CreateTable()//structure for table DFN_DrukarkiFiskalneNaglowkiRozkazow
        {
            DBTable _table_info = new DBTable();

            _table_info._Name = "DFN_DrukarkiFiskalneNaglowkiRozkazow";

            DBColumn _dbcolumn = new DBColumn();

            {
                {
                    _dbcolumn = new DBColumn();
                    // DFN_ID has no check constraint, so this description places no lower bound on
                    // it.
                    _dbcolumn._name = "DFN_ID";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    // The command text is the only required text column. The result text and
                    // computer name never set _is_nullable and stay at the DBColumn default.
                    _dbcolumn._name = "DFN_Rozkaz";
                    _dbcolumn._type = DBTypes.NVARCHAR_MAX_;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DFN_CzyPobrany";
                    _dbcolumn._type = DBTypes.BIT;
                    _dbcolumn._is_nullable = false;
                    // The default is 0, so a new row starts with the flag cleared until an update
                    // sets it.
                    _dbcolumn._default_value = "((0))";
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    // Neither date sets _is_nullable, so both are left at the DBColumn default
                    // rather than being forced non-null.
                    _dbcolumn._name = "DFN_DataObslugi";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DFN_DataWystawienia";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DFN_WynikObslugi";
                    _dbcolumn._type = DBTypes.NVARCHAR_1000_;
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DFN_NazwaKomputera";
                    _dbcolumn._type = DBTypes.NVARCHAR_1000_;
                    _table_info.AddColumn(_dbcolumn);
                }
                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DFN_Timestamp";
                    // Unlike the Timestamp columns of the other tables here, this one does not set
                    // _is_nullable to false.
                    _dbcolumn._type = DBTypes.TIMESTAMP;
                    _table_info.AddColumn(_dbcolumn);
                }
            }

            DBIndex _dbindex = new DBIndex();

            {
                _dbindex = new DBIndex();
                // This non-unique index covers the flag alone, giving queries that filter on
                // DFN_CzyPobrany (for example, rows still at 0) an index to use.
                _dbindex._name = "IX_DFN_CZYPOBRANY";
                _dbindex.AddField(1, "DFN_CzyPobrany", false, false);
                _table_info.AddIndex(_dbindex);
            }
            {
                _dbindex = new DBIndex();
                _dbindex._name = "PK_DFN_DrukarkiFiskalneNaglowkiRozkazow";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "DFN_ID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();

            DBForeignKey _dbForeignKey = new DBForeignKey();

            return _table_info;
        }
    }
}
