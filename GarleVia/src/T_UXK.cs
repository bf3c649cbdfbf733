/*
 * Builds the schema description of table UXK_UprXKat, which links UPR_UrzadzeniaProgramowalne to
 * KAT_Kategorie. Each row holds one required INT reference to each table, both enforced by foreign
 * keys, under its own INT key UXK_ID with a clustered primary key.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_UXK {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "UXK_UprXKat";

            DBColumn Col;

            // UXK_ID is the only key. Nothing in this definition marks the UXK_UPRID and UXK_KATID
            // pair as unique.
            Col = new DBColumn();
            Col._name = "UXK_ID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UXK_UPRID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._friendly_name = "Urządzenie  programowalne";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UXK_KATID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._friendly_name = "Kategoria";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UXK_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            tbl.AddColumn(Col);




            // IX_UXK_UPRID serves lookups by device and the checks of the UPR foreign key.
            // UXK_KATID gets no index in this definition.
            DBIndex Index;
            Index = new DBIndex();
            Index._name = "IX_UXK_UPRID";
            Index.AddField(1, "UXK_UPRID", false, false);
            tbl.AddIndex(Index);

            Index = new DBIndex();
            Index._name = "PK_UXK_UprXKat";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "UXK_ID", false, false);
            tbl.AddIndex(Index);



            DBForeignKey ForKey;

            // Both referenced tables must exist before these constraints are created, and their
            // key columns must be INT like UXK_KATID and UXK_UPRID.
            ForKey = new DBForeignKey();
            ForKey._name = "FK_UXK_UprXKat_KAT_Kategorie";
            ForKey._parent_column = "UXK_KATID";
            ForKey._referenced_object = "KAT_Kategorie";
            ForKey._referenced_column = "KAT_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_UXK_UprXKat_UPR_UrzadzeniaProgramowalne";
            ForKey._parent_column = "UXK_UPRID";
            ForKey._referenced_object = "UPR_UrzadzeniaProgramowalne";
            ForKey._referenced_column = "UPR_ID";
            tbl.AddForeignKey(ForKey);

            return tbl;
        }


    }
}
