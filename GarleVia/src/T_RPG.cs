/*
 * Describes the RPG_RozliczenieProdukcjiGrupy table as a DBTable whose rows form a tree, where
 * each group may name a parent group in the same table through RPG_RPGIDNadrzednej. CreateTable
 * adds five labelled columns, a clustered primary key on RPG_ID and one foreign key from the
 * parent column back to RPG_ID, then returns the table.
 */
using TortaDor;

namespace GarleVia
{
    /// <summary>
    /// Schema definition for RPG_RozliczenieProdukcjiGrupy, production settlement groups arranged
    /// as a tree.
    /// </summary>
    public class T_RPG
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "RPG_RozliczenieProdukcjiGrupy";

            //    
            // COLUMNS
            //
            {
                #region column RPG_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "RPG_ID";
                // No identity flag is set on RPG_ID.
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // RPG_ID is the only column given the HIDE prefix; the other columns carry only
                // their labels.
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "ID grupy rozliczenia produkcji"; 

                table.AddColumn( column );
                #endregion

                #region  column RPG_Nr
                column = new DBColumn();
                // RPG_Nr is required but has no unique index, so two groups may share a number.
                column._name = "RPG_Nr";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._friendly_name = "Numer"; 

                table.AddColumn( column );
                #endregion

                #region  column RPG_Nazwa
                column = new DBColumn();
                column._name = "RPG_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                // The name is required and, like the number, not unique.
                column._is_nullable = false;
                column._friendly_name = "Nazwa"; 

                table.AddColumn( column );
                #endregion

                #region  column RPG_RPGIDNadrzednej
                column = new DBColumn();
                column._name = "RPG_RPGIDNadrzednej";
                // Only the primary key is indexed, so finding the children of a group has no index
                // to use.
                column._type = DBTypes.INT;
                // A null parent marks a top-level group.
                column._friendly_name = "Grupa nadrzędna"; 

                table.AddColumn( column );
                #endregion

                #region  column RPG_Timestamp
                column = new DBColumn();
                column._name = "RPG_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                // Required rowversion that the server changes on every update of a group.
                column._is_nullable = false;
                column._friendly_name = "Timestamp"; 

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_RPG_RozliczenieProdukcjiGrupy
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_RPG_RozliczenieProdukcjiGrupy"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                // Clustered on RPG_ID, so rows are stored in RPG_ID order rather than by number or
                // by parent.
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "RPG_ID", false, false );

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
                #region foreign key FK_RPG_RozliczenieProdukcjiGrupy_RPG_RozliczenieProdukcjiGrupy
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_RPG_RozliczenieProdukcjiGrupy_RPG_RozliczenieProdukcjiGrupy";
                // The self-reference makes each non-null parent an existing group, but the schema
                // does not stop cycles.
                foreignKey._parent_column = "RPG_RPGIDNadrzednej";

                // Because the key points at this same table, a parent must already exist when a
                // child naming it is inserted, so a tree is loaded from the top down.
                foreignKey._referenced_object = "RPG_RozliczenieProdukcjiGrupy";
                foreignKey._referenced_column = "RPG_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
