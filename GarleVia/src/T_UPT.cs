/*
 * Builds the schema description of UPT_UrzadzeniaProgramowalneTypy, a lookup of a SMALLINT key
 * UPT_ID under a clustered primary key and a required VARCHAR(50) name.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_UPT {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "UPT_UrzadzeniaProgramowalneTypy";

            DBColumn Col;

            Col = new DBColumn();
            Col._name = "UPT_ID";
            Col._type = DBTypes.SMALLINT;
            Col._is_nullable = false;
            Col._friendly_name = "ID urządzenia";
            tbl.AddColumn(Col);


            // VARCHAR stores non-Unicode text in the column's code page, unlike the NVARCHAR names
            // used in other tables here.
            Col = new DBColumn();
            Col._name = "UPT_Nazwa";
            Col._type = DBTypes.VARCHAR_50_;
            Col._is_nullable = false;
            Col._friendly_name = "Nazwa";
            tbl.AddColumn(Col);




            DBIndex Index;
            Index = new DBIndex();
            Index._name = "PK_UPT_UrzadzeniaProgramowalneTypy";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "UPT_ID", false, false);
            tbl.AddIndex(Index);



            return tbl;
        }


    }
}
