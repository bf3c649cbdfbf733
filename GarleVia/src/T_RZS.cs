/*
 * Builds a DBTable object that describes the RZS_RezerwacjeSamochody table and returns it; no SQL
 * is run here. CreateTable fills one descriptor in a fixed order: columns first, then indexes,
 * then foreign keys. Each call creates a new DBTable, so callers share no state and may call it as
 * often as they like.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GarleVia
{
    public class T_RZS
    {
        /// <summary>
        /// Static and parameterless, so the result depends only on the constants below. Renaming a
        /// column means changing every string that repeats the name, including the index fields and
        /// the foreign key parent columns.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable loc_table = new DBTable();

            // Table header
            loc_table._Name = "RZS_RezerwacjeSamochody";
            DBColumn loc_column = new DBColumn();

            // Columns
            loc_column = new DBColumn();
            // BIGINT key column. It must stay NOT NULL because the clustered primary key further
            // down is built on it.
            loc_column._name = "RZS_ID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            // A new DBColumn is created for each column so that each added entry stays separate.
            // Setting fields on the previous object instead could change a column that was already
            // added, if AddColumn keeps the reference.
            loc_column = new DBColumn();
            // Required link to a row of RZN_RezerwacjeNaglowki. It is enforced by the last foreign
            // key below and indexed by IX_RSZ_RZNID.
            loc_column._name = "RZS_RZNID";
            loc_column._type = DBTypes.BIGINT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // No nullability is set here, so this column keeps the DBColumn default. Its foreign
            // key checks only values that are present, not NULLs.
            loc_column._name = "RZS_RZMID";
            loc_column._type = DBTypes.BIGINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "RZS_NumerRejestracyjny";
            loc_column._type = DBTypes.NVARCHAR_50_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "RZS_Opis";
            loc_column._type = DBTypes.NVARCHAR_50_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Flag with a server default of 0, so an insert that omits it stores false. The text
            // ((0)) is the parenthesized form SQL Server uses for default expressions.
            loc_column._name = "RZS_NaliczRUD";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "RZS_RUDID";
            loc_column._type = DBTypes.BIGINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // SMALLDATETIME rounds to the minute and covers fewer years than DATETIME, so seconds
            // are lost on both parking columns.
            loc_column._name = "RZS_ParkingOd";
            loc_column._type = DBTypes.SMALLDATETIME;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "RZS_ParkingDo";
            loc_column._type = DBTypes.SMALLDATETIME;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "RZS_CzyWypuszczac";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Unlike the two flags with defaults, this required flag has none, so every insert
            // must supply it.
            loc_column._name = "RZS_CzyWyslane";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // TIMESTAMP is SQL Server's rowversion: the server writes a new value on each insert
            // and update, and inserts must not supply one.
            loc_column._name = "RZS_Timestamp";
            loc_column._type = DBTypes.TIMESTAMP;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);
            
            DBIndex loc_index = new DBIndex();

            // Indexes
            loc_index = new DBIndex();
            loc_index._name = "IX_RSZ_RZNID";
            // The first argument is the column's 1-based position in the index key.
            loc_index.AddField(1, "RZS_RZNID", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            loc_index._name = "IX_RZX_RZMID";
            loc_index.AddField(1, "RZS_RZMID", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            // Unique, clustered primary key on RZS_ID, so rows are stored in ID order. A table can
            // have only one clustered index.
            loc_index._name = "PK_RZS_RezerwacjeSamochody";
            loc_index._is_unique = true;
            loc_index._is_primary_key = true;
            loc_index._is_clustered = true;
            loc_index._is_constraint = true;
            loc_index.AddField(1, "RZS_ID", false, false);
            loc_table.AddIndex(loc_index);

            // Check constraint
            DBCheckConstraint loc_constraint = new DBCheckConstraint();

            // Foreign keys
            DBForeignKey loc_foreign_key = new DBForeignKey();
            // Each foreign key needs its target table to exist, with the target column as a
            // primary or unique key of the same type, before the constraint can be created.
            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_RZS_RezerwacjeSamochody_RUD_RezerwacjeUslugiDodatkowe";
            loc_foreign_key._parent_column = "RZS_RUDID";
            loc_foreign_key._referenced_object = "RUD_RezerwacjeUslugiDodatkowe";
            loc_foreign_key._referenced_column = "RUD_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_RZS_RezerwacjeSamochody_RZM_RezerwacjeMeldunki";
            loc_foreign_key._parent_column = "RZS_RZMID";
            loc_foreign_key._referenced_object = "RZM_RezerwacjeMeldunki";
            loc_foreign_key._referenced_column = "RZM_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_RZS_RezerwacjeSamochody_RZN_RezerwacjeNaglowki";
            loc_foreign_key._parent_column = "RZS_RZNID";
            loc_foreign_key._referenced_object = "RZN_RezerwacjeNaglowki";
            loc_foreign_key._referenced_column = "RZN_ID";
            loc_table.AddForeignKey(loc_foreign_key);
            
            return loc_table;
        }
    }
}
