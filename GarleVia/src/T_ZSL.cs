/*
 * Builds the DBTable for ZSL_ZamowieniaSzablonyLinijki. Each row belongs to a
 * ZSN_ZamowieniaSzablonyNaglowki header through ZSL_ZSNID and names an ART_Artykuly article with a
 * quantity, a content value and an optional description. Separate indexes on the article and the
 * header column support lookups from either side. ZSL_ID is the clustered primary key.
 */
namespace GarleVia
{
    public class T_ZSL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            DBColumn dbcolumn;
            DBIndex dbindex;
            DBCheckConstraint dbcheckconstraint;
            DBForeignKey dbforeignkey;
            table._Name = "ZSL_ZamowieniaSzablonyLinijki";
            dbcolumn = new DBColumn();
            dbcolumn._name = "ZSL_ID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;
            dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
            dbcolumn._friendly_name = " ID";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // Header reference: non-nullable with no friendly name, so every line must belong to
            // some header.
            dbcolumn._name = "ZSL_ZSNID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZSL_ARTID";
            dbcolumn._type = DBTypes.INT;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Artykuł";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // Quantity and content both use DECIMAL_9_3_, are non-nullable and have no default. An
            // insert must supply both values.
            dbcolumn._name = "ZSL_Ilosc";
            dbcolumn._type = DBTypes.DECIMAL_9_3_;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Ilość";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZSL_Zawartosc";
            dbcolumn._type = DBTypes.DECIMAL_9_3_;
            dbcolumn._is_nullable = false;

            dbcolumn._friendly_name = "Zawartość";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            // The description is NVARCHAR_200_. It is the only column besides the timestamp whose
            // nullability is left unset here.
            dbcolumn._name = "ZSL_Opis";
            dbcolumn._type = DBTypes.NVARCHAR_200_;
            dbcolumn._friendly_name = "Opis";
            table.AddColumn(dbcolumn);
            dbcolumn = new DBColumn();

            dbcolumn._name = "ZSL_Timestamp";
            dbcolumn._type = DBTypes.TIMESTAMP;
            dbcolumn._is_nullable = false;
            table.AddColumn(dbcolumn);
            // Two single-column non-unique indexes, one on ZSL_ARTID and one on ZSL_ZSNID. They
            // serve lookups by article and loading all lines of one header respectively.
            dbindex = new DBIndex();
            dbindex._name = "IX_ZSL_ARTID";
            dbindex.AddField(1, "ZSL_ARTID", false, false);
            table.AddIndex(dbindex);
            dbindex = new DBIndex();
            dbindex._name = "IX_ZSLZSNID";
            dbindex.AddField(1, "ZSL_ZSNID", false, false);
            table.AddIndex(dbindex);

            // Clustered primary key on ZSL_ID.
            dbindex = new DBIndex();
            dbindex._name = "PK_ZSL_ZamowieniaSzablonyLinijki";
            dbindex._is_unique = true;
            dbindex._is_primary_key = true;
            dbindex._is_clustered = true;
            dbindex._is_constraint = true;
            dbindex.AddField(1, "ZSL_ID", false, false);
            table.AddIndex(dbindex);
            dbcheckconstraint = new DBCheckConstraint();
            // The first key requires ZSL_ARTID to exist in ART_Artykuly.ART_ID.
            dbforeignkey = new DBForeignKey();

            dbforeignkey._name = "FK_ZSL_ZamowieniaSzablonyLinijki_ART_Artykuly";
            dbforeignkey._parent_column = "ZSL_ARTID";
            dbforeignkey._referenced_object = "ART_Artykuly";
            dbforeignkey._referenced_column = "ART_ID";

            table.AddForeignKey(dbforeignkey);
            dbforeignkey = new DBForeignKey();

            // This constraint ties ZSL_ZSNID to ZSN_ZamowieniaSzablonyNaglowki.ZSN_ID, whatever
            // its name says.
            dbforeignkey._name = "FK_ZSL_ZamowieniaSzablonyLinijki_ZSL_ZamowieniaSzablonyLinijki";
            dbforeignkey._parent_column = "ZSL_ZSNID";
            dbforeignkey._referenced_object = "ZSN_ZamowieniaSzablonyNaglowki";
            dbforeignkey._referenced_column = "ZSN_ID";

            table.AddForeignKey(dbforeignkey);

            return table;
        }
    }
}
