/*
 * Returns a DBTable that describes BXK_BogXKat, where each row pairs a BOG_BonownikiGrupowanie row
 * with a KAT_Kategorie row and gives the pair a position in BXK_Kolejnosc. Every column also gets
 * a _friendly_name, so the description carries display labels beside the schema. Two foreign keys
 * require both ids to exist.
 */
namespace GarleVia
{
    public class T_BXK
    {
        public static DBTable CreateTable()
        {
            DBTable _res = new DBTable();
            _res._Name = "BXK_BogXKat";



            DBColumn _column;
            #region kolumny

            _column = new DBColumn();
            _column = new DBColumn();
            _column._name = "BXK_ID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            // Only the two technical columns, ID and Timestamp, set _column_prefix to HIDE; the
            // three other columns leave it unset.
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "ID";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "BXK_BOGID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._friendly_name = "Grupowanie";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "BXK_KATID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._friendly_name = "Kategoria";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "BXK_Kolejnosc";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._friendly_name = "Kolejność";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "BXK_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = " Timestamp";
            _res.AddColumn(_column);

            #endregion



            #region indexy
            DBIndex _index;
            _index = new DBIndex();
            _index._name = "PK_BXK_BogXKat";
            _index._is_unique = true;
            _index._is_primary_key = true;
            _index._is_clustered = true;
            _index._is_constraint = true;
            // The key is BXK_ID alone. Nothing here makes a BOGID and KATID pair unique, so the
            // same category can be attached to one grouping more than once, with the rows
            // differing only in BXK_Kolejnosc.
            _index.AddField(1, "BXK_ID", false, false);
            _res.AddIndex(_index);
            #endregion

            #region wiezy
            DBCheckConstraint _ck;


            #endregion


            #region klucze obce
            DBForeignKey _dbforkey;

            // Each foreign key names the local column and the referenced table and column. For
            // example, inserting BXK_BOGID 7 needs a BOG_ID 7 row to exist in
            // BOG_BonownikiGrupowanie.
            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_BXK_BogXKat_BOG_BonownikiGrupowanie";
            _dbforkey._parent_column = "BXK_BOGID";
            _dbforkey._referenced_object = "BOG_BonownikiGrupowanie";
            _dbforkey._referenced_column = "BOG_ID";
            _res.AddForeignKey(_dbforkey);

            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_BXK_BogXKat_KAT_Kategorie";
            _dbforkey._parent_column = "BXK_KATID";
            _dbforkey._referenced_object = "KAT_Kategorie";
            _dbforkey._referenced_column = "KAT_ID";
            _res.AddForeignKey(_dbforkey);

            #endregion

            return _res;

        }
    }
}
