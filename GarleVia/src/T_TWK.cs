/*
 * Builds the schema description of TWK_TypyWartosciKsiegowych, a two-column lookup: a TINYINT key
 * TWK_ID under a clustered primary key and a required NVARCHAR(100) name.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_TWK {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "TWK_TypyWartosciKsiegowych";

            DBColumn Col;

            // TINYINT limits the key to 0 through 255, so at most 256 types fit.
            Col = new DBColumn();
            Col._name = "TWK_ID";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TWK_Nazwa";
            Col._type = DBTypes.NVARCHAR_100_;
            Col._is_nullable = false;
            tbl.AddColumn(Col);




            DBIndex Index;
            Index = new DBIndex();
            Index._name = "PK_TWK_TypyWartosciKsiegowych";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "TWK_ID", false, false);
            tbl.AddIndex(Index);



            return tbl;
        }


    }
}
