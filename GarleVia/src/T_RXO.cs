/*
 * Describes the RXO_RozXObr link table as a DBTable: each row joins one image in OBR_Obrazki to
 * one resource type in ROZ_RodzajeZasobow, with an optional display order. CreateTable adds five
 * columns, a clustered primary key on RXO_ID and two foreign keys, one for each linked table, then
 * returns the table. Both link columns are required, so a row cannot exist with only one side
 * filled.
 */
using TortaDor;

namespace GarleVia
{
    /// <summary>
    /// Schema definition for RXO_RozXObr, which links images to resource types.
    /// </summary>
    public class T_RXO
    {
        /// <summary>
        /// Each call creates and returns a new DBTable, built in a fixed order: name, columns,
        /// index, foreign keys.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "RXO_RozXObr";

            //    
            // COLUMNS
            //
            {
                #region column RXO_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "RXO_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // Only the key carries the HIDE prefix; the link and order columns are shown with
                // their labels.
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "ID"; 

                table.AddColumn( column );
                #endregion

                #region  column RXO_OBRID
                column = new DBColumn();
                column._name = "RXO_OBRID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // Labelled as the image the row refers to; it must exist in OBR_Obrazki.
                column._friendly_name = "Zdjęcie"; 

                table.AddColumn( column );
                #endregion

                #region  column RXO_ROZID
                column = new DBColumn();
                column._name = "RXO_ROZID";
                column._type = DBTypes.INT;
                // Required, and checked by the ROZ_RodzajeZasobow foreign key below, so every link
                // names an existing resource type.
                column._is_nullable = false;
                column._friendly_name = "Rodzaj zasobu"; 

                table.AddColumn( column );
                #endregion

                #region  column RXO_Kolejnosc
                column = new DBColumn();
                column._name = "RXO_Kolejnosc";
                // An INT order lets the images of one resource type be sorted, for example 1, 2,
                // 3; two rows may share a value, since no index covers this column.
                column._type = DBTypes.INT;
                // The display order is nullable and has no default, so rows may have no defined
                // position.
                column._friendly_name = "Kolejność"; 

                table.AddColumn( column );
                #endregion

                #region  column RXO_Timestamp
                column = new DBColumn();
                column._name = "RXO_Timestamp";
                // Required rowversion, changed by the server on every update, so a stale edit of a
                // link can be detected.
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_RXO_RozXObr
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_RXO_RozXObr"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                // Clustered on RXO_ID, so rows are stored in RXO_ID order and are not grouped by
                // image or by type.
                index._is_clustered = true; 
                index._is_constraint = true;  

                // No unique index covers the image and type pair, so the same image can be linked
                // to a type more than once.
                index.AddField( 1, "RXO_ID", false, false );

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
                #region foreign key FK_RXO_RozXObr_OBR_Obrazki
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_RXO_RozXObr_OBR_Obrazki";
                // RXO_OBRID is NOT NULL, so, unlike a key on a nullable column, this one is
                // checked on every inserted or updated row.
                foreignKey._parent_column = "RXO_OBRID";

                foreignKey._referenced_object = "OBR_Obrazki";
                foreignKey._referenced_column = "OBR_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_RXO_RozXObr_ROZ_RodzajeZasobow
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_RXO_RozXObr_ROZ_RodzajeZasobow";
                foreignKey._parent_column = "RXO_ROZID";

                foreignKey._referenced_object = "ROZ_RodzajeZasobow";
                foreignKey._referenced_column = "ROZ_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
