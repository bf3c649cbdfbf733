/*
 * Returns a DBTable that describes ANS_AnalizySynchronizacja: three columns, each marked
 * non-nullable, and one clustered primary-key index on ANS_ID. No check constraints or foreign
 * keys are added, so the caller gets only columns and that single index.
 */
namespace GarleVia
{
    public class T_ANS
    {
        public static DBTable CreateTable()
        {
            DBTable _res = new DBTable();
            _res._Name = "ANS_AnalizySynchronizacja";



            DBColumn _column;
            #region kolumny

            _column = new DBColumn();
            _column = new DBColumn();
            _column._name = "ANS_ID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "ANS_Tabela";
            _column._type = DBTypes.CHAR_3_;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "ANS_OstatniTs";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _res.AddColumn(_column);

            #endregion



            #region indexy
            DBIndex _index;
            _index = new DBIndex();
            _index._name = "PK_ANS_AnalizySynchronizacja";
            _index._is_unique = true;
            _index._is_primary_key = true;
            _index._is_clustered = true;
            _index._is_constraint = true;
            // The first argument is the key position. It is 1 because ANS_ID is the only key
            // column; the multi-column index in T_DSD counts 1, 2, 3 in key order.
            _index.AddField(1, "ANS_ID", false, false);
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
