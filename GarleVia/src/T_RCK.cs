/*
 * Builds the definition of the RCK_RodzajeCzytnikowKart table as a DBTable. It has two
 * non-nullable columns: an INT RCK_ID and an NVARCHAR_50_ RCK_Nazwa. A unique clustered primary
 * key sits on RCK_ID, and there are no check constraints or foreign keys. CreateTable makes a new
 * DBTable on each call and fills it in this order: name, columns, indexes.
 */
using TortaDor;

namespace GarleVia
{
    public class T_RCK
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "RCK_RodzajeCzytnikowKart";

            //    
            // COLUMNS
            //
            {
                #region column RCK_ID
                DBColumn column = new DBColumn();

                // A fresh DBColumn is made before each set of assignments, so no later assignment
                // reaches an object already passed to AddColumn.
                column = new DBColumn();
                column._name = "RCK_ID";
                column._type = DBTypes.INT;
                // RCK_ID has no _is_identity flag, unlike RLT_ID, so nothing in this definition
                // generates its values.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column RCK_Nazwa
                column = new DBColumn();
                column._name = "RCK_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_RCK_RodzajeCzytnikowKart
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_RCK_RodzajeCzytnikowKart"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                // The first argument is the field's position in the key, here 1 of 1. The name
                // string must match the _name set on the column above exactly.
                index.AddField( 1, "RCK_ID", false, false );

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
