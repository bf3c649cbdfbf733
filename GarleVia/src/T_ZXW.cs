/*
 * Builds the DBTable definition for ZXW_ZasXZwy, which links ZAS_Zasoby rows to
 * ZWY_ZasobyWyposazenie rows with a DECIMAL_9_3_ quantity ZXW_Ilosc; all five columns are
 * non-nullable. It is the only definition in this set with a check constraint, which keeps
 * ZXW_Ilosc above zero. It indexes ZXW_ZASID next to the clustered primary key on ZXW_ID.
 */
using TortaDor;

namespace GarleVia
{
    public class T_ZXW
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "ZXW_ZasXZwy";

            //    
            // COLUMNS
            //
            {
                #region column ZXW_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "ZXW_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // Only ZXW_ID gets the HIDE prefix, and ZXW_Timestamp has no _friendly_name at
                // all.
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "<H>"; 

                table.AddColumn( column );
                #endregion

                #region  column ZXW_ZASID
                column = new DBColumn();
                column._name = "ZXW_ZASID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._friendly_name = "Zasób"; 

                table.AddColumn( column );
                #endregion

                #region  column ZXW_ZWYID
                column = new DBColumn();
                column._name = "ZXW_ZWYID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._friendly_name = "Wyposażenie"; 

                table.AddColumn( column );
                #endregion

                #region  column ZXW_Ilosc
                column = new DBColumn();
                column._name = "ZXW_Ilosc";
                // Three decimal places allow quantities below one, for example 0.5 stored as
                // 0.500. The check constraint below still rejects 0.000.
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;
                column._friendly_name = "Ilość"; 

                table.AddColumn( column );
                #endregion

                #region  column ZXW_Timestamp
                column = new DBColumn();
                column._name = "ZXW_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index iX_ZXW_ZASID
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "IX_ZXW_ZASID"; 

                // Only ZXW_ZASID is indexed. Nothing makes a ZXW_ZASID and ZXW_ZWYID pair unique,
                // unlike the pair index in UXL_UdhXLok, so the same link may appear on several
                // rows.
                index.AddField( 1, "ZXW_ZASID", false, false );

                table.AddIndex( index );
                #endregion

                #region index pK_ZXW_ZasXZwy
                index = new DBIndex();
                index._name = "PK_ZXW_ZasXZwy"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "ZXW_ID", false, false );

                table.AddIndex( index );
                #endregion
            }

            //
            //  CHECK CONSTRAINS
            //
            {
                #region check CK_IloscWyposazeniaWiekszaOdZera
                DBCheckConstraint checkConstraint = new DBCheckConstraint();

                checkConstraint = new DBCheckConstraint();
                checkConstraint._name = "CK_IloscWyposazeniaWiekszaOdZera"; 
                // The constraint is passed as a raw expression string, so the bracketed name must
                // match ZXW_Ilosc exactly. With DECIMAL_9_3_, 0.001 passes while 0 and -1.500
                // fail.
                checkConstraint._text = "([ZXW_Ilosc]>(0))"; 

                table.AddCheckConstraint( checkConstraint );
                #endregion
            }

            //
            //  FOREIGN KEYS
            //
            {
                #region foreign key FK_ZXW_ZasXZwy_ZAS_Zasoby
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ZXW_ZasXZwy_ZAS_Zasoby";
                // Both link columns are non-nullable, so each row must reference an existing
                // ZAS_Zasoby row and an existing ZWY_ZasobyWyposazenie row.
                foreignKey._parent_column = "ZXW_ZASID";

                foreignKey._referenced_object = "ZAS_Zasoby";
                foreignKey._referenced_column = "ZAS_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ZXW_ZasXZwy_ZWY_ZasobyWyposazenie
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ZXW_ZasXZwy_ZWY_ZasobyWyposazenie";
                foreignKey._parent_column = "ZXW_ZWYID";

                foreignKey._referenced_object = "ZWY_ZasobyWyposazenie";
                foreignKey._referenced_column = "ZWY_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
