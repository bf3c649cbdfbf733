/*
 * Builds the DBTable definition for RLT_RezerwacjeLinijkiTymczasowe. It holds a BIGINT identity
 * key, four INT columns (RLT_ZASID, RLT_OPRID, RLT_STAID, RLT_ZABID) and a required
 * RLT_CzasOd/RLT_CzasDo pair of SMALLDATETIME bounds. Besides the clustered primary key on RLT_ID
 * it declares three lookup indexes, two of them composite over the INT columns and the time
 * bounds. No check constraint or foreign key is added, so none of the INT columns is declared as a
 * reference to another table.
 */
using TortaDor;

namespace GarleVia
{
    public class T_RLT
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "RLT_RezerwacjeLinijkiTymczasowe";

            //    
            // COLUMNS
            //
            {
                #region column RLT_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "RLT_ID";
                column._type = DBTypes.BIGINT;
                column._is_nullable = false;
                // RLT_ID is the only column in this file marked as identity. Its BIGINT type gives
                // the generated keys a wider range than INT.
                column._is_identity = true; 

                table.AddColumn( column );
                #endregion

                #region  column RLT_ZASID
                column = new DBColumn();
                column._name = "RLT_ZASID";
                // No _is_nullable assignment here. This column and the other three INT columns
                // therefore take whatever nullability DBColumn starts with; only RLT_ID and the
                // two time bounds are set non-nullable.
                column._type = DBTypes.INT;

                table.AddColumn( column );
                #endregion

                #region  column RLT_OPRID
                column = new DBColumn();
                column._name = "RLT_OPRID";
                column._type = DBTypes.INT;

                table.AddColumn( column );
                #endregion

                #region  column RLT_STAID
                column = new DBColumn();
                column._name = "RLT_STAID";
                column._type = DBTypes.INT;

                table.AddColumn( column );
                #endregion

                #region  column RLT_CzasOd
                column = new DBColumn();
                column._name = "RLT_CzasOd";
                column._type = DBTypes.SMALLDATETIME;
                // No check constraint ties RLT_CzasOd to RLT_CzasDo, so the definition itself
                // accepts the pair in either order.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column RLT_CzasDo
                column = new DBColumn();
                column._name = "RLT_CzasDo";
                column._type = DBTypes.SMALLDATETIME;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column RLT_ZABID
                column = new DBColumn();
                column._name = "RLT_ZABID";
                column._type = DBTypes.INT;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index iX_RLT_STAID
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "IX_RLT_STAID"; 

                // A single-field index on RLT_STAID, with neither _is_unique nor _is_primary_key
                // set.
                index.AddField( 1, "RLT_STAID", false, false );

                table.AddIndex( index );
                #endregion

                #region index iX_RLT_SzukanieOPRID
                index = new DBIndex();
                index._name = "IX_RLT_SzukanieOPRID"; 

                // Field order matters here. The index leads with RLT_OPRID, then RLT_STAID, then
                // the two time bounds, so it fits searches that fix RLT_OPRID (and optionally
                // RLT_STAID) and then range over the times. A search by RLT_STAID alone has
                // IX_RLT_STAID instead.
                index.AddField( 1, "RLT_OPRID", false, false );
                index.AddField( 2, "RLT_STAID", false, false );
                index.AddField( 3, "RLT_CzasOd", false, false );
                index.AddField( 4, "RLT_CzasDo", false, false );

                table.AddIndex( index );
                #endregion

                #region index iX_RLT_SzukanieZASID
                index = new DBIndex();
                index._name = "IX_RLT_SzukanieZASID"; 

                // This index leads with RLT_ZASID and puts the time bounds before RLT_STAID, the
                // reverse of IX_RLT_SzukanieOPRID. Searches by RLT_ZASID plus a time window can
                // therefore use its first three fields.
                index.AddField( 1, "RLT_ZASID", false, false );
                index.AddField( 2, "RLT_CzasOd", false, false );
                index.AddField( 3, "RLT_CzasDo", false, false );
                index.AddField( 4, "RLT_STAID", false, false );

                table.AddIndex( index );
                #endregion

                #region index pK_RLT_RezerwacjeLinijkiTymczasowe
                index = new DBIndex();
                index._name = "PK_RLT_RezerwacjeLinijkiTymczasowe"; 
 
                // The primary key is unique, clustered and a constraint, with RLT_ID as its only
                // field.
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "RLT_ID", false, false );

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
                DBForeignKey foreignKey = new DBForeignKey();
            }

            return table;
        }
    }
}
