/*
 * Builds the DBTable definition for SIP_SimpromPosilki, with every column set non-nullable. It
 * holds an INT key SIP_ID, two NVARCHAR_50_ strings (SIP_NumerRezerwacji, SIP_KodOferty), an INT
 * SIP_ARTID, three DECIMAL_9_3_ columns and a TIMESTAMP. SIP_ARTID is the only column tied to
 * another table, through a foreign key to ART_Artykuly.ART_ID. One composite index,
 * IX_SIP_Szukanie, sits beside the clustered primary key.
 */
using TortaDor;

namespace GarleVia
{
    public class T_SIP
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "SIP_SimpromPosilki";

            //    
            // COLUMNS
            //
            {
                #region column SIP_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "SIP_ID";
                column._type = DBTypes.INT;
                // SIP_ID carries no _is_identity flag, unlike RLT_ID.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column SIP_NumerRezerwacji
                column = new DBColumn();
                column._name = "SIP_NumerRezerwacji";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column SIP_ARTID
                column = new DBColumn();
                column._name = "SIP_ARTID";
                column._type = DBTypes.INT;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column SIP_KodOferty
                column = new DBColumn();
                column._name = "SIP_KodOferty";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column SIP_Zawartosc
                column = new DBColumn();
                column._name = "SIP_Zawartosc";
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;
                // Because the column is non-nullable, an insert that leaves SIP_Zawartosc out gets
                // the default ((1)). SIP_IloscWykupiona and SIP_IloscWydana have no default, so an
                // insert must give them.
                column._default_value = "((1))";

                table.AddColumn( column );
                #endregion

                #region  column SIP_IloscWykupiona
                column = new DBColumn();
                column._name = "SIP_IloscWykupiona";
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column SIP_IloscWydana
                column = new DBColumn();
                column._name = "SIP_IloscWydana";
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column SIP_Timestamp
                column = new DBColumn();
                column._name = "SIP_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index iX_SIP_Szukanie
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "IX_SIP_Szukanie"; 

                // Fields 1 to 3 put SIP_ARTID first, then SIP_Zawartosc, then SIP_NumerRezerwacji.
                // Lookups by SIP_ARTID alone, or by SIP_ARTID with SIP_Zawartosc, can use the
                // leading fields; a lookup by SIP_NumerRezerwacji alone cannot.
                index.AddField( 1, "SIP_ARTID", false, false );
                index.AddField( 2, "SIP_Zawartosc", false, false );
                index.AddField( 3, "SIP_NumerRezerwacji", false, false );

                table.AddIndex( index );
                #endregion

                #region index pK_SIP_SimpromPosilki
                index = new DBIndex();
                index._name = "PK_SIP_SimpromPosilki"; 
 
                // The index is not unique, so the same SIP_ARTID, SIP_Zawartosc and
                // SIP_NumerRezerwacji combination may repeat. Uniqueness comes only from this
                // primary key on SIP_ID.
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "SIP_ID", false, false );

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
                #region foreign key FK_SIP_SimpromPosilki_ART_Artykuly
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_SIP_SimpromPosilki_ART_Artykuly";
                // The foreign key names its columns and table as plain strings. They must match
                // the _name given to SIP_ARTID above and the names used in ART_Artykuly exactly.
                foreignKey._parent_column = "SIP_ARTID";

                foreignKey._referenced_object = "ART_Artykuly";
                foreignKey._referenced_column = "ART_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
