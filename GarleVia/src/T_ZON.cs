/*
 * Builds the DBTable definition for ZON_ZapytaniaOfertoweNaglowki, a standalone table with no
 * foreign keys, no check constraints and no index beyond the clustered primary key on the BIGINT
 * ZON_ID. Its columns are an INT ZON_NrDokumentu, an NVARCHAR_50_ ZON_PelnyNrDokumentu, five
 * SMALLDATETIME columns and an INT ZON_OPRID. It also holds an NVARCHAR_1000_ ZON_Opis, two BIT
 * columns and a TIMESTAMP.
 */
using TortaDor;

namespace GarleVia
{
    public class T_ZON
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "ZON_ZapytaniaOfertoweNaglowki";

            //    
            // COLUMNS
            //
            {
                #region column ZON_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "ZON_ID";
                column._type = DBTypes.BIGINT;
                // ZON_ID is BIGINT like RLT_ID but has no _is_identity flag, so nothing in this
                // definition generates its values.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_NrDokumentu
                column = new DBColumn();
                column._name = "ZON_NrDokumentu";
                column._type = DBTypes.INT;
                // ZON_NrDokumentu and ZON_PelnyNrDokumentu are both required, but no unique index
                // covers either, so two rows may carry the same number.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_PelnyNrDokumentu
                column = new DBColumn();
                column._name = "ZON_PelnyNrDokumentu";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_DataDokumentu
                column = new DBColumn();
                column._name = "ZON_DataDokumentu";
                column._type = DBTypes.SMALLDATETIME;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_OPRID
                column = new DBColumn();
                column._name = "ZON_OPRID";
                column._type = DBTypes.INT;
                // ZON_OPRID is a required INT with no foreign key declared, so the definition does
                // not check it against any other table.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_Opis
                column = new DBColumn();
                column._name = "ZON_Opis";
                column._type = DBTypes.NVARCHAR_1000_;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_DataWaznosciOfertyOd
                column = new DBColumn();
                column._name = "ZON_DataWaznosciOfertyOd";
                column._type = DBTypes.SMALLDATETIME;
                // The two validity bounds are required SMALLDATETIME columns. No check constraint
                // orders them, so ZON_DataWaznosciOfertyOd may be later than
                // ZON_DataWaznosciOfertyDo as far as this definition goes.
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_DataWaznosciOfertyDo
                column = new DBColumn();
                column._name = "ZON_DataWaznosciOfertyDo";
                column._type = DBTypes.SMALLDATETIME;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_DataUtworzenia
                column = new DBColumn();
                column._name = "ZON_DataUtworzenia";
                // ZON_DataUtworzenia and ZON_DataModyfikacji are the only columns here without
                // _is_nullable = false. Neither has a default, so nothing in this definition fills
                // them.
                column._type = DBTypes.SMALLDATETIME;

                table.AddColumn( column );
                #endregion

                #region  column ZON_DataModyfikacji
                column = new DBColumn();
                column._name = "ZON_DataModyfikacji";
                column._type = DBTypes.SMALLDATETIME;

                table.AddColumn( column );
                #endregion

                #region  column ZON_CzyPokazacPlacowkom
                column = new DBColumn();
                column._name = "ZON_CzyPokazacPlacowkom";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                // Of the two BIT columns, only ZON_CzyPokazacPlacowkom has a default, ((0)).
                // ZON_CzyWyslane is required with no default, so each insert must give it.
                column._default_value = "((0))";

                table.AddColumn( column );
                #endregion

                #region  column ZON_CzyWyslane
                column = new DBColumn();
                column._name = "ZON_CzyWyslane";
                column._type = DBTypes.BIT;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion

                #region  column ZON_Timestamp
                column = new DBColumn();
                column._name = "ZON_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index pK_ZON_ZapytaniaOfertoweNaglowki
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "PK_ZON_ZapytaniaOfertoweNaglowki"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "ZON_ID", false, false );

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
