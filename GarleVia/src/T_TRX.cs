/*
 * Builds the DBTable definition for TRX_TrasyPowiazania. Each row links a TRA_Trasy row through
 * TRX_TRAID to rows of LOK_Lokale and KON_Kontrahenci through TRX_LOKID and TRX_KONID, and carries
 * an INT TRX_Kolejnosc and a TIMESTAMP. The three foreign keys are the only links declared.
 * Indexing is limited to the clustered primary key on TRX_ID, so none of the three reference
 * columns has an index of its own.
 */
using TortaDor;

namespace GarleVia
{
    public class T_TRX
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "TRX_TrasyPowiazania";

            //    
            // COLUMNS
            //
            {
                #region column TRX_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "TRX_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // TRX_ID, TRX_TRAID and TRX_Timestamp get the HIDE prefix; TRX_LOKID, TRX_KONID
                // and TRX_Kolejnosc do not.
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = " ID"; 

                table.AddColumn( column );
                #endregion

                #region  column TRX_TRAID
                column = new DBColumn();
                column._name = "TRX_TRAID";
                column._type = DBTypes.INT;
                // TRX_TRAID is set non-nullable while TRX_LOKID and TRX_KONID leave nullability at
                // DBColumn's default. Every row must therefore name a TRA_Trasy row, but this
                // definition does not force the other two links.
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "TRasa"; 

                table.AddColumn( column );
                #endregion

                #region  column TRX_LOKID
                column = new DBColumn();
                column._name = "TRX_LOKID";
                column._type = DBTypes.INT;
                column._friendly_name = "Lokal"; 

                table.AddColumn( column );
                #endregion

                #region  column TRX_KONID
                column = new DBColumn();
                column._name = "TRX_KONID";
                column._type = DBTypes.INT;
                column._friendly_name = "Kontrahent"; 

                table.AddColumn( column );
                #endregion

                #region  column TRX_Kolejnosc
                column = new DBColumn();
                column._name = "TRX_Kolejnosc";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // The column is non-nullable, so an insert that omits TRX_Kolejnosc gets 0.
                // Nothing here makes the value unique within one TRX_TRAID, so two rows with the
                // same TRX_TRAID can share a position.
                column._default_value = "((0))";
                column._friendly_name = "Kolejność"; 

                table.AddColumn( column );
                #endregion

                #region  column TRX_Timestamp
                column = new DBColumn();
                column._name = "TRX_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = " Timestamp"; 

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_TRX_TrasyPowiazania
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_TRX_TrasyPowiazania"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "TRX_ID", false, false );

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
                #region foreign key FK_TRX_TrasyPowiazania_KON_Kontrahenci
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_TRX_TrasyPowiazania_KON_Kontrahenci";
                // TRX_KONID is matched by name to KON_ID in KON_Kontrahenci. All three strings
                // must agree exactly with the column names on both sides.
                foreignKey._parent_column = "TRX_KONID";

                foreignKey._referenced_object = "KON_Kontrahenci";
                foreignKey._referenced_column = "KON_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_TRX_TrasyPowiazania_LOK_Lokale
                // Reassigning foreignKey before setting its fields keeps these assignments off the
                // object already given to AddForeignKey.
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_TRX_TrasyPowiazania_LOK_Lokale";
                foreignKey._parent_column = "TRX_LOKID";

                foreignKey._referenced_object = "LOK_Lokale";
                foreignKey._referenced_column = "LOK_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_TRX_TrasyPowiazania_TRA_Trasy
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_TRX_TrasyPowiazania_TRA_Trasy";
                // TRX_TRAID points to TRA_ID in TRA_Trasy. Of the three links, it is the only one
                // whose column is set non-nullable.
                foreignKey._parent_column = "TRX_TRAID";

                foreignKey._referenced_object = "TRA_Trasy";
                foreignKey._referenced_column = "TRA_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
