/*
 * Builds the DBTable for ZUN_ZamiennikiUniwersalne, where each row maps one ART_Artykuly article
 * to another with a quantity coefficient. Two foreign keys into ART_Artykuly cover both sides. A
 * unique index allows each ordered article pair only once, and two check constraints keep the id
 * and the coefficient positive.
 */
namespace GarleVia
{
    public class T_ZUN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "ZUN_ZamiennikiUniwersalne";
            dbcolumn = new DBColumn();
            dbcolumn._name = "ZUN_ID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = "Indeks tabeli zamienników uniwersalnych";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZUN_Nazwa";
            dbcolumn._type = DBTypes.NVARCHAR_50_;
            // The default is the SQL Server Unicode literal "->", stored in ZUN_Nazwa when an
            // insert omits the name.
            dbcolumn._default_value = "(N'->')";
            dbcolumn._friendly_name = "Nazwa zamiany";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZUN_ARTIDCoZamieniamy";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Co zamieniamy ?";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZUN_ARTIDCzymZamieniamy";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Czym zamieniamy?";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // Defaults to 1. Check CK_ZUN_IloscWiekszaOdZera below refuses 0 or negative values,
            // so 0.5 or 2 is accepted but 0 fails the insert.
            dbcolumn._name = "ZUN_WspolczynnikIlosci";
            dbcolumn._type = DBTypes.DECIMAL_9_3_;
            dbcolumn._is_nullable = false;
            dbcolumn._default_value = "((1))";
            dbcolumn._friendly_name = "Współczynnik ilości";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZUN_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;
            dbcolumn._is_nullable = false;
            table.AddColumn(dbcolumn);
            // Non-unique index on the source article alone, for finding every mapping that starts
            // from one article.
            dbindex = new DBIndex();
            dbindex._name = "IX_ZUN_CO";
            dbindex.AddField(1, "ZUN_ARTIDCoZamieniamy", false, false);
            table.AddIndex(dbindex);

            dbindex = new DBIndex();
            dbindex._name = "PK_ZUN_ZamiennikiUniwersalne";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "ZUN_ID", false, false);
            table.AddIndex(dbindex);
            // Unique on the ordered pair. Mapping article 10 to 20 twice fails, while 10 to 30 or
            // 20 to 10 is still allowed.
            dbindex = new DBIndex();

            dbindex._name = "ZUN_COCZYM";
            dbindex._is_unique = true;

            dbindex.AddField(1, "ZUN_ARTIDCoZamieniamy", false, false);
            dbindex.AddField(2, "ZUN_ARTIDCzymZamieniamy", false, false);

            table.AddIndex(dbindex);

            // Check constraint text is raw T-SQL. With it, a row with ZUN_ID 0 or below is
            // refused.
            dbcheckconstraint = new DBCheckConstraint();
            dbcheckconstraint._name = "CK_ZUN_IDwiekszeOdZera";
            dbcheckconstraint._text = "([ZUN_ID]>(0))";
            table.AddCheckConstraint(dbcheckconstraint);
            dbcheckconstraint = new DBCheckConstraint();
            dbcheckconstraint._name = "CK_ZUN_IloscWiekszaOdZera";
            dbcheckconstraint._text = "([ZUN_WspolczynnikIlosci]>(0))";
            table.AddCheckConstraint(dbcheckconstraint);

            // Both foreign keys point at ART_Artykuly.ART_ID, so each side of a mapping must be an
            // existing article. They need distinct names because they share a parent table.
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_ZUN_ZamiennikiUniwersalne_ART_Artykuly";
            dbforeignkey._parent_column = "ZUN_ARTIDCoZamieniamy";
            dbforeignkey._referenced_object = "ART_Artykuly";
            dbforeignkey._referenced_column = "ART_ID";

            table.AddForeignKey(dbforeignkey);
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_ZUN_ZamiennikiUniwersalne_ART_Artykuly1";
            dbforeignkey._parent_column = "ZUN_ARTIDCzymZamieniamy";
            dbforeignkey._referenced_object = "ART_Artykuly";
            dbforeignkey._referenced_column = "ART_ID";

            table.AddForeignKey(dbforeignkey);

            return table;
        }
    }
}
