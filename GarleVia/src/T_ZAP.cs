/*
 * Builds the schema description of table ZAP_ZasobyPinyTelefonow. Each row ties a ZAS_Zasoby row
 * to an INT PIN, an INT exchange phone number and a TINYINT place number. The table has a
 * clustered primary key on ZAP_ID and a foreign key on ZAP_ZASID. Two further indexes serve
 * lookups by phone number and by resource and place.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_ZAP {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "ZAP_ZasobyPinyTelefonow";

            DBColumn Col;

            Col = new DBColumn();
            Col._name = "ZAP_ID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = " ID";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            // ZAP_ZASID is required and checked by the foreign key below, so ZAS_Zasoby must exist
            // and hold the referenced ZAS_ID before a row is written.
            Col._name = "ZAP_ZASID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = " Zasób";
            tbl.AddColumn(Col);


            // ZAP_Pin and ZAP_NumerTelefonuWCentrali are INT, so each holds whole numbers up to
            // 2,147,483,647.
            Col = new DBColumn();
            Col._name = "ZAP_Pin";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._friendly_name = "Pin dla klienta";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZAP_NumerTelefonuWCentrali";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._friendly_name = "Numer telefonu w centrali";
            tbl.AddColumn(Col);


            // TINYINT limits ZAP_NumerMiejsca to 0 through 255.
            Col = new DBColumn();
            Col._name = "ZAP_NumerMiejsca";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            Col._friendly_name = "Numer miejsca";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZAP_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            tbl.AddColumn(Col);




            DBIndex Index;
            Index = new DBIndex();
            Index._name = "IX_ZAP_Telefon";
            Index.AddField(1, "ZAP_NumerTelefonuWCentrali", false, false);
            tbl.AddIndex(Index);

            // IX_ZAP_ZASOBMIEJSCE sorts by ZAP_ZASID first, so it also serves seeks on the
            // resource alone and covers the foreign key column. A query by place number alone
            // cannot seek on it.
            Index = new DBIndex();
            Index._name = "IX_ZAP_ZASOBMIEJSCE";
            Index.AddField(1, "ZAP_ZASID", false, false);
            Index.AddField(2, "ZAP_NumerMiejsca", false, false);
            tbl.AddIndex(Index);

            Index = new DBIndex();
            Index._name = "PK_ZAP_ZasobyPinyTelefonow";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "ZAP_ID", false, false);
            tbl.AddIndex(Index);



            DBForeignKey ForKey;

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZAP_ZasobyPinyTelefonow_ZAS_Zasoby";
            ForKey._parent_column = "ZAP_ZASID";
            ForKey._referenced_object = "ZAS_Zasoby";
            ForKey._referenced_column = "ZAS_ID";
            tbl.AddForeignKey(ForKey);

            return tbl;
        }


    }
}
