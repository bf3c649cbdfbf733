/*
 * Builds the DBTable definition for UXL_UdhXLok, a link table pairing UXL_UDHID with UXL_LOKID.
 * Both are non-nullable INT columns tied by foreign keys to UDH_UslugiDodatkoweHotel.UDH_ID and
 * LOK_Lokale.LOK_ID. A unique index over the pair lets each combination appear at most once, and a
 * separate index covers lookups by UXL_LOKID. The clustered primary key sits on UXL_ID rather than
 * on the pair.
 */
using TortaDor;

namespace GarleVia
{
    public class T_UXL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "UXL_UdhXLok";

            //    
            // COLUMNS
            //
            {
                #region column UXL_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "UXL_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // Only UXL_ID gets the HIDE prefix. The two link columns carry a _friendly_name
                // and a _description, and UXL_Timestamp carries neither.
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "Indeks"; 
                column._description = "Identyfikator tabeli usług dodatkowych przypisanych do lokalu"; 

                table.AddColumn( column );
                #endregion

                #region  column UXL_UDHID
                column = new DBColumn();
                column._name = "UXL_UDHID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._friendly_name = "Usługa dodatkowa"; 
                column._description = " Usługa dodatkowa przypisana do lokalu"; 

                table.AddColumn( column );
                #endregion

                #region  column UXL_LOKID
                column = new DBColumn();
                column._name = "UXL_LOKID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._friendly_name = "Lokal"; 
                column._description = " Lokal, do którego przypisana jest usługa dodatkowa"; 

                table.AddColumn( column );
                #endregion

                #region  column UXL_Timestamp
                column = new DBColumn();
                column._name = "UXL_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index iX_UXL_LOKID
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "IX_UXL_LOKID"; 

                // The unique index below leads with UXL_UDHID, so a lookup by UXL_LOKID alone
                // cannot use its first field. This single-field index covers that case.
                index.AddField( 1, "UXL_LOKID", false, false );

                table.AddIndex( index );
                #endregion

                #region index iX_UXL_Uniq
                index = new DBIndex();
                index._name = "IX_UXL_Uniq"; 

                // The index is unique without being the primary key. A second row with UXL_UDHID 3
                // and UXL_LOKID 7 would repeat the (3, 7) pair and be rejected, while (3, 8) is
                // accepted.
                index._is_unique = true; 

                // UXL_UDHID is field 1, so this index also serves lookups by UXL_UDHID alone.
                index.AddField( 1, "UXL_UDHID", false, false );
                index.AddField( 2, "UXL_LOKID", false, false );

                table.AddIndex( index );
                #endregion

                #region index pK_UXL_UdhXLok
                // The primary key stays on UXL_ID, while IX_UXL_Uniq keeps the pair unique.
                index = new DBIndex();
                index._name = "PK_UXL_UdhXLok"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "UXL_ID", false, false );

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
                #region foreign key FK_UXL_UdhXLok_LOK_Lokale
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_UXL_UdhXLok_LOK_Lokale";
                // Both link columns are non-nullable and each has a foreign key, so every row must
                // point at an existing LOK_Lokale row and an existing UDH_UslugiDodatkoweHotel
                // row.
                foreignKey._parent_column = "UXL_LOKID";

                foreignKey._referenced_object = "LOK_Lokale";
                foreignKey._referenced_column = "LOK_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_UXL_UdhXLok_UDH_UslugiDodatkoweHotel
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_UXL_UdhXLok_UDH_UslugiDodatkoweHotel";
                foreignKey._parent_column = "UXL_UDHID";

                foreignKey._referenced_object = "UDH_UslugiDodatkoweHotel";
                foreignKey._referenced_column = "UDH_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
