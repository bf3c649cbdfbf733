/*
 * Returns a DBTable that describes AUZ_AutoryzacjeZamowien: eleven columns added in order, a
 * clustered primary key on AUZ_ID, and no check constraints or foreign keys. AUZ_OPRID, AUZ_DZNID
 * and AUZ_ZOZID are plain numeric columns here, and no foreign key ties them to any other table.
 */
namespace GarleVia
{
    public class T_AUZ
    {
        public static DBTable CreateTable()
        {
            DBTable _res = new DBTable();
            _res._Name = "AUZ_AutoryzacjeZamowien";



            DBColumn _column;
            #region kolumny

            _column = new DBColumn();
            _column = new DBColumn();
            _column._name = "AUZ_ID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "AUZ_OPRID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "AUZ_Data";
            _column._type = DBTypes.SMALLDATETIME;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "AUZ_Opis";
            _column._type = DBTypes.NVARCHAR_500_;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            // AUZ_DZNID, AUZ_ZOZID and AUZ_Podpis never set _is_nullable, so their nullability is
            // whatever a new DBColumn starts with, unlike the columns around them.
            _column = new DBColumn();
            _column._name = "AUZ_DZNID";
            _column._type = DBTypes.BIGINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "AUZ_ZOZID";
            _column._type = DBTypes.BIGINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "AUZ_Podpis";
            _column._type = DBTypes.NVARCHAR_1000_;
            _res.AddColumn(_column);
            // Default texts use the SQL Server form ((0)), so an insert that omits
            // AUZ_SumaKontrolna or AUZ_CzyUsuniety stores 0 even though both columns reject NULL.
            _column = new DBColumn();
            _column._name = "AUZ_SumaKontrolna";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "AUZ_CzyUsuniety";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _res.AddColumn(_column);
            // AUZ_CzyWyslane is non-nullable but, unlike the two columns above, gets no
            // _default_value here, so every inserted row must carry a value for it.
            _column = new DBColumn();
            _column._name = "AUZ_CzyWyslane";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            // A TIMESTAMP column in SQL Server is a row version set by the server on every insert
            // and update, and it cannot be given a value explicitly.
            _column = new DBColumn();
            _column._name = "AUZ_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _res.AddColumn(_column);

            #endregion



            #region indexy
            DBIndex _index;
            _index = new DBIndex();
            _index._name = "PK_AUZ_AutoryzacjeZamowien";
            _index._is_unique = true;
            _index._is_primary_key = true;
            _index._is_clustered = true;
            _index._is_constraint = true;
            _index.AddField(1, "AUZ_ID", false, false);
            _res.AddIndex(_index);
            #endregion

            #region wiezy
            DBCheckConstraint _ck;


            #endregion


            #region klucze obce
            DBForeignKey _dbforkey;


            #endregion

            return _res;

        }
    }
}
