/*
 * Builds the DBTable definition for ZGW_ZywienieGrupyZywienioweWycena. Each row belongs to one
 * ZGZ_ZywienieGrupyZywieniowe row through the non-nullable ZGW_ZGZID. It also carries three
 * TINYINT slots ZGW_POSID1 to ZGW_POSID3, a DECIMAL_9_4_ ZGW_Wspolczynnik, a DECIMAL_9_2_
 * ZGW_Cena, an INT ZGW_ARTID and a TIMESTAMP. Five foreign keys tie these columns to other tables,
 * three of them pointing at the same POS_Posilki.POS_ID. Indexes are the clustered primary key on
 * ZGW_ID and a plain index on ZGW_ZGZID.
 */
using TortaDor;

namespace GarleVia
{
    public class T_ZGW
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            //
            //  Nazwa
            //
            table._Name = "ZGW_ZywienieGrupyZywienioweWycena";

            //    
            // COLUMNS
            //
            {
                #region column ZGW_ID
                DBColumn column = new DBColumn();

                column = new DBColumn();
                column._name = "ZGW_ID";
                column._type = DBTypes.INT;
                // Only ZGW_ID and ZGW_ZGZID are set non-nullable and given the HIDE prefix. The
                // remaining columns leave both at DBColumn's defaults.
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = "<H>"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_ZGZID
                column = new DBColumn();
                column._name = "ZGW_ZGZID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.HIDE; 
                column._friendly_name = " Grupa żywionych"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_POSID1
                column = new DBColumn();
                column._name = "ZGW_POSID1";
                // Each of the three slots has its own foreign key below. Nothing in this
                // definition requires the three values to differ or to be filled in order.
                column._type = DBTypes.TINYINT;
                column._friendly_name = "Posiłek 1 do uśrednienia"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_POSID2
                column = new DBColumn();
                column._name = "ZGW_POSID2";
                column._type = DBTypes.TINYINT;
                column._friendly_name = "Posiłek 2 do uśrednienia"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_POSID3
                column = new DBColumn();
                column._name = "ZGW_POSID3";
                column._type = DBTypes.TINYINT;
                column._friendly_name = "Posiłek 3 do uśrednienia"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_Wspolczynnik
                column = new DBColumn();
                column._name = "ZGW_Wspolczynnik";
                // ZGW_Wspolczynnik keeps four decimal places and ZGW_Cena two, for example 0.3333
                // against 12.50.
                column._type = DBTypes.DECIMAL_9_4_;
                column._friendly_name = "Współczynnik osobodnia"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_Cena
                column = new DBColumn();
                column._name = "ZGW_Cena";
                column._type = DBTypes.DECIMAL_9_2_;
                column._friendly_name = "Cena za uśredniony"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_ARTID
                column = new DBColumn();
                column._name = "ZGW_ARTID";
                column._type = DBTypes.INT;
                column._friendly_name = "Artykuł"; 

                table.AddColumn( column );
                #endregion

                #region  column ZGW_Timestamp
                // ZGW_Timestamp is the only TIMESTAMP column in these definitions left without
                // _is_nullable = false.
                column = new DBColumn();
                column._name = "ZGW_Timestamp";
                column._type = DBTypes.TIMESTAMP;

                table.AddColumn( column );
                #endregion
            }

            //
            // INDEXES
            //
            {
                #region index iX_ZGW_ZGZID
                DBIndex index = new DBIndex();

                index = new DBIndex();
                index._name = "IX_ZGW_ZGZID"; 

                // This index finds all rows of one ZGW_ZGZID value. It sits on the same column as
                // the foreign key to ZGZ_ZywienieGrupyZywieniowe.
                index.AddField( 1, "ZGW_ZGZID", false, false );

                table.AddIndex( index );
                #endregion

                #region index pK_ZGW_ZywienieGrupyZywienioweWycena
                index = new DBIndex();
                index._name = "PK_ZGW_ZywienieGrupyZywienioweWycena"; 
 
                index._is_unique = true; 
                index._is_primary_key = true;  
                index._is_clustered = true; 
                index._is_constraint = true;  

                index.AddField( 1, "ZGW_ID", false, false );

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
                #region foreign key FK_CD_ZGW_ZywienieGrupyZywienioweWycena_ZGZ_ZywienieGrupyZywieniowe
                DBForeignKey foreignKey = new DBForeignKey();

                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_CD_ZGW_ZywienieGrupyZywienioweWycena_ZGZ_ZywienieGrupyZywieniowe";
                // ZGW_ZGZID points to ZGZ_ID. Because the column is non-nullable, every row must
                // belong to an existing ZGZ_ZywienieGrupyZywieniowe row.
                foreignKey._parent_column = "ZGW_ZGZID";

                foreignKey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
                foreignKey._referenced_column = "ZGZ_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ZGW_ZywienieGrupyZywienioweWycena_ART_Artykuly
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ZGW_ZywienieGrupyZywienioweWycena_ART_Artykuly";
                // ZGW_ARTID points to ART_ID, the same target as SIP_ARTID, but here the column's
                // nullability is left at DBColumn's default.
                foreignKey._parent_column = "ZGW_ARTID";

                foreignKey._referenced_object = "ART_Artykuly";
                foreignKey._referenced_column = "ART_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki";
                // Three keys reach POS_Posilki.POS_ID, one per slot. The suffixes 1 and 2 on the
                // later names keep the three constraint names distinct; for example, ZGW_POSID2 is
                // bound through the name ending in _POS_Posilki1.
                foreignKey._parent_column = "ZGW_POSID1";

                foreignKey._referenced_object = "POS_Posilki";
                foreignKey._referenced_column = "POS_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki1
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki1";
                foreignKey._parent_column = "ZGW_POSID2";

                foreignKey._referenced_object = "POS_Posilki";
                foreignKey._referenced_column = "POS_ID";

                table.AddForeignKey( foreignKey );
                #endregion

                #region foreign key FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki2
                foreignKey = new DBForeignKey();
                foreignKey._name = "FK_ZGW_ZywienieGrupyZywienioweWycena_POS_Posilki2";
                foreignKey._parent_column = "ZGW_POSID3";

                foreignKey._referenced_object = "POS_Posilki";
                foreignKey._referenced_column = "POS_ID";

                table.AddForeignKey( foreignKey );
                #endregion
            }

            return table;
        }
    }
}
