/*
 * Builds a DBTable object that describes the STL_SrodkiTrwaleLinijki table and returns it;
 * building it runs no SQL. CreateTable adds sixteen columns, an index on STL_STNID, a clustered
 * primary key on STL_ID and five foreign keys. STL_OPRID and STL_OPRIDWykonal both reference
 * OPR_Operatorzy, so those two constraints need separate names. Most columns are NOT NULL without
 * a default, so inserts have to supply them.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace GarleVia
{
    public class T_STL
    {
        public static DBTable CreateTable()
        {
            DBTable loc_table = new DBTable();

            // Table header
            loc_table._Name = "STL_SrodkiTrwaleLinijki";
            DBColumn loc_column = new DBColumn();

            // Columns
            loc_column = new DBColumn();
            // BIGINT key column. It is NOT NULL because the clustered primary key below is built
            // on it.
            loc_column._name = "STL_ID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required BIGINT link to STN_SrodkiTrwaleNaglowki. It has both a foreign key and
            // IX_STL_STNID, so the lines of one header can be read without a full scan.
            loc_column._name = "STL_STNID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required INT link to STR_SrodkiTrwaleRodzajeOperacji. It must match the type of
            // STR_ID for the constraint to be created.
            loc_column._name = "STL_STRID";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // NOT NULL SMALLDATETIME, so a value is required and it is rounded to the minute.
            loc_column._name = "STL_Data";
            loc_column._type = DBTypes.SMALLDATETIME;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "STL_OPRID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // No foreign key below uses STL_ZASID, so the database does not check its values
            // against another table.
            loc_column._name = "STL_ZASID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "STL_KONID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "STL_Opis";
            loc_column._type = DBTypes.NVARCHAR_1000_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "STL_PlanowanaDataZakonczenia";
            loc_column._type = DBTypes.SMALLDATETIME;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // DECIMAL(19,2) keeps two digits after the point and up to seventeen before it. Inputs
            // with more decimals are rounded when stored.
            loc_column._name = "STL_Kwota";
            loc_column._type = DBTypes.DECIMAL_19_2_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required BIGINT. Like STL_ZASID, it is not the parent column of any foreign key
            // here.
            loc_column._name = "STL_DMLID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "STL_OPRIDWykonal";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "STL_DataOperacji";
            loc_column._type = DBTypes.SMALLDATETIME;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required flag with default 0, so an insert that omits it stores false.
            loc_column._name = "STL_CzyZwiekszenieWartosci";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required flag without a default, so every insert must set it.
            loc_column._name = "STL_CzyWyslane";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Rowversion column, set by the server on each insert and update and never written by
            // an insert.
            loc_column._name = "STL_Timestamp";
            loc_column._type = DBTypes.TIMESTAMP;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);
            
            
            DBIndex loc_index = new DBIndex();

            // Indexes

            loc_index = new DBIndex();
            // Single-column index. Position 1 is the only key position.
            loc_index._name = "IX_STL_STNID";
            loc_index.AddField(1, "STL_STNID", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            // Unique, clustered primary key constraint, so rows are stored in STL_ID order.
            loc_index._name = "PK_STL_SrodkiTrwaleLinijki";
            loc_index._is_unique = true;
            loc_index._is_primary_key = true;
            loc_index._is_clustered = true;
            loc_index._is_constraint = true;
            loc_index.AddField(1, "STL_ID", false, false);
            loc_table.AddIndex(loc_index);

            // Check constraint
            DBCheckConstraint loc_constraint = new DBCheckConstraint();

            // Foreign keys
            DBForeignKey loc_foreign_key = new DBForeignKey();
            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_STL_SrodkiTrwaleLinijki_KON_Kontrahenci";
            loc_foreign_key._parent_column = "STL_KONID";
            loc_foreign_key._referenced_object = "KON_Kontrahenci";
            loc_foreign_key._referenced_column = "KON_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_STL_SrodkiTrwaleLinijki_OPR_Operatorzy";
            loc_foreign_key._parent_column = "STL_OPRID";
            loc_foreign_key._referenced_object = "OPR_Operatorzy";
            loc_foreign_key._referenced_column = "OPR_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            // Second link to OPR_Operatorzy, from STL_OPRIDWykonal. That column is NOT NULL,
            // unlike STL_OPRID, so this constraint checks a value on every row.
            loc_foreign_key._name = "FK_STL_SrodkiTrwaleLinijki_OPR_Operatorzy1";
            loc_foreign_key._parent_column = "STL_OPRIDWykonal";
            loc_foreign_key._referenced_object = "OPR_Operatorzy";
            loc_foreign_key._referenced_column = "OPR_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_STL_SrodkiTrwaleLinijki_STN_SrodkiTrwaleNaglowki";
            loc_foreign_key._parent_column = "STL_STNID";
            loc_foreign_key._referenced_object = "STN_SrodkiTrwaleNaglowki";
            loc_foreign_key._referenced_column = "STN_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_STL_SrodkiTrwaleLinijki_STR_SrodkiTrwaleRodzajeOperacji";
            loc_foreign_key._parent_column = "STL_STRID";
            loc_foreign_key._referenced_object = "STR_SrodkiTrwaleRodzajeOperacji";
            loc_foreign_key._referenced_column = "STR_ID";
            loc_table.AddForeignKey(loc_foreign_key);
            
            return loc_table;
        }
    }
}
