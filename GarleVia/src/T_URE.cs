/*
 * Builds the schema description of table URE_UsunieteRekordy. Each row names a table and a BIGINT
 * row ID, and the pair itself is the key. Each row also holds two flags that default to 0 and an
 * optional station and date.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_URE {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "URE_UsunieteRekordy";

            DBColumn Col;

            // URE_TabelaNazwa and URE_TabelaID form the primary key below, so a given table-and-ID
            // pair can be stored only once. A second insert of the same pair fails.
            Col = new DBColumn();
            Col._name = "URE_TabelaNazwa";
            Col._type = DBTypes.NVARCHAR_250_;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "URE_TabelaID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "URE_CzyWyslane";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "URE_CzyZatwierdzone";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            // The station and time of the deletion, which the delete trigger of CPL_CennikiPozycjeLimitow
            // writes; the other delete triggers leave them empty.
            Col = new DBColumn();
            Col._name = "URE_STAID";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "URE_Data";
            Col._type = DBTypes.DATETIME;
            tbl.AddColumn(Col);




            // A fill factor of 70 leaves about 30% of each leaf page free when the index is built
            // or rebuilt. This gives room for keys inserted between existing ones before pages
            // must split.
            DBIndex Index;
            Index = new DBIndex();
            Index._name = "PK_URE_UsunieteRekordy";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index._index_fill_factor = 70;
            Index.AddField(1, "URE_TabelaNazwa", false, false);
            Index.AddField(2, "URE_TabelaID", false, false);
            tbl.AddIndex(Index);



            return tbl;
        }


    }
}
