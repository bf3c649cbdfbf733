/*
 * Builds the schema description of table WAT_WagiTypy. Each row holds a TINYINT key with the HIDE
 * prefix, a symbol, a name and three BIT flags that, per the descriptions, state which port
 * connects the scale. The table has a clustered primary key on WAT_ID.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_WAT {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "WAT_WagiTypy";

            DBColumn Col;

            Col = new DBColumn();
            Col._name = "WAT_ID";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = "ID";
            Col._description = " Identyfikator typu wagi";
            tbl.AddColumn(Col);


            // NCHAR(10) is fixed-length, so shorter symbols are stored padded with trailing
            // spaces.
            Col = new DBColumn();
            Col._name = "WAT_Skrot";
            Col._type = DBTypes.NCHAR_10_;
            Col._is_nullable = false;
            Col._friendly_name = "Symbol";
            Col._description = "Symbol typu wagi";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WAT_Nazwa";
            Col._type = DBTypes.NVARCHAR_50_;
            Col._is_nullable = false;
            Col._friendly_name = "Nazwa";
            Col._description = "Nazwa typu wagi";
            tbl.AddColumn(Col);


            // WAT_CzyCOM and WAT_CzyUSB are NOT NULL with no default, so every insert must give
            // both. WAT_CzyEthernet below defaults to 0 and may be left out. The three flags are
            // separate columns, so more than one may be set.
            Col = new DBColumn();
            Col._name = "WAT_CzyCOM";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._friendly_name = "RS232";
            Col._description = " Czy ten rodzaj wagi podłączony jest do portu RS232/COM komputera";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WAT_CzyUSB";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._friendly_name = "USB";
            Col._description = " Czy ten rodzaj wagi podłączony jest do portu USB komputera";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WAT_CzyEthernet";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);




            DBIndex Index;
            Index = new DBIndex();
            Index._name = "PK_WAT_WagiTypy";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "WAT_ID", false, false);
            tbl.AddIndex(Index);



            return tbl;
        }


    }
}
