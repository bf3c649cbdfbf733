/*
 * Describes the ROW_RodzajePobytuWkalkulowaneLimity table as a DBTable: seven columns, a clustered
 * primary key on ROW_ID and three foreign keys to the article, category and stay-type tables.
 * CreateTable builds the description in a fixed order (name, then columns, then indexes, then
 * foreign keys) and returns it. Each row ties a required limit to a required stay type, with an
 * optional category, article and price.
 */
using TortaDor;

namespace GarleVia
{
    /// <summary>
    /// Schema definition for ROW_RodzajePobytuWkalkulowaneLimity, the limits included in each type
    /// of stay.
    /// </summary>
    public class T_ROW
    {
        /// <summary>
        /// Each call creates and returns a new DBTable; the foreign keys at the end name parent
        /// columns that were added earlier in the same call.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "ROW_RodzajePobytuWkalkulowaneLimity";

            //    
            // COLUMNS
            //
            {
                #region column ROW_ID
                DBColumn column = new DBColumn();

                // A new DBColumn is created before every column so that no setting, such as
                // nullability, carries over from the column before; ROW_KATID, ROW_ARTID and
                // ROW_Cena leave _is_nullable unset.
                column = new DBColumn();
                column._name = "ROW_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ROW_ROPID
                column = new DBColumn();
                column._name = "ROW_ROPID";
                column._type = DBTypes.INT;
                // Required, and checked by the ROP_RodzajePobytu foreign key below, so every limit
                // row belongs to an existing stay type.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ROW_KATID
                column = new DBColumn();
                // Nullable category; when it is set, it must exist in KAT_Kategorie.
                column._name = "ROW_KATID";
                column._type = DBTypes.INT;

                table.AddColumn( column );
                #endregion

                #region  column ROW_Limit
                column = new DBColumn();
                column._name = "ROW_Limit";
                // The limit is required as DECIMAL(9,2); the article and the price are optional.
                column._type = DBTypes.DECIMAL_9_2_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ROW_ARTID
                column = new DBColumn();
                column._name = "ROW_ARTID";
                column._type = DBTypes.INT;

                table.AddColumn( column );
                #endregion

                #region  column ROW_Cena
                column = new DBColumn();
                column._name = "ROW_Cena";
                // Same DECIMAL(9,2) as the limit: two decimals and at most 9999999.99, so a price
                // such as 12.345 is stored rounded to 12.35.
                column._type = DBTypes.DECIMAL_9_2_;

                table.AddColumn( column );
                #endregion

                #region  column ROW_Timestamp
                column = new DBColumn();
                column._name = "ROW_Timestamp";
                // A TIMESTAMP column is a SQL Server rowversion: the server sets it and changes it
                // on every update, so it can detect a row that changed after it was read.
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_ROW_RodzajePobytuWkalkulowaneLimity
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_ROW_RodzajePobytuWkalkulowaneLimity"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                // Clustered on ROW_ID, so rows are stored in ROW_ID order.
                index._is_clustered = true; 
                index._is_constraint = true;  

                // Nothing enforces a single limit per stay type and category pair.
                index.AddField( 1, "ROW_ID", false, false );

                table.AddIndex( index );
                #endregion
            }

            //
            //  CHECK CONSTRAINS
            //
            {
                DBCheckConstraint checkConstraint = new DBCheckConstraint();
            }

            //
            //  FOREIGN KEYS
            //
            {
                #region foreign key FK_ROW_RodzajePobytuWkalkulowaneLimity_ART_Artykuly
                DBForeignKey foreignKey = new DBForeignKey();

                // Each foreign key gets its own DBForeignKey object, just as each column and index
                // does above.
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ROW_RodzajePobytuWkalkulowaneLimity_ART_Artykuly";
                // ROW_ARTID is nullable, so this key is checked only on rows that name an article.
                foreignKey._parent_column = "ROW_ARTID";

                foreignKey._referenced_object = "ART_Artykuly";
                foreignKey._referenced_column = "ART_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ROW_RodzajePobytuWkalkulowaneLimity_KAT_Kategorie
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ROW_RodzajePobytuWkalkulowaneLimity_KAT_Kategorie";
                foreignKey._parent_column = "ROW_KATID";

                foreignKey._referenced_object = "KAT_Kategorie";
                foreignKey._referenced_column = "KAT_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ROW_RodzajePobytuWkalkulowaneLimity_ROP_RodzajePobytu
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ROW_RodzajePobytuWkalkulowaneLimity_ROP_RodzajePobytu";
                foreignKey._parent_column = "ROW_ROPID";

                foreignKey._referenced_object = "ROP_RodzajePobytu";
                foreignKey._referenced_column = "ROP_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
