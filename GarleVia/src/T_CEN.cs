/*
 * Builds a DBTable description of CEN_Cenniki, with one row per price list holding its number,
 * symbol, name, several flags, a currency and a size limit. The static CreateTable creates a new
 * object on each call. Inside one enclosing block it adds eleven columns, then two indexes, two
 * check constraints and one foreign key, and returns the object. Several non-nullable columns
 * carry defaults so that inserts may leave them out. The default of 3 for the size limit lies
 * inside the range its check allows.
 */
using System.Windows.Forms;
using ADONET = System.Data.SqlClient;

namespace GarleVia {
    public class T_CEN {
        #region CreateTable
        /// <summary>
        /// Every call builds the whole description from scratch, so callers never share a DBTable
        /// instance through this method.
        /// </summary>
        public static DBTable CreateTable() // structure for table CEN_Cenniki
        {
            DBTable _table_info = new DBTable();

            _table_info._Name = "CEN_Cenniki";

            DBColumn _dbcolumn = new DBColumn();

            {
                {
                    // Each column block allocates its own DBColumn, so flags and defaults set here
                    // cannot reach the next column.
                    _dbcolumn = new DBColumn();
                    // CEN_ID is the clustered primary key, and the combined check below also
                    // requires it to be positive.
                    _dbcolumn._name = "CEN_ID";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
                    _dbcolumn._friendly_name = "Indeks";
                    _dbcolumn._description = "Klucz główny w tabeli cenników.";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // CEN_Nr is separate from CEN_ID and has its own unique index and positive
                    // check. Two price lists therefore cannot share a number, and a number of 0 is
                    // rejected.
                    _dbcolumn._name = "CEN_Nr";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Numer";
                    _dbcolumn._description = " Numer porządkowy cennika.";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_Skrot";
                    _dbcolumn._type = DBTypes.NCHAR_10_;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Symbol";
                    _dbcolumn._description = " Symbol cennika - skrót nazwy.";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_Nazwa";
                    _dbcolumn._type = DBTypes.NVARCHAR_50_;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Nazwa";
                    _dbcolumn._description = " Pełna nazwa cennika.";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_Opis";
                    // The description is the only text column here that leaves _is_nullable unset;
                    // the symbol and name are both required.
                    _dbcolumn._type = DBTypes.NVARCHAR_1000_;
                    _dbcolumn._friendly_name = "Opis";
                    _dbcolumn._description = " Dowolny opis cennika.";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_CzyZablokowany";
                    _dbcolumn._type = DBTypes.BIT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Zablokowany";
                    _dbcolumn._description = " Flaga określa czy dany cennik jest zablokowany w użyciu.";
                    // New rows start with this flag cleared (0) unless the insert sets it.
                    _dbcolumn._default_value = "((0))";

                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_CzyUproszczony";
                    _dbcolumn._type = DBTypes.BIT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Uproszczony";
                    _dbcolumn._description = " Cennik uproszczony nie zezwala na definiowanie zaleznosci od godzin, dni, zawartosci i ilosci. Cennik taki bedzie mogl zostac wykorzystany do tworzenia cen ewidencyjnych, cen zbytu, cen uzgodnionych zakupu.";
                    // The default is 1, the opposite of the other two flags, so a new price list
                    // is stored as simplified unless the insert gives 0. The stored description
                    // says a simplified list cannot define dependencies on hours, days, content or
                    // quantity.
                    _dbcolumn._default_value = "((1))";

                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_WALID";
                    _dbcolumn._type = DBTypes.TINYINT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Waluta";
                    _dbcolumn._description = "Waluta, w jakiej zdefiniowany jest cennik.";
                    // The default of 1 feeds the foreign key to WAL_Waluty.WAL_ID. An insert that
                    // relies on this default therefore succeeds only when a WAL_Waluty row with
                    // WAL_ID 1 exists.
                    _dbcolumn._default_value = "((1))";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_MaksymalnaIloscWielkosci";
                    _dbcolumn._type = DBTypes.TINYINT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Maks. ilość wielkości";
                    _dbcolumn._description = "Maksymalna ilość wielkości towaru w danym cenniku";
                    // The default of 3 falls inside the 1 to 10 range enforced by
                    // CK_CEN_IloscWielkosciPomiedzy1i10, so omitting the column on insert still
                    // passes the check.
                    _dbcolumn._default_value = "((3))";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_CzyZastrzezony";
                    _dbcolumn._type = DBTypes.BIT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._friendly_name = "Czy zastrzeżony ?";
                    // Like CEN_CzyZablokowany, this flag is required and starts at 0, so only an
                    // explicit value on insert sets it.
                    _dbcolumn._default_value = "((0))";

                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "CEN_Timestamp";
                    _dbcolumn._type = DBTypes.TIMESTAMP;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

            }

            DBIndex _dbindex = new DBIndex();

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_CEN_Cenniki";
                // This index is unique but, unlike PK_CEN_Cenniki, sets neither _is_constraint nor
                // _is_clustered. It is what keeps CEN_Nr values distinct.
                _dbindex._is_unique = true;
                _dbindex.AddField(1, "CEN_Nr", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "PK_CEN_Cenniki";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "CEN_ID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();

            {
                _checkConstraint = new DBCheckConstraint();
                _checkConstraint._name = "CK_CEN_IDWiekszeOdZera";
                // Despite its name, this single check covers two columns: both CEN_ID and CEN_NR
                // must exceed zero. A row with CEN_ID 4 and CEN_NR 0 therefore fails as a whole.
                _checkConstraint._text = "([CEN_ID]>(0) AND [CEN_NR]>(0))";
                _table_info.AddCheckConstraint(_checkConstraint);
            }

            {
                _checkConstraint = new DBCheckConstraint();
                _checkConstraint._name = "CK_CEN_IloscWielkosciPomiedzy1i10";
                // The bounds are inclusive: 1 and 10 pass, while 0 and 11 fail.
                _checkConstraint._text = "([CEN_MaksymalnaIloscWielkosci]>=(1) AND [CEN_MaksymalnaIloscWielkosci]<=(10))";
                _table_info.AddCheckConstraint(_checkConstraint);
            }

            DBForeignKey _dbForeignKey = new DBForeignKey();

            {
                _dbForeignKey = new DBForeignKey();
                // This is the only foreign key: CEN_WALID must match an existing
                // WAL_Waluty.WAL_ID.
                _dbForeignKey._name = "FK_CEN_Cenniki_WAL_Waluty";
                _dbForeignKey._parent_column = "CEN_WALID";
                _dbForeignKey._referenced_object = "WAL_Waluty";
                _dbForeignKey._referenced_column = "WAL_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            return _table_info;
        }
        #endregion
    }
}
